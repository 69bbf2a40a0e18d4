/*
 * At startup, an initializer creates, initializes and registers four info singletons with
 * RootScript, installs the web service helper, a JSON importer and a log callback, and sets
 * process-wide HTTP connection settings. HodWebServiceHelper drives the loading and message popups
 * for network waits, timeouts, request failures and server logic errors, using waitingPopup to
 * track whether one of its error popups is pending. Depending on the case, the popup's choices
 * wait again, reset Player_Info and return to the Patch scene, or quit. LogHandler counts repeated
 * errors by message prefix in a bounded dictionary and sends reports at most once every 10
 * seconds.
 */
using GameKernel;
using Schema;
using System;
using System.Collections.Generic;
using ManagedWebService;
using UnityEngine;
using LitJson;
using static RootScript;
using System.Net;
using System.Reflection;

#region PlayerInfoInitializer
[AppInitializer]
public class PlayerInfoInitializer : IAppInitializer
{
    public void InitializeApplication()
    {
        // Each object is initialized before it is registered, so anything fetched from RootScript
        // is already set up.
        Player_Info pinfo = new Player_Info();
        pinfo.Initialize();
        RootScript.Register<Player_Info>(pinfo);
        RecruitHero_Info rinfo = new RecruitHero_Info();
        rinfo.Initialize();
        RootScript.Register<RecruitHero_Info>(rinfo);
        Reward_Info atkRewardInfo = new Reward_Info();
        atkRewardInfo.Initialize();
        RootScript.Register<Reward_Info>(atkRewardInfo);
        BuyHero_Info bhinfo = new BuyHero_Info();
        bhinfo.Initialize();
        RootScript.Register<BuyHero_Info>(bhinfo);

        RootScript.RegisterWebServiceHelper(new HodWebServiceHelper());

        // for gem
        JsonMapper.RegisterImporter((int input) =>
        {
            // Lets int JSON values map onto long targets; this applies to every JsonMapper call in
            // the process.
            return Convert.ToInt64(input);
        });

        // exception logger
        UnityEngine.Application.RegisterLogCallback(LogHandler.handleLog);

        // Request bodies are sent without waiting for a 100-Continue reply, Nagle batching stays
        // on, at most 20 connections are kept per endpoint, and idle ones close after 100000 ms.
        ServicePointManager.Expect100Continue = false;
        ServicePointManager.UseNagleAlgorithm = true;
        ServicePointManager.DefaultConnectionLimit = 20;
        ServicePointManager.MaxServicePointIdleTime = 100000;

        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
    }
}

class HodWebServiceHelper : WebServiceHelper
{
    /// <summary>
    /// True while an error popup from this helper awaits a choice; ClearPopup hides the message box
    /// only when this is set.
    /// </summary>
    bool waitingPopup = false;
    public override void ShowWaiting()
    {
        PanelRoot.Show<UIPanel_SyncLoading>();
    }

    public override void ShowTimeout()
    {
        PanelRoot.Hide<UIPanel_SyncLoading>();
        // The message box's first and third callbacks return to the Patch scene and the second
        // waits longer.
        PanelRoot.Show<UIPanel_SyncMessageBox>().ShowMessage(LocaleString.Find("System.Patch.Common_NetworkDelay"),
            exitToPatchScene,
            waitMore,
            exitToPatchScene,
            true,
            true);
        waitingPopup = true;
    }

    public override void ShowRequestFailed(int code)
    {
        waitingPopup = true;
        PanelRoot.Hide<UIPanel_SyncLoading>();
        // Only two codes show a message box; for other codes the loading panel is just hidden.
        switch (code)
        {
            case G.OperationResult.WEB_EXCEPTION: //HODResponse.Code.Web_Request_Fail:
                PanelRoot.Show<UIPanel_SyncMessageBox>().ShowMessage(LocaleString.Find("System.Patch.Common_WebRequestFail"),
                exitToPatchScene,
                waitMore,
                exitToPatchScene,
                true,
                true);
                break;
            case -999998: //HODResponse.Code.Web_Respose_Fail:
                PanelRoot.Show<UIPanel_SyncMessageBox>().ShowMessage(LocaleString.Find("System.Patch.Common_NetworkError"),
                exitToPatchScene,
                waitMore,
                exitToPatchScene,
                true,
                true);
                break;
        }
    }

    void waitMore()
    {
        waitingPopup = false;
        PanelRoot.Hide<UIPanel_SyncMessageBox>();
        PanelRoot.Show<UIPanel_SyncLoading>();
    }

    void exitToPatchScene()
    {
        waitingPopup = false;
        // Player_Info is reset before the Patch scene loads, so the next session starts from fresh
        // state.
        Player_Info.instance.Initialize();
        LevelFacade.LoadLevel("Patch");
    }

    void exitNowAndQuitApp()
    {
        waitingPopup = false;
        LevelFacade.Quit();
    }

    void exitForSkipError()
    {
        waitingPopup = false;
    }

    public override bool IsWaitingPopup()
    {
        return waitingPopup;
    }

    public override void ClearPopup()
    {
        if (PanelRoot.Contains<UIPanel_SyncLoading>())
            PanelRoot.Hide<UIPanel_SyncLoading>();

        if (waitingPopup && PanelRoot.Contains<UIPanel_SyncMessageBox>())
            PanelRoot.Hide<UIPanel_SyncMessageBox>();

        waitingPopup = false;
    }

    public override void HandleLogicError<TOutput>(TOutput output)
    {
        waitingPopup = true;

        // TOutput has no constraint, so the result code is read by reflection; without an o_result
        // property the code stays WEB_EXCEPTION, which leads to the quit popup.
        var errorCodeProperty = typeof(TOutput).GetProperty("o_result");
        int errorCode = G.OperationResult.WEB_EXCEPTION;
        if (errorCodeProperty != null)
            errorCode = (int)errorCodeProperty.GetValue(output, null);
        else
            Debug.LogError("HandleLogicErrorWebService output has no o_result " + typeof(TOutput));


        string debugErrorCodeString = string.Format("Error Code : {0}", errorCode);


        // Three codes get fixed messages: -999998 returns to the Patch scene, and the other two
        // quit the app.
        switch (errorCode)
        {
            case G.OperationResult.WEB_EXCEPTION: //HODResponse.Code.Web_Request_Fail:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Common_WebRequestFailConfirmExit"),
                exitNowAndQuitApp);
                return;
            case -999998: //HODResponse.Code.Web_Respose_Fail:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Common_NetworkError"),
                exitToPatchScene);
                return;
            case 400000001: //HODResponse.Code.Error_Xigncode_Detect:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Common_XignCodeRepackageDetect"), exitNowAndQuitApp);
                return;
        }

        // Other codes map to a locale tag, e.g. 1234 gives "Error.Server.1234"; without that tag
        // the raw "Error Code : 1234" is shown and can be dismissed.
        var errorTag = string.Format("Error.Server.{0}", errorCode);
        if (!LocaleString.Has(errorTag))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(debugErrorCodeString, 
            exitForSkipError);
            return;
        }

        string message = LocaleString.Find(errorTag);
        // A message starting with "[CRITICAL]" is shown without the prefix and quits on confirm,
        // e.g. "[CRITICAL]Banned" shows "Banned"; a message that is exactly the prefix is treated
        // as normal.
        if ((message.Length > "[CRITICAL]".Length) &&
            (message.Substring(0, "[CRITICAL]".Length) == "[CRITICAL]"))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message.Substring("[CRITICAL]".Length), exitGame);
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find(errorTag), exitForSkipError);
        }
    }

    void exitGame()
    {
        LevelFacade.Quit();
    }
}
public static class LogHandler
{
    public const int ReOccurCountForReport = 30;

    /// <summary>
    /// Occurrence count per message key, capped at 1000 keys by the eviction below; shared with
    /// lastUpdateTime across every call.
    /// </summary>
    static Dictionary<string, int> messageHandled = new Dictionary<string, int>();
    static DateTime lastUpdateTime = DateTime.Now;

	public static void handleLog(string text, string stackTrace, UnityEngine.LogType logType)
	{
        // Only errors, asserts and exceptions go further.
        if(logType== UnityEngine.LogType.Warning ||
           logType== UnityEngine.LogType.Log)
        {
            
            return;
        }

		// Reports need the player's user number, so nothing is counted before Player_Info exists.
		if (Player_Info.instance == null)
			return;

		if(string.IsNullOrEmpty(text))
			text = string.Empty;

		if(string.IsNullOrEmpty(stackTrace))
			stackTrace = string.Empty;

		// Errors starting with these known prefixes are ignored and never counted.
		if( text.StartsWith("Closing file") || 
		    text.StartsWith("Inflate Error:") ||
		    text.StartsWith("The unity3d file is") ||
		    text.StartsWith("Coroutine 'Coroutine_StamanaUpdate' couldn't be started") ||
		    text.StartsWith("Coroutine couldn't be started because the the game object"))
			return;

        // Texts of 51 or more characters are keyed by 50 characters starting at the second, e.g.
        // an 80-character text keys on characters 1 to 50; shorter texts are used whole.
        string keyString = text.Length >= 51 ? text.Substring(1, 50) : text;

		int occurCount = 0;
        if (messageHandled.TryGetValue(keyString, out occurCount))
        {
			// over 'ReOccurCountForReport', reporting 
			int newOccurCount = occurCount + 1;
			messageHandled[keyString] = newOccurCount;
			// A repeated message is reported again only once its count reaches 30, and then on
			// every later occurrence that the throttle allows.
			if (newOccurCount >= LogHandler.ReOccurCountForReport)
			{
                // support 10sec bundle protocol
				if(lastUpdateTime.AddSeconds(10) > DateTime.Now)
					return;

                lastUpdateTime = DateTime.Now;

                WebServiceFacade<ErrorReport> request = new WebServiceFacade<ErrorReport>();
                request.Service.ReportException(Player_Info.instance.User_no,
						text, 0, stackTrace);
			}
		}
		else
		{
			// At 1000 keys, whichever key the enumerator yields first is removed; Dictionary
			// enumeration order is unspecified, so this is not necessarily the oldest key.
			if(messageHandled.Count >= 1000) // remove old for limit mamory allocate
			{
				var enumerator = messageHandled.Keys.GetEnumerator();
				if(enumerator.MoveNext())
				{
					string deleteKey = enumerator.Current;
					messageHandled.Remove(deleteKey);
				}
			}

			// A first occurrence is reported right away unless another report went out within the
			// last 10 seconds.
			messageHandled.Add(keyString, 1);
		
			// support 10sec bundle protocol
			if(lastUpdateTime.AddSeconds(10) > DateTime.Now)
				return;

			lastUpdateTime = DateTime.Now;

        	WebServiceFacade<ErrorReport> request = new WebServiceFacade<ErrorReport>();
			request.Service.ReportException(Player_Info.instance.User_no,
			                                text, 0, stackTrace);                        																	
		}
	}
}


#endregion
