/*
 * An internal interface, so only types in this assembly can implement it, and each must supply
 * every member. Only VIbrate and the two string getters return anything; the other members return
 * nothing.
 */
namespace PlatformServices
{
	/// <summary>
	/// What PlatformService asks of each platform (Android, AppleIos, WindowsEditor).
	/// </summary>
	internal interface IPlatform
	{
		void Initialize();
		void ShowPauseMenu();
		void HidePauseMenu();
		void TryExit();
		void ReportDeviceToken();
		void ShowLoginDialog();
		string GetMyPhoneNumber();
		string GetXignCodeHash(string seed);
		void Init_MainActivity_SandBox();
		void Init_MainActivity_Production();
		void SendTrackingWithEvent(string name, string value);
		bool VIbrate(long milliseconds);
		void SetCaulyUserID(string id);
		void ReportCaulyAction(string action);
		void ReportCaulyExecution(string execution);
		void ShowCaulyOfferwall();
	}
}
