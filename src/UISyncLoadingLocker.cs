using System;

/// <summary>
/// Holds the screen for a server round trip: while it lives, touches are refused and the waiting
/// notice is up. Use it in a using block so every exit path lets go.
/// </summary>
public class UISyncLoadingLocker : IDisposable
{
	private bool m_disposed = false;

	public UISyncLoadingLocker()
	{
		UITouchBlocker.ForcedtLock();
		UIPanel_Message_Wating panel = PanelRoot.Show<UIPanel_Message_Wating>();
		if (panel != null)
			panel.ShowMessage(LocaleString.Find("Common.Loading"));
	}

	public void Dispose()
	{
		if (m_disposed)
			return;
		m_disposed = true;
		UITouchBlocker.ForcedUnlock();
		PanelRoot.Hide<UIPanel_Message_Wating>();
	}
}
