/*
 * Drives the startup scene from the service check to game start. It asks a status endpoint whether
 * play is open and loads remote game options. It then logs in through the platform SDK,
 * automatically when PlayerPrefs remembers a platform, and downloads missing patch files from the
 * CDN folder named in the status reply. After that it logs in to the game server in two encrypted
 * steps and fills Player_Info. Each stage is a coroutine or callback that starts or awaits the
 * next: Start, Coroutine_CheckServiceStatus, Coroutine_InitVersionFile, OnLogin,
 * Coroutine_DownloadPatchInfo, Coroutine_UserLogin, Coroutine_MemberLogin. Stages report through
 * the shared fields progress, state and stringPatchProgress, and the start button finally runs
 * Coroutine_OnStartGame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameKernel;
using Lemon.Model.API;

public class Patcher : MonoBehaviour 
{
	private const int	bufferSize	= 65536;

	public string		patchRoot	= string.Empty;
	/// <summary>
	/// Status text for the current stage, taken from LocaleString keys. It is emptied when a stage
	/// finishes or fails, and set to "." when patchinfo.tz cannot be downloaded.
	/// </summary>
	public string		state		= string.Empty;
	/// <summary>
	/// Status text used only during Coroutine_OnStartGame, one locale string per data read, emptied
	/// after the final one-second pause.
	/// </summary>
	public string		loginState	= string.Empty;
	/// <summary>
	/// Download progress text built by updatePatchProgress as "current/total (size)". It is cleared
	/// on a download error and after patching ends.
	/// </summary>
	public string		stringPatchProgress	= string.Empty;
	/// <summary>
	/// When true, Coroutine_InitVersionFile hides the bar and stops before any login, and
	/// Coroutine_DownloadPatchFile returns without downloading. Awake resets it to false.
	/// </summary>
	public bool			ignorePatch	= false;
    
    /// <summary>
    /// Megabyte threshold in whole MB. A patch whose total exceeds it (20 gives 20,971,520 bytes)
    /// waits for the player to accept on UIPanel_Message_BigDownload.
    /// </summary>
    [SerializeField]
    private int         DownloadConfirmSizeMB = 20;
	/// <summary>
	/// Bar value from 0 to 1. During patching it is the fraction of the current file. Afterwards it
	/// runs 0 to 0.5 for the common bundle preload and 0.5 to 1 for table loading.
	/// </summary>
	public float		progress	= 0.0f;
	
    /// <summary>
    /// Seconds Coroutine_ShowEffect waits after spawning effects before showing the logo panel.
    /// </summary>
    [SerializeField]
    private float       effectDuration = 1.2f;
    /// <summary>
    /// Prefabs spawned at the world origin by Coroutine_ShowEffect.
    /// </summary>
    [SerializeField]
    private GameObject[] prefabEffects;

    /// <summary>
    /// Applies only after a confirmed large download: each time about this many MB of non-Prepatch
    /// files has been saved, the loading panel's Show_Hero is called again. 40 gives a budget of
    /// 41,943,040 bytes.
    /// </summary>
    [SerializeField]
    private int         UpdateLoadingSizeMB = 40;
    /// <summary>
    /// Prefabs spawned at the FxPos object by Coroutine_ShowEffect.
    /// </summary>
    [SerializeField]
    private GameObject[] prefabEyesEffects;


    public GameObject rootScript;
	/// <summary>
	/// Shown while the service is checked and files are patched, hidden before login and after
	/// table loading.
	/// </summary>
	public GameObject ProgressBar;
	/// <summary>
	/// Activated only at the end of Coroutine_MemberLogin and hidden again by
	/// Coroutine_OnStartGame.
	/// </summary>
	public GameObject btn_Start;
	public GameObject btn_Login;
    
    /// <summary>
    /// These three buttons are enabled together only while Checkbox_Terms is checked; see
    /// OnActivateCheck.
    /// </summary>
    public UIButton btn_GarenaLogin;
    public UIButton btn_FaceBookLogin;
    public UIButton btn_GuestLogin;

	/// <summary>
	/// Shown when the user login reply has an empty nickname; InputNickNameOK continues from there.
	/// </summary>
	public GameObject panelNickName;
	/// <summary>
	/// Shown when no login platform is remembered or after a failed login. It is hidden on a
	/// successful login and when the terms panel opens.
	/// </summary>
	public GameObject panelLogin;

    public UICheckbox Checkbox_Terms;

    /// <summary>
    /// Mirrors the terms checkbox onto all three login buttons, so no login button works until the
    /// terms are accepted.
    /// </summary>
    private void OnActivateCheck() 
    {
        if( Checkbox_Terms.isChecked) 
        {
            btn_GarenaLogin.isEnabled = true;
            btn_FaceBookLogin.isEnabled = true;
            btn_GuestLogin.isEnabled = true;
            
        }
        else
        {
            btn_GarenaLogin.isEnabled = false;
            btn_FaceBookLogin.isEnabled = false;
            btn_GuestLogin.isEnabled = false;
        }
    }
    private void OnClick_Button_Terms()
    {
		StartCoroutine(Coroutine_ShowTerms()); 
    }

    /// <summary>
    /// Hides the login panel first so the terms panel is not drawn over it; the coroutine finishes
    /// in the same frame.
    /// </summary>
    private IEnumerator Coroutine_ShowTerms()
    {
        panelLogin.SetActive(false);
        PanelRoot.Show<UIPanel_Terms>();
        yield break;
    }

	public GameObject Anchor_Center;

	/// <summary>
	/// Taken from this GameObject in Start. It serves both patchinfo.tz and each patch file, one
	/// request at a time, and its isDone, error, progress and bytes describe the last request.
	/// </summary>
	protected FileDownloader m_fileDownloader		= null;
	/// <summary>
	/// Compares the remote patch info with the local record and lists the files that need
	/// downloading.
	/// </summary>
	protected PatchFileManager m_patchManager		= null;

	/// <summary>
	/// persistentDataPath plus /localpatchinfo.ver, set in Awake. The local record of patched files
	/// is read from and written to this path.
	/// </summary>
	private string localPatchFilePath				= string.Empty;

    public string startSound;

	/// <summary>
	/// Set only when Coroutine_DownloadPatchFile gets through every file. It stays false when
	/// patching is skipped, when nothing needs patching, or on a download error, and in those cases
	/// SavePatchInfo is not called.
	/// </summary>
	private bool patchSuccess						= false;

    private bool isKakaoLogining = false;

    [SerializeField]
    private TORVITRO.ePlatform debug_platform;
    [SerializeField]
    private string debug_openID = string.Empty;
    [SerializeField]
    private string debug_token1 = string.Empty;
    [SerializeField]
    private string debug_token2 = string.Empty;

    /// <summary>
    /// Runs before Start. It clears EventManager memory, fixes the local record path, and loads the
    /// system and patch message locale strings so LocaleString.Find works for every status text.
    /// Both text assets are merged into the same Table_LocaleString table.
    /// </summary>
    void Awake() 
    {
        Document.GetClass<EventManager>().ClearMemory();

		localPatchFilePath = Application.persistentDataPath + "/localpatchinfo.ver";

        PlatformService.instance.InitializePlatform();
        
        TextAsset localeSystem = ResourceManager.instance.CreateObject<TextAsset>("GameDatabase/Table_LocaleString_System", null, Vector3.zero);
        GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), localeSystem.bytes);

        TextAsset patchLocale = ResourceManager.instance.CreateObject<TextAsset>("GameDatabase/PatchMessage_LocaleString_System", null, Vector3.zero);
        GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), patchLocale.bytes);

		MarketService.instance.InitializeMarket();

        ignorePatch = false;
    }

    /// <summary>
    /// Sets GameOption defaults, initializes the platform SDK singletons and starts the service
    /// check. FileDownloader must be a component on this same GameObject, since it is fetched here
    /// and later used without a null check.
    /// </summary>
    void  Start() 
    {
        // These defaults hold until the remote options arrive, and stay in force if that request
        // fails.
        GameOption.enableGuestLogin = false;
        GameOption.isGuestLogin = false;
        GameOption.enableCupon = true;
        GameOption.enable30DaysShop = true;
        GameOption.enablePremiumShop = true;

        PlatformService.instance.Init_MainActivity_Production();

        TALNORELMethods.TALNORELInitialize();
        TALNORELMethods.TALNORELInitPlatform();
        TALNORELLogin.Instance.Initialize();
        GOPUSNS.Instance.Initialize();
        TALNORELFriends.Instance.Initialize();
        TALNORELPayment.Instance.Initialize();
        TALNORELPushNotify.Instance.Initialize();
        TALNORELGuestBind.Instance.Initialize();
    
		m_fileDownloader = gameObject.GetComponent< FileDownloader >();
		m_patchManager = new PatchFileManager();

        state = string.Empty;
        loginState = string.Empty;
        
        OnStartCheckServiceStatus();

	}
    
	/// <summary>
	/// Fetches the game option JSON and copies its six flags into GameOption. On a request error
	/// nothing is copied and the current values stay. Coroutine_CheckServiceStatus waits for this
	/// before the login stage starts.
	/// </summary>
	private IEnumerator Coroutine_GameOption()
    {
        WWW wwwOption = new WWW(Protocol_Garena_GameOption.GetGameOption());
        yield return wwwOption;

        while (false == wwwOption.isDone )
        {
            yield return new WaitForEndOfFrame();
        }

        if (string.IsNullOrEmpty(wwwOption.error))
        {
            // LitJson maps JSON fields by name onto GameSetting, so each key must match a field
            // name exactly.
            GameSetting gameSetting = LitJson.JsonMapper.ToObject<GameSetting>(wwwOption.text);

            
            GameOption.enableGuestLogin = gameSetting.enableGuestLogin;
            GameOption.enableCupon = gameSetting.enableCupon;
            GameOption.enable30DaysShop = gameSetting.enable30DaysShop;
            GameOption.enablePremiumShop = gameSetting.enablePremiumShop;
            GameOption.enableInviteFriend = gameSetting.enableInviteFriend;
            GameOption.enableRecommander = gameSetting.enableRecommander;
        }

        wwwOption.Dispose();
        wwwOption = null; 
    }

    /// <summary>
    /// Target type for the game option JSON. Field names must match the JSON keys exactly, spelling
    /// included.
    /// </summary>
    public class GameSetting
    {
        public bool enableGuestLogin;
        public bool enableCupon;
        public bool enable30DaysShop;
        public bool enablePremiumShop;
        public bool enableInviteFriend;
        public bool enableRecommander;
    }

    /// <summary>
    /// Entry point of the startup chain, called from Start. It shows the progress bar and runs the
    /// status check, which restarts itself on network errors.
    /// </summary>
    public void OnStartCheckServiceStatus()
    {
        if (ProgressBar.activeSelf == false)
        {
            ProgressBar.SetActive(true);
        }
        
        StartCoroutine(Coroutine_CheckServiceStatus());
    }

    /// <summary>
    /// Shows the download error panel with the given locale key and waits frame by frame for a
    /// click. Quit ends the application through LevelFacade.Quit. Any other answer hides the panel
    /// and returns, so the caller can retry.
    /// </summary>
    IEnumerator Coroutine_NetworkErrorWaitRetry(string i_localeStringKey)
    {
        UIPanel_DownloadError errorPanel = PanelRoot.Show<UIPanel_DownloadError>();
        errorPanel.SetLocaleString(i_localeStringKey);

        while (errorPanel.Clicked == false)
        {
            yield return new WaitForEndOfFrame();
        }

        if( errorPanel.ClickedAnswer == UIPanel_DownloadError.Answer.Quit )
        {
            LevelFacade.Quit();
            yield break; 
        }

        PanelRoot.Hide<UIPanel_DownloadError>();

    }

	/// <summary>
	/// Asks the status endpoint for a code. "0" opens the service and continues to login, "1" shows
	/// a notice popup, and "2" shows an update popup with a link. Any other code only sets state,
	/// so the chain stops there. A request error shows the retry panel and restarts this coroutine.
	/// </summary>
	private System.Collections.IEnumerator Coroutine_CheckServiceStatus()
	{
        WWW www = new WWW(Protocol_Garena_ServiceStatus.GetUrl());
        
        yield return www;

        // yield return on a WWW already waits for completion; this loop only adds frames if the
        // request is still not done.
        while (false == www.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

		if( string.IsNullOrEmpty(www.error))
		{
            Protocol_Garena_ServiceStatus serviceStatus = LitJson.JsonMapper.ToObject<Protocol_Garena_ServiceStatus>(www.text);
            switch (serviceStatus.Code)
            {
                case "0":
                    {
                        // Both values must be set before the later stages. ServiceBaseUrl is the
                        // service base for later calls, and both patch download coroutines build
                        // their URLs from CDN_Pach_Folder.
                        WebFacade.ServiceBaseUrl = serviceStatus.Url;
                        SystemValue.CDN_Pach_Folder = serviceStatus.ext;

                        DebugEditor.Log("ServiceBaseUrl " + serviceStatus.Url);
                        DebugEditor.Log(string.Format("SystemValue.CDN_Pach_Folder : {0}", SystemValue.CDN_Pach_Folder));

                        // Awaited, so the remote GameOption flags are applied before the login
                        // stage starts.
                        yield return StartCoroutine(Coroutine_GameOption());

                        // Started rather than awaited, so this coroutine ends while the login
                        // stage runs on its own.
                        StartCoroutine(Coroutine_InitVersionFile());
                    }
                    break;
                case "1":
                    {
                        UIPanel_SystemPopUp panelSystemPopUp = PanelRoot.Show<UIPanel_SystemPopUp>();
                        panelSystemPopUp.IsUpdate = false;
                        panelSystemPopUp.Message = serviceStatus.Msg;
                    }
                    break;
                case "2":
                    {
                        UIPanel_SystemPopUp panelSystemPopUp = PanelRoot.Show<UIPanel_SystemPopUp>();
                        // For code "2" the reply Url becomes the popup's link instead of the
                        // service base URL.
                        panelSystemPopUp.IsUpdate = true;
                        panelSystemPopUp.LinkURL = serviceStatus.Url;
                        panelSystemPopUp.Message = serviceStatus.Msg;
                    }
                    break;
                default:
                    {
                        // No popup and no retry here; the startup chain ends with only this status
                        // text.
                        state = LocaleString.Find("System.Patch.State.InvalidServiceCode");
                    }
                    break;
            }
		}
		else
		{
            state = string.Empty;
            // Waits until the player answers the error panel; a Quit answer ends the app inside
            // that coroutine.
            yield return StartCoroutine( Coroutine_NetworkErrorWaitRetry("System.Patch.CheckServiceError") );
            www.Dispose();
            www = null;

            state = string.Empty;
            // StopAllCoroutines cancels every coroutine on this component before the fresh check
            // starts, so only one status check runs. The yield break then ends this instance.
            StopAllCoroutines();
            StartCoroutine(Coroutine_CheckServiceStatus());

            yield break;
		}
	}

    /// <summary>
    /// Chooses the login path from the platform stored in PlayerPrefs under User_Logined, which
    /// OnLogin writes after each successful login. With no stored platform the login panel is
    /// shown; a stored one logs in straight away without the panel.
    /// </summary>
    private IEnumerator Coroutine_InitVersionFile()
    {
        if (ignorePatch)
        {
            ProgressBar.SetActive(false);
            yield break;
        }

        progress = 0.0f;
        ProgressBar.SetActive(false);

        // When GameOption.IsNOXEmul is true and enableNoxLogOut is not, the stored value is forced
        // to 1, so the switch takes whichever platform case 1 stands for.
        if (!GameOption.enableNoxLogOut && GameOption.IsNOXEmul)
        {
            Debug.Log("NoxStart");
            PlayerPrefs.SetInt("User_Logined", 1);
        }

        // A stored value matching none of these cases leaves the screen with no login panel and no
        // login call.
        switch( (TORVITRO.ePlatform)PlayerPrefs.GetInt("User_Logined") )
        {
            case TORVITRO.ePlatform.ePlatform_None:          // 로그인 기록이 없음 - 로그인 표시
                panelLogin.SetActive(true);
                break;
            case TORVITRO.ePlatform.ePlatform_GC:
                OnClick_Button_Garena_Login();
                break;
            case TORVITRO.ePlatform.ePlatform_FB:
                OnClick_Button_FaceBook_Login();
                break;
            case TORVITRO.ePlatform.ePlatform_Guest:
                OnGuestLogin();
                break;
        }
    }

    private void OnClick_Button_Garena_Login()
    {
        // Returns without logging in when UITouchBlocker.TryLock fails, so a tap during another
        // locked action starts nothing.
        if( UITouchBlocker.TryLock(string.Empty) == false )
        {
            return;
        }

        state = LocaleString.Find("System.Patch.State.LoginGarena");
        // OnLogin receives the SDK result for every login path.
        TALNORELLogin.Instance.Login( (int)TORVITRO.AppEnvironment.Current, (int)TORVITRO.ePlatform.ePlatform_GC, TORVITRO.AppEnvironment.AppKey, OnLogin );
    }

    private void OnClick_Button_FaceBook_Login()
    {
        if( UITouchBlocker.TryLock(string.Empty) == false )
        {
            return;
        }

        // When IsNOXEmul is true it logs out first, and OnLogOut then performs the ePlatform_FB
        // login; otherwise it logs in directly.
        if(GameOption.IsNOXEmul)
        {
            TALNORELLogin.Instance.Logout(OnLogOut);
        }
        else
        {
            state = LocaleString.Find("System.Patch.State.LoginFaceBook");
            TALNORELLogin.Instance.Login((int)TORVITRO.AppEnvironment.Current, (int)TORVITRO.ePlatform.ePlatform_FB, TORVITRO.AppEnvironment.AppKey, OnLogin); 
        }
    }

    /// <summary>
    /// Logout callback used only by the IsNOXEmul path. It ignores the logout result and always
    /// starts the ePlatform_FB login.
    /// </summary>
    private void OnLogOut(TORVITRO.LoginRet result)
    {
        Debug.Log("OnLogOut " + result);
        state = LocaleString.Find("System.Patch.State.LoginFaceBook");
        TALNORELLogin.Instance.Login((int)TORVITRO.AppEnvironment.Current, (int)TORVITRO.ePlatform.ePlatform_FB, TORVITRO.AppEnvironment.AppKey, OnLogin);
    }

    /// <summary>
    /// Guest login asks for confirmation first. Only the OK button calls OnGuestLogin; cancel does
    /// nothing.
    /// </summary>
    private void OnClick_Button_Guest_Login()
    {
        if( UITouchBlocker.TryLock(string.Empty) == false )
        {
            return;
        }

        UIPanel_Message_YesNo messagePanel = PanelRoot.Show<UIPanel_Message_YesNo>();	
		messagePanel.ShowMessage( LocaleString.Find("System.Patch.State.GuestLoginWanning"), OnGuestLogin, null, LocaleString.Find("System.Patch.Button_Ok"), LocaleString.Find("System.Patch.Button_Cancel") );		
    }

    /// <summary>
    /// Also called directly by Coroutine_InitVersionFile when the stored platform is guest, which
    /// skips both the confirmation and the touch lock. Setting isGuestLogin makes
    /// unregisterForKakaoAndExit and kakaoLogoutAndReady skip the platform logout.
    /// </summary>
    private void OnGuestLogin()
    {
        state = LocaleString.Find("System.Patch.State.LoginGuest");
        GameOption.isGuestLogin = true;
        TALNORELLogin.Instance.Login((int)TORVITRO.AppEnvironment.Current, (int)TORVITRO.ePlatform.ePlatform_Guest, TORVITRO.AppEnvironment.AppKey, OnLogin); 
    }

    /// <summary>
    /// SDK callback for every login attempt. A null result shows a raw message and stops. A nonzero
    /// flag logs out, reports the error and reopens the login panel. On success it remembers the
    /// platform, stores the result in Player_Info and reloads friends, whose callback continues to
    /// the patch download.
    /// </summary>
    protected void OnLogin(TORVITRO.LoginRet result)
    {
        Debug.Log("OnLogin callback Recevie");
        if (result == null)
        {
            Debug.Log("OnLogin callback LoginRet result null!!!!!!!!");
            UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
            msgPanel.ShowMessage("OnLogin callback LoginRet result null!!!!!!!!", null);
            return;
        }

		if(result.flag != (int)TORVITRO.ERROR_CODE.ERROR_NO_ERROR)
		{
			state = string.Empty; 
            TALNORELLogin.Instance.Logout(null);

			// Appends the error code, platform and open id on a new line; flag 3 on platform 2
			// with open id abc gives "[3 2 abc]".
			string errStr = "\n[" + result.flag + " " + result.platform +" "+result.openID +"]";
			UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();	
			msgPanel.ShowMessage( LocaleString.Find("System.GarenaLoginFail") + errStr, null );

            // Reopened so the player can pick a platform again, also when an automatic login with
            // a stored platform failed.
            if (panelLogin.activeSelf == false)				
            { 
                panelLogin.SetActive(true); 
            }

			return;
		}

		state = LocaleString.Find("System.Patch.State.LoginSuccess");

        // Any platform value outside the three known ones is tracked under the same event name as
        // ePlatform_GC.
        switch ((TORVITRO.ePlatform)result.platform)
        {
            case TORVITRO.ePlatform.ePlatform_GC:
                PlatformService.instance.SendTrackingWithEvent("garena login", string.Empty);
                break;
            case TORVITRO.ePlatform.ePlatform_FB:
                PlatformService.instance.SendTrackingWithEvent("facebook login", string.Empty);
                break;
            case TORVITRO.ePlatform.ePlatform_Guest:
                PlatformService.instance.SendTrackingWithEvent("guest login", string.Empty);
                break;
            default:
                PlatformService.instance.SendTrackingWithEvent("garena login", string.Empty);
                break;
        }
		
        PlatformService.instance.SendTrackingWithEvent("open id", result.openID);

        if (panelLogin.activeSelf == true) 
        { 
            panelLogin.SetActive(false);
        }
        
        // Coroutine_DownloadPatchInfo and Coroutine_MemberLogin later read the open id, platform
        // and tokens from this stored login info.
        Player_Info.instance.GarenaLoginInfo = result.Clone();

		// Remembered for the next start, where Coroutine_InitVersionFile logs in with this
		// platform automatically.
		PlayerPrefs.SetInt("User_Logined", result.platform);

        List<string> tokens = new List<string>();
        tokens.Add(result.openID);
		
        state = LocaleString.Find("System.Patch.State.MyInfo");
        // The friend reload callback, OnFinishGarenaFriend, carries the flow on to the patch
        // download.
        GarenaFriend.Instance.ReloadFriend(OnFinishGarenaFriend);
	}

    /// <summary>
    /// Registers for push only when a push key is configured, then flags the first friend request
    /// and starts the patch info download.
    /// </summary>
    protected void OnFinishGarenaFriend()
    {
        if( string.IsNullOrEmpty(TORVITRO.AppEnvironment.PushKey) == false )
        {
            TALNORELPushNotify.Instance.RegisterPush( (int)TORVITRO.AppEnvironment.Current, TORVITRO.AppEnvironment.PushKey );
        }

        CommunityManager.instance.PatchFirstAppFriendRequest = true;
        StartCoroutine(Coroutine_DownloadPatchInfo());
    }

    /// <summary>
    /// A second guest path. After confirmation, onGuest_Login hides the guest button and goes
    /// straight to the patch download without a platform login call.
    /// </summary>
    private void OnClick_Btn_Guest_Login()
    {
        UIPanel_Message_YesNo messagePanel = PanelRoot.Show<UIPanel_Message_YesNo>();
        messagePanel.ShowMessage( LocaleString.Find("System.Patch.State.GuestLoginWanning"), onGuest_Login, null, LocaleString.Find("System.Patch.Button_Ok"), LocaleString.Find("System.Patch.Button_Cancel") );
    }

    private void onGuest_Login()
    {
        GameOption.isGuestLogin = true;
        NGUITools.SetActive(btn_GuestLogin.gameObject, false);
        StartCoroutine(Coroutine_DownloadPatchInfo());
    }

    /// <summary>
    /// Downloads patchinfo.tz from the CDN folder and loads it together with the local record, then
    /// downloads the differing files. It saves the remote info locally only after a full patch,
    /// reads banner info, and starts the game server login with the stored open id and platform. If
    /// patchinfo.tz fails to download, state becomes "." and the chain stops.
    /// </summary>
    private IEnumerator Coroutine_DownloadPatchInfo()
    {
        state = LocaleString.Find("System.Patch.State.CheckUpdateInfo");
		
		string urlPatchinfo = SystemValue.CDN_Pach_Folder + "/patchinfo.tz";

		DebugEditor.Log( "Coroutine_DownloadPatchInfo urlPatchinfo = " + urlPatchinfo );

        m_fileDownloader.DownloadFromUrl(urlPatchinfo);
        while (m_fileDownloader.isDone == false)
        {
            yield return new WaitForEndOfFrame();
        }

        if (string.IsNullOrEmpty(m_fileDownloader.error) == false)
        {
            state = ".";
            yield break;
        }

        // patchinfo.tz를 읽어온다.
        m_patchManager.LoadPatchInfo(m_fileDownloader.bytes);

		// 기존의 패치 정보에 대한 로컬 파일을 읽는다.
		m_patchManager.LoadLocalPatchInfo(localPatchFilePath);

        yield return new WaitForEndOfFrame();

        yield return StartCoroutine(Coroutine_DownloadPatchFile());

        // 패치 정보를 local 에 저장해 둔다.
        if (patchSuccess)	
        {
            m_patchManager.SavePatchInfo(localPatchFilePath);
        }

        // Banner reading runs even when patching failed or was skipped. Its exceptions are caught
        // inside, so the server login below still starts.
        yield return StartCoroutine(Coroutine_ReadBannerInfo()); 

		ProgressBar.SetActive(false);

		state = LocaleString.Find("System.Patch.State.ConnectServer");
        GameServerUserLogin(Player_Info.instance.GarenaLoginInfo.openID, Player_Info.instance.GarenaLoginInfo.platform);
    }

	/// <summary>
	/// Formats a byte count as MB text for the confirmation panel and the progress line.
	/// </summary>
	private string getFileSizeString( long fileSizeByte )
	{
		if( fileSizeByte >= 10 * 1024 * 1024 ) // 10MB 이상인 경우, 올림하여 MB 수치만 표시 
		{
			// Adding 1 MB minus one byte before the integer division rounds up. 15,000,000 bytes
			// gives 16,048,575 / 1,048,576 = 15, shown as "15MB" for a true 14.3 MB.
			return string.Format("{0}MB", (fileSizeByte + 1024 * 1024 - 1) / 1024 / 1024 );
		}
		else	// 이하인 경우 소숫점 MB 표시
		{
			// Smaller sizes keep one optional decimal: 5,000,000 bytes is 4.77 MB and prints
			// "4.8MB". Exactly 1,048,576 bytes prints "1MB", and 0 prints "0MB".
			return string.Format("{0:0.#}MB", (fileSizeByte/1024.0/1024.0) );
		}
	}

	/// <summary>
	/// Builds the progress text from the file count and the total patch size. The third of 12 files
	/// in a 15,000,000-byte patch shows "3/12 (15MB)".
	/// </summary>
	private void updatePatchProgress( int currentCount, int totalCount, long currentSize, long totalSize )
	{
		stringPatchProgress = string.Format("{0}/{1} ({2})", 
		                              	currentCount, totalCount, 
		                              	getFileSizeString(totalSize));
	}

    /// <summary>
    /// Downloads and saves every listed file in two passes: paths starting with Prepatch first,
    /// then the rest. The pre-game tables are loaded between the passes. If the player had to
    /// confirm a large download, a loading panel is shown and refreshed as data arrives. Any
    /// download error clears the texts and ends the coroutine with patchSuccess still false.
    /// </summary>
    private IEnumerator Coroutine_DownloadPatchFile()
	{
        if (ignorePatch == true)
        {
            state = string.Empty;
            yield break;
        }

		string patchTargetRoot = Application.persistentDataPath;
		DebugEditor.Log("patchTargetRoot = " + patchTargetRoot);
		
		// Returns how many files need downloading under persistentDataPath; zero or less means
		// nothing to do.
		int patchCount = m_patchManager.CheckPatchInfo(patchTargetRoot);
		
		// 패치할 개체가 없다.
		if (patchCount <= 0)
		{
			state = string.Empty;
			yield break;
		}
        
        bool isShowLoadingPanel = false;
        
        // N MB 이상 패치 파일이 있으면 사용자의 패치 동의가 필요하다.
        if (m_patchManager.TotalPatchFileSize > DownloadConfirmSizeMB*1024*1024)
        {
            string downloadSize = getFileSizeString(m_patchManager.TotalPatchFileSize);
            
            UIPanel_Message_BigDownload panel = PanelRoot.Show<UIPanel_Message_BigDownload>();            
            panel.SetDownloadSize(downloadSize);
            // Waits frame by frame until the panel's BeginPatch turns true.
            while( panel.BeginPatch == false )
            {
                yield return new WaitForEndOfFrame();
            }

            isShowLoadingPanel = true;
        }
	
        state = LocaleString.Find("System.Patch.State.Updating");
        
        progress = 0.0f;
        ProgressBar.SetActive(true);

        // current keeps counting across both passes, so the second pass continues the numbering of
        // the first.
        int current = 0;
        long currentSize = 0;
        long totalSize = m_patchManager.TotalPatchFileSize;
            
        foreach (PatchInfo.Flyweight file in m_patchManager.PatchFiles)
        {
            // First pass: only files whose path starts with Prepatch.
            if (file.FilePath.StartsWith("Prepatch") == false)
            {
                continue;
            }

            ++current;
            // patch 상황을 표기한다.
            updatePatchProgress(current, patchCount, currentSize, totalSize);
            m_fileDownloader.DownloadFromUrl(SystemValue.CDN_Pach_Folder, file);
            while (m_fileDownloader.isDone == false)
            {
                // 다운로드 비율을 가져온다.
                progress = m_fileDownloader.progress;

                // 전체 파일 기준의 진행 중인 크기를 준다.
                int downloadSize =  (int)(file.FileSize * progress);
                updatePatchProgress(current, patchCount, currentSize + downloadSize, totalSize);

                yield return new WaitForEndOfFrame();
            }
            
            // On error the remaining files and the second pass are skipped. Files saved before
            // this point are already in the local record.
            if (string.IsNullOrEmpty(m_fileDownloader.error) == false)
            {
                state = string.Empty;
                stringPatchProgress = string.Empty;
                yield break;
            }

            progress = 1.0f;
            currentSize += file.FileSize;
            updatePatchProgress(current, patchCount, currentSize, totalSize );

			yield return new WaitForEndOfFrame();

            yield return new WaitForEndOfFrame();
            
            // Written under persistentDataPath, the same root CheckPatchInfo examined.
            m_fileDownloader.Save(patchTargetRoot, file);
            
            // 다운로드가 끝나면 로컬 패치 파일 목록에 개체를 추가한다.
            m_patchManager.UpdateLocalPatchInfo(file);
            // The local record is rewritten after every file, so a later failure still leaves each
            // saved file recorded.
            m_patchManager.SaveLocalPatchInfo(localPatchFilePath);
        }
  
        // 로딩씬에 중요한 테이블을 우선적으로 로딩한다.
        TableLoading.LoadPreGameDatabase();

        UIPanel_Loading panelLoading = null;
        // The loading panel appears only when the large-download confirmation was shown.
        if (isShowLoadingPanel == true)
        {
            panelLoading = PanelRoot.Show<UIPanel_Loading>();
            Vector3 position = panelLoading.transform.localPosition;
            position.z = 200.0f;
            panelLoading.transform.localPosition = position;

            panelLoading.Show_Hero();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
        }

        // Byte budget between Show_Hero refreshes; each saved file subtracts its size.
        int iUpdateLoading = UpdateLoadingSizeMB*1024*1024;

        foreach (PatchInfo.Flyweight file in m_patchManager.PatchFiles)
        {
            if (file.FilePath.StartsWith("Prepatch") == true)
            {
                continue;
            }

            ++current;
            // patch 상황을 표기한다.
            updatePatchProgress(current, patchCount, currentSize, totalSize);
            m_fileDownloader.DownloadFromUrl(SystemValue.CDN_Pach_Folder, file);
            while (m_fileDownloader.isDone == false)
            {
                // 다운로드 비율을 가져온다.
                progress = m_fileDownloader.progress;

                // 전체 파일 기준의 진행 중인 크기를 준다.
                int downloadSize =  (int)(file.FileSize * progress);
                updatePatchProgress(current, patchCount, currentSize + downloadSize, totalSize);

                yield return new WaitForEndOfFrame();
            }
            
            if (string.IsNullOrEmpty(m_fileDownloader.error) == false)
            {
                state = string.Empty;
                stringPatchProgress = string.Empty;
                yield break;
            }

            progress = 1.0f;
            currentSize += file.FileSize;
            updatePatchProgress(current, patchCount, currentSize, totalSize );

			yield return new WaitForEndOfFrame();

            yield return new WaitForEndOfFrame();
            
            m_fileDownloader.Save(patchTargetRoot, file);
            
            // 다운로드가 끝나면 로컬 패치 파일 목록에 개체를 추가한다.
            m_patchManager.UpdateLocalPatchInfo(file);
            m_patchManager.SaveLocalPatchInfo(localPatchFilePath);

            // With a 41,943,040-byte budget and 15 MB files, the budget drops to 26,214,400, then
            // 10,485,760, then below zero after the third file. That triggers a refresh and a
            // reset.
            iUpdateLoading -= file.FileSize;
            if (iUpdateLoading <= 0 )
            {
                // Without a loading panel the budget is only reset.
                if (null != panelLoading)
                {
                    panelLoading.Show_Hero();
                    yield return new WaitForEndOfFrame();
                    yield return new WaitForEndOfFrame();
                }

                iUpdateLoading = UpdateLoadingSizeMB*1024*1024;
            }
        }
        if (null != panelLoading)
        {            
            PanelRoot.Hide<UIPanel_Loading>();
        }

        state = string.Empty;
        stringPatchProgress = string.Empty;


        // 여기까지 성공하면 패치 성공
        patchSuccess = true;
	}

    /// <summary>
    /// Starts the common asset bundle preload on the SceneState_Patcher component and maps its 0 to
    /// 1 progress onto the first half of the bar, so 0.6 shows 0.3. It returns once the preload
    /// reports 1.
    /// </summary>
    private IEnumerator Coroutine_LoadCommonFiles()
    {
        ProgressBar.SetActive(true);
        stringPatchProgress = string.Empty;

        // 우선 맨 처음로딩할 것들을 로딩한다.
        progress = 0.0f;
        yield return new WaitForEndOfFrame();

        SceneState_Patcher sceneState = GetComponent<SceneState_Patcher>() as SceneState_Patcher;
        StartCoroutine(sceneState.Coroutine_PreloadCommonAssetBundle());
        while (sceneState.preloadCommonAssetBundleProgress < 1.0f)
        {
			progress = sceneState.preloadCommonAssetBundleProgress * 0.5f;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Notices gathered by Coroutine_ReadBannerInfo and published through Document.SetClass at the
    /// end of Coroutine_MemberLogin.
    /// </summary>
    private List<NoticeTokenBase> m_NoticeList = new List<NoticeTokenBase>();

    /// <summary>
    /// Reads the banner table for SystemValue.market and keeps the banners the player has not
    /// hidden for today. PlayerPrefs key EventAndNotice holds "yyyyMMdd:" followed by banner seq_no
    /// values joined by '&amp;'.
    /// </summary>
    private IEnumerator Coroutine_ReadBannerInfo()
    {
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        System.IAsyncResult arAsyncResult = webFacade.Service.BeginReadBannerInfoTable(
                                                    SystemValue.market, 
													null, null );
        yield return RootScript.WaitWebService(arAsyncResult);

        try
        {
            m_NoticeList.Clear();

            string strEventAndNotice = PlayerPrefs.GetString("EventAndNotice");
            string date = string.Empty;
            string serial = string.Empty;
            string toDay = string.Format("{0:yyyyMMdd}", DateTime.Today);
            if (!string.IsNullOrEmpty(strEventAndNotice))
            {
                // Splits at the first ':'. A stored value without ':' makes Substring throw, which
                // the catch below logs, leaving the notice list empty.
                int subindex = strEventAndNotice.IndexOf(':');
                date = strEventAndNotice.Substring(0, subindex);
                serial = strEventAndNotice.Substring(subindex + 1);
            }
            // A record from any other day is replaced by today's date with an empty list, so
            // hidden banners appear again the next day.
            if (!date.Equals(toDay))
            {
                PlayerPrefs.DeleteKey("EventAndNotice");
                PlayerPrefs.SetString("EventAndNotice", string.Format("{0:yyyyMMdd}:", DateTime.Today));
                PlayerPrefs.Save();

                date = string.Empty;
                serial = string.Empty;
            }
            // An empty serial splits into one empty string, which matches no seq_no.
            string[] arrayNoPopupIndex = serial.Split('&');

            int iIndex = 0;
            BannerInfo[] arBannerInfo = webFacade.Service.EndReadBannerInfoTable(arAsyncResult);
            foreach (BannerInfo info in arBannerInfo)
            {
                bool bCheck = false;

                int popupIndex = iIndex + 1;

                // With a stored list "3&7" for today, banners 3 and 7 are skipped.
                if (date.Equals(toDay))
                {
                    foreach (string sIndex in arrayNoPopupIndex)
                    {
                        if (sIndex.Equals(info.seq_no.ToString()))
                        {
                            bCheck = true;
                        }
                    }
                }

                if (!bCheck)
                {
                    string nocacheUrl = string.Empty;

                    if (!string.IsNullOrEmpty(info.image_url))
                    {
                        // Appends the current second (0 to 59) as a query, so the image URL
                        // changes between reads.
                        nocacheUrl = info.image_url + "?nocache=" + DateTime.Now.Second;
                    }
                    else
                    {
                        nocacheUrl = info.image_url;

                    }
                    m_NoticeList.Add(new NoticeTokenEvent() { Index = info.seq_no, PageURL = nocacheUrl, LinkURL = info.link_url });
                }
            }
        }

        catch (Exception ex)
        {
            // Any exception, including one from EndReadBannerInfoTable, is only logged; notices
            // added before it stay in the list.
            Debug.Log(ex.Message);
        }
    }

	/// <summary>
	/// Starts the server login with an empty id and platform 0.
	/// </summary>
	private void OnClick_Btn_Login()
    {
        GameServerUserLogin( string.Empty, 0 );
    }

    /// <summary>
    /// Every server login passes the fixed string "phoneNumber" as the phone number.
    /// </summary>
    public void GameServerUserLogin( string user_id, int platformType ) 
    {
        StartCoroutine(Coroutine_UserLogin(user_id, platformType, "phoneNumber"));
    }

	/// <summary>
	/// Resumes after the nickname panel. Coroutine_UserLogin stopped there because the account had
	/// no nickname, and member login now sends the entered one.
	/// </summary>
	public void InputNickNameOK(string user_nickName)
	{
		// 유저 닉네임을 받았음.

		StartCoroutine(Coroutine_MemberLogin(user_nickName));
	}

    /// <summary>
    /// Confirm callback for login results that end the app. It logs out of the platform unless this
    /// is a guest session, then quits.
    /// </summary>
    void unregisterForKakaoAndExit()
    {
        if (GameOption.isGuestLogin == false) 
        {
            TALNORELLogin.Instance.Logout(null);    
        }
        
        LevelFacade.Quit();
    }

    /// <summary>
    /// Confirm callback for restriction results. It logs out unless guest, prepares the web socket
    /// client for destruction, resets Player_Info, clears readTerms and reloads the Patch level to
    /// start over.
    /// </summary>
    void kakaoLogoutAndReady()
    {
        if (GameOption.isGuestLogin == false) 
        {
            TALNORELLogin.Instance.Logout(null);    
        }
        
        WebSocketClient.ReadyToDestroy();

        Player_Info.instance.Initialize();
        GameOption.readTerms = false;
        LevelFacade.LoadLevel("Patch");
    }

    /// <summary>
    /// First server login step. It loops until a public key arrives, initializes crypto with it and
    /// sends the encrypted user login. On success it opens the crypto session and stores the seed,
    /// user number, platform and resource keys. An empty nickname stops here with the nickname
    /// panel; otherwise member login follows.
    /// </summary>
    public IEnumerator Coroutine_UserLogin(string user_id, int platformType, string phoneNum)
    {
        if (PanelRoot.Contains<UIPanel_SyncLoading>())
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
        }
        // "2. Crypto Key Query" 단계.
        string strPubKey = string.Empty;
        // Retries with no limit. Each try waits a random 1 to 2 seconds first, even before the
        // first request, and a thrown error leaves the key empty so the loop repeats.
        while (string.IsNullOrEmpty(strPubKey))
        {
            WebServiceFacade<Auth> webFacadeIn = new WebServiceFacade<Auth>();

            yield return new WaitForSeconds(UnityEngine.Random.Range(1.0f, 2.0f));
            System.IAsyncResult ar = webFacadeIn.Service.BeginPUB_KEY(null, null);

            yield return RootScript.WaitWebService(ar);

            try
            {
                strPubKey = webFacadeIn.Service.EndPUB_KEY(ar);
            }
            catch (System.Exception e)
            {
                Debug.LogError(string.Format("PUB_KEY : type [{0}] msg [{1}]", e.GetType(), e.Message)); 
            }
        }

		// "3. User Login" 단계.
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();

		// 일단 crypto 패킷을 초기화 한다.
		CryptoFacade.InitializeCrypto(strPubKey);

        sbyte market = 0;
        // TryParse leaves market at 0 when marketGarena is not a number in the sbyte range -128 to
        // 127.
        sbyte.TryParse(SystemValue.marketGarena, out market);

        
        CoroutineExention.Coroutine<o_user_login_v20> arEncrypt
			= CryptoFacade.EncryptCallServiceEx< o_user_login_v20, i_user_login_v14, Auth >
            (
				webFacade,
				webFacade.Service.P_USER_LOGIN,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
                new i_user_login_v14()
                {
                    i_platform_user_id = user_id,
                    i_platform_type = platformType,
                    i_phone_num = phoneNum,
                    i_market = market,
                    i_os_type = SystemValue.os,
                }
            );
        yield return arEncrypt.coroutine;

		o_user_login_v20 result_user_login = arEncrypt.Value;

        // Known result codes choose the message and what happens after confirming. 101010001 and
        // 101010005 quit, and 101010002 to 101010004 log out and reload the Patch level. Other
        // codes go to the shared web error handler.
        if (result_user_login.o_result != (int)WebErrorCode.eErrorNone)
		{
			Debug.Log("vip user_login error" + result_user_login.o_result);

            if( result_user_login.o_result == 101010001)
            {
                 UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
                 msgPanel.ShowMessage( LocaleString.Find("System.Patch.Login.Unregisterd_User"), unregisterForKakaoAndExit);
            }
            else if( result_user_login.o_result == 101010002)
            {
                 UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
                 msgPanel.ShowMessage( LocaleString.Find("System.Patch.Login.PermanencyRestriction"), kakaoLogoutAndReady);
            }
            else if( result_user_login.o_result == 101010003 )
            {
                 UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
                 msgPanel.ShowMessage( LocaleString.Find("System.Patch.Login.PeriodRestriction"), kakaoLogoutAndReady);
            }
            else if( result_user_login.o_result == 101010004)
            {
                 UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
                 msgPanel.ShowMessage( LocaleString.Find("System.Patch.Login.InvalidRestriction"), kakaoLogoutAndReady);
            }
            else if( result_user_login.o_result == 101010005)
            {
                 UIPanel_Message_Confirm msgPanel = PanelRoot.Show<UIPanel_Message_Confirm>();
                 msgPanel.ShowMessage( LocaleString.Find("System.Patch.Login.InvalidRestriction"), unregisterForKakaoAndExit);
            }
            else
            {
                yield return RootScript.HandleLogicErrorWebService<o_user_login_v20>(result_user_login);

            }

            yield break;
		}
        
        // The session must be open before any later encrypted call; on failure the chain stops
        // with only a log.
        if (CryptoFacade.InitializeSession(result_user_login.o_session_no) == false)
		{
			Debug.LogError(string.Format("InitializeSession failed "));
			yield break;
		}

        // The seed and the time it was received are stored together.
        CryptoFacade.XcSeed = result_user_login.o_xc_seed;
        CryptoFacade.XcSeedUpdated = System.DateTime.Now;

		Player_Info.instance.User_no = result_user_login.o_user_login_info.user_no;

		Player_Info.instance.PlatformType = platformType;
        Player_Info.instance.PlatformUserID = user_id;

        Player_Info.instance.ServerTypePayload = result_user_login.o_server_type;
        
        ResourceManager.instance.encryptKey = result_user_login.o_key_info.key;
        ResourceManager.instance.encryptIV = result_user_login.o_key_info.iv;

        // No nickname yet: the panel collects one and InputNickNameOK starts member login.
        if (string.IsNullOrEmpty(result_user_login.o_user_login_info.nick_name) == true)
        {
            panelNickName.SetActive(true); 
            
            yield break;
        }

        // 이미 닉네임이 있다면, Member Login 진행시킨다.
        
        // "4. Member Login" 단계.
        yield return StartCoroutine(Coroutine_MemberLogin(result_user_login.o_user_login_info.nick_name));
    }
	

	/// <summary>
	/// Second server login step, reached from Coroutine_UserLogin or InputNickNameOK. It loads
	/// common bundles and game tables, then sends the encrypted member login with the access token.
	/// It copies the reply's first user row into Player_Info and the managers and applies rewards
	/// in two passes around Initialize_AfterLogin. Last it publishes banner notices, plays the
	/// effect and shows the start button.
	/// </summary>
	public IEnumerator Coroutine_MemberLogin(string user_nickName)
	{
        state = LocaleString.Find("System.Patch.State.LoadingData");
        // Fills the bar to 0.5; table loading below fills the rest.
        yield return StartCoroutine(Coroutine_LoadCommonFiles());

        TableLoading.LoadPreGameDatabase();
        
        // Load GameDatabase
        foreach (float progressTable in TableLoading.LoadGameDatabase())
        {
            // Table progress 0.4 shows 0.7 on the bar.
            progress = 0.5f + progressTable * 0.5f;
            yield return new WaitForEndOfFrame();
        }
                
        state = string.Empty;
        ProgressBar.SetActive(false);
        

		// 로그인 정보가 성공하였음으로 이제부터 패킷을 보낼 수 있음.
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        string device_model_name = SystemValue.device_info;
		string accessToken = string.Empty;
		// Sends the first token of access type from the stored login info. With no tokens, or none
		// of that type, an empty string is sent.
		if(Player_Info.instance.GarenaLoginInfo.token != null && Player_Info.instance.GarenaLoginInfo.token.Count > 0)
        {
            TORVITRO.TokenRet acctokenRet = Player_Info.instance.GarenaLoginInfo.token.Find((TORVITRO.TokenRet x) => { return x.type == (int)TORVITRO.eTokenType.eTokenType_ACCESS; });
            if (acctokenRet != null)
            {
                accessToken = acctokenRet.value;
            }
        }

        CoroutineExention.Coroutine<o_member_login_v25> async
			= CryptoFacade.EncryptCallServiceEx< o_member_login_v25, i_member_login_v16, Auth >
			(
				webFacade, 
				webFacade.Service.P_MEMBER_LOGIN, 
				webFacade.Service.BeginSP_CALL_RAW, 
				webFacade.Service.EndSP_CALL_RAW,
				new i_member_login_v16()
				{
					i_user_no = Player_Info.instance.User_no,
					i_platform_type = Player_Info.instance.PlatformType,
					i_platform_user_id = Player_Info.instance.PlatformUserID,

					i_nick_name = user_nickName,
					
					i_device_model_name = device_model_name,
					i_os_type = SystemValue.os,
					i_os_version = SystemValue.os_ver,
                    i_market = System.Convert.ToSByte(SystemValue.marketGarena),
                    i_token = accessToken,
				}
			);

		yield return async.coroutine;
		
		// Every user field below is read from element 0 of o_user_info, so a successful reply must
		// hold at least one row.
		o_member_login_v25 result_member_login = async.Value;

        if (result_member_login.o_result != (int)WebErrorCode.eErrorNone)
        {
            Debug.Log("vip error " + result_member_login.o_result);

            yield return RootScript.HandleLogicErrorWebService<o_member_login_v25>(result_member_login);


            yield break;
        }

		//로그인 성공!
		// 유저 정보!
        
		Player_Info.instance.Exp = (uint)result_member_login.o_user_info[0].user_exp;
		Player_Info.instance.Gold = (uint)result_member_login.o_user_info[0].money;
		Player_Info.instance.Gem = (uint)result_member_login.o_user_info[0].gem_stone;
        Player_Info.instance.RandomEvolutionTicket = (uint)result_member_login.o_user_info[0].rand_evolution_ticket;
        Player_Info.instance.SoulStone = (uint)result_member_login.o_user_info[0].soul_stone;
		Player_Info.instance.CrushStamp = result_member_login.o_user_info[0].soul_stamp;
		
        Player_Info.instance.FireEssence = result_member_login.o_user_info[0].elem_fire_point;
        Player_Info.instance.IceEssence = result_member_login.o_user_info[0].elem_ice_point;
        Player_Info.instance.ElectricEssence = result_member_login.o_user_info[0].elem_electric_point;
        Player_Info.instance.EarthEssence = result_member_login.o_user_info[0].elem_earth_point;
        Player_Info.instance.Karma = result_member_login.o_user_info[0].karma;
		Player_Info.instance.Lv = (uint)result_member_login.o_user_info[0].user_level;
		Player_Info.instance.HeroSlotCount = result_member_login.o_user_info[0].max_char_slot;

		Player_Info.instance.Honor_point = result_member_login.o_user_info[0].honor_point;
		Player_Info.instance.Friendship_point = result_member_login.o_user_info[0].friendship_point;
        
        Player_Info.instance.Arena_win_cnt_acc = result_member_login.o_user_info[0].arena_win_cnt_acc;
        Player_Info.instance.Arena_win_cnt_accmax = result_member_login.o_user_info[0].arena_win_cnt_accmax;
        // Keep-win streaks start at 0 on every login instead of coming from the reply.
        Player_Info.instance.Arena_last_keep_win = 0;
        Player_Info.instance.Arena_win_count = (SecureInt)result_member_login.o_user_info[0].arena_win_count;
        Player_Info.instance.Arena_defeat_count = (SecureInt)result_member_login.o_user_info[0].arena_defeat_count;
		
		Player_Info.instance.Arena_win_message = result_member_login.o_user_info[0].arena_victory_msg;
		
        Player_Info.instance.Monster_win_count = (SecureInt)result_member_login.o_user_info[0].minor_arena_win_count;
        Player_Info.instance.Monster_defeat_count = (SecureInt)result_member_login.o_user_info[0].minor_arena_defeat_count;
        Player_Info.instance.Monster_last_keep_win = 0;

        Player_Info.instance.Pvp_week = (SecureInt)result_member_login.o_user_info[0].pvp_week;
        Player_Info.instance.Pvp_win_cnt = (SecureInt)result_member_login.o_user_info[0].pvp_win_cnt;
        Player_Info.instance.Pvp_lose_cnt = (SecureInt)result_member_login.o_user_info[0].pvp_lose_cnt;
        Player_Info.instance.Pvp_draw_cnt = (SecureInt)result_member_login.o_user_info[0].pvp_draw_cnt;

        Player_Info.instance.Pvp_total_win_cnt = (SecureInt)result_member_login.o_user_info[0].pvp_total_win_cnt;
        Player_Info.instance.Pvp_total_lose_cnt = (SecureInt)result_member_login.o_user_info[0].pvp_total_lose_cnt;
        Player_Info.instance.Pvp_total_draw_cnt = (SecureInt)result_member_login.o_user_info[0].pvp_total_draw_cnt;

        Player_Info.instance.Pvp_League_Rank_Month = (SecureInt)result_member_login.o_user_info[0].pvp_league_month;
        Player_Info.instance.Pvp_League_Win_Cnt = (SecureInt)result_member_login.o_user_info[0].pvp_league_win_cnt;
        Player_Info.instance.Pvp_League_Lose_Cnt = (SecureInt)result_member_login.o_user_info[0].pvp_league_lose_cnt;
        Player_Info.instance.Pvp_League_Draw_Cnt = (SecureInt)result_member_login.o_user_info[0].pvp_league_draw_cnt;

        //나의 파티 그룹들에 대해 가지고 있는 값을 변경
        Player_Info.instance.CurrentPartyGroup = (Player_Info.ePartyGroup)result_member_login.o_user_info[0].current_group_no;

        //이벤트 체크
        AttendRewardManager.instance.attendCount = result_member_login.o_user_info[0].attend_count;
        AttendRewardManager.instance.attendRewardDate = result_member_login.o_user_info[0].attend_reward_date;

        Player_Info.instance.UserJoinDateTime = result_member_login.o_user_info[0].ipt_time;

        Player_Info.instance.IllustString = (!string.IsNullOrEmpty(result_member_login.o_user_info[0].character_illust) ? result_member_login.o_user_info[0].character_illust : string.Empty);

        // EventManager memory was cleared in Awake and is reloaded here from the server's history
        // flags.
        Document.GetClass<EventManager>().LoadFrom(result_member_login.o_user_info[0].history_flags);

        Player_Info.instance.UserLvExtensionInfo.own_RedPoint = (GameKernel.SecureInt)result_member_login.o_user_info[0].red_point;
		Player_Info.instance.UserLvExtensionInfo.own_BluePoint = (GameKernel.SecureInt)result_member_login.o_user_info[0].blue_point;
        Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = (GameKernel.SecureInt)result_member_login.o_user_info[0].green_point;

        // vip
        VIPManager.instance.LastDateReadVip = result_member_login.o_user_info[0].vip_reward_time;
        VIPManager.instance.CurrentGem      = result_member_login.o_user_info[0].vip_total_gemstone;
        VIPManager.instance.Vip_grade = (GameKernel.SecureInt)(int)result_member_login.o_user_info[0].vip_grade;
        
        // application
		Player_Info.instance.GarenaServerID = result_member_login.o_app_server_id;
        Debug.Log("Memberlogin ServerID = " + Player_Info.instance.GarenaServerID);

        // First reward pass: every non-null entry with a positive reward_value goes to
        // InsertStatus, whatever its type.
        if (null != result_member_login.o_rewarded)
        {
            for (int i = 0; i < result_member_login.o_rewarded.Length; ++i)
            {
                if (null != result_member_login.o_rewarded[i] && (0 < result_member_login.o_rewarded[i].reward_value))
                {
                    Player_Info.instance.UserLvExtensionInfo.InsertStatus(result_member_login.o_rewarded[i].reward_type, result_member_login.o_rewarded[i].reward_value);
                }
            }
        }


        // Stores the platform user id in PlayerPrefs as Base64 of its UTF-8 bytes, so "abc"
        // becomes "YWJj".
        string convertTxt = Convert.ToBase64String(Encoding.UTF8.GetBytes(Player_Info.instance.PlatformUserID));
        PlayerPrefs.SetString("LoginID", convertTxt);
        PlayerPrefs.Save();

        //------------------------------------ setting of player info -------------------------------------------
       
		Player_Info.instance.NicName = result_member_login.o_user_info [0].nick_name;
        Player_Info.instance.LoginOK = true;

        // 5. Player_Info 설정.
        yield return StartCoroutine(Player_Info.instance.Initialize_AfterLogin());
        //-------------------------------------------------------------------------------------------------------

        if (null != result_member_login.o_rewarded)
        {
            // Second pass, run after Initialize_AfterLogin, sorts entries by reward_type. IV, ED,
            // PR and VC set single values; VC with values 10 and 3 leaves 7. DD and RN become
            // attendance info.
            int rewardInfoCount = result_member_login.o_rewarded.Length;
            for (int i = 0; i < rewardInfoCount; ++i)
            {
                if (String.Compare(result_member_login.o_rewarded[i].reward_type, "IV") == 0)
                {
                    CommunityManager.instance.InviteRewardCount = result_member_login.o_rewarded[i].reward_value;
                }
                else if (String.Equals(result_member_login.o_rewarded[i].reward_type, "ED"))
                {
                    // ED: coins count only for the current event key; a different key resets coins
                    // to 0.
                    if (result_member_login.o_rewarded[i].reward_value != Player_Info.instance.EventDungeonInfo.eventKey)
                    {
                        Player_Info.instance.EventDungeonInfo.coin = 0;
                    }
                    else
                    {
                        Player_Info.instance.EventDungeonInfo.coin = result_member_login.o_rewarded[i].reward_value2;
                    }
                }
                else if (String.Equals(result_member_login.o_rewarded[i].reward_type, "PR"))
                {
                    //pvp 이전주 리워드 와 겹치지 않도록 
                    if (result_member_login.o_rewarded[i].reward_value == (int)Player_Info.instance.Pvp_week)
                    {
                        // PR: applies only when reward_value equals the Pvp_week set above, so a
                        // reward from an earlier week sets 0.
                        Player_Info.instance.Pvp_reward_win_cnt = (SecureInt)result_member_login.o_rewarded[i].reward_value2;
                    }
                    else
                    {
                        Player_Info.instance.Pvp_reward_win_cnt = (SecureInt)0;
                    }
                }
                else if (String.Equals(result_member_login.o_rewarded[i].reward_type, "VC"))
                {
                    // 일일 혹은 주간의 vip 코인 획득 보상 정보
                    VIPManager.instance.vip_remain_rune_coin = (SecureInt)(result_member_login.o_rewarded[i].reward_value - result_member_login.o_rewarded[i].reward_value2);
                }
                else
                {
                    // Built for every type not handled above, but only DD and RN are passed to
                    // SetAttendInfo.
                    AttendRewardManager.EventAttendInfo stEventAttendInfo = new AttendRewardManager.EventAttendInfo();
                    stEventAttendInfo.clear();
                    stEventAttendInfo.attendEventKey = result_member_login.o_rewarded[i].reward_value;
                    stEventAttendInfo.attendEventCount = result_member_login.o_rewarded[i].reward_value2;
                    stEventAttendInfo.attendDate = result_member_login.o_rewarded[i].upt_time;
                    if (String.Equals(result_member_login.o_rewarded[i].reward_type, "DD"))
                    {
                        AttendRewardManager.instance.SetAttendInfo(stEventAttendInfo, AttendRewardManager.eAttendEvent.eAttendEvent_DD);
                    }
                    else if (String.Equals(result_member_login.o_rewarded[i].reward_type, "RN"))
                    {
                        AttendRewardManager.instance.SetAttendInfo(stEventAttendInfo, AttendRewardManager.eAttendEvent.eAttendEvent_RN);
                    }
                }
            }

        }
        int cur = 0;
        cur = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).Current;
        // Banner notices from Coroutine_ReadBannerInfo are published only here, after a successful
        // login.
        Document.SetClass<List<NoticeTokenBase>>(m_NoticeList);
        CheckServiceStatusObject.Create();
			
        // The start button appears only after the effect and logo sequence finishes.
        yield return StartCoroutine(Coroutine_ShowEffect());
        btn_Start.SetActive(true);
	}	

    /// <summary>
    /// Plays this object's AudioSource unless channel 0 is muted and spawns every effect prefab. It
    /// then waits effectDuration seconds, shows the logo panel and waits half a second more.
    /// </summary>
    private IEnumerator Coroutine_ShowEffect()
    {
        if (GameOption.muteChannel0 == false)
        {
            AudioSource audio = GetComponent<AudioSource>();
            if (audio != null)
            {
                audio.Play();
            }
        }
        
        foreach (GameObject prefab in prefabEffects)
        {
            GameObject effectObject = Instantiate(prefab) as GameObject;
            effectObject.transform.position = Vector3.zero;
            effectObject.transform.rotation = Quaternion.identity;
        }

        foreach(GameObject prefab in prefabEyesEffects)
        {
            GameObject effectObject = Instantiate(prefab) as GameObject;
            // A GameObject named FxPos must exist in the scene whenever prefabEyesEffects is not
            // empty.
            effectObject.transform.position = GameObject.Find("FxPos").transform.position;
            effectObject.transform.localScale = new Vector3(1.0f, 0f, 0f);
            effectObject.transform.rotation = Quaternion.identity;
        }

        yield return new WaitForSeconds(effectDuration);
        
        PanelRoot.Show<UIPanel_PatchLogo>();

        yield return new WaitForSeconds(0.5f);
    }

    // 버튼 이벤트 : 시작 버튼
    private bool startGame = false;
    /// <summary>
    /// Button handler. startGame is set on the first call and never cleared in this class, so later
    /// presses do nothing.
    /// </summary>
    public void OnStartGame()
    {
        if (startGame == true)
            return;

        startGame = true;
         StartCoroutine(Coroutine_OnStartGame()); 
    }
    
    /// <summary>
    /// Reads hero, community and guild data one after another, updating loginState before each. It
    /// then pauses one second on the completion text, hides the sync loading panel and loads the
    /// movie player.
    /// </summary>
    private IEnumerator Coroutine_OnStartGame()
    {        
        btn_Start.SetActive(false);
        PanelRoot.Show<UIPanel_SyncLoading>().HideBG = true;

        loginState = LocaleString.Find("System.Patch.State.ReadHero");   
        yield return StartCoroutine(Player_Info.instance.Coroutine_ReadHeroInfo());
        
        loginState = LocaleString.Find("System.Patch.State.ReadFriends");  
        yield return StartCoroutine(Player_Info.instance.Coroutine_ReadCommunityInfo());
        
        loginState = LocaleString.Find("System.Patch.State.ReadGuild");  
		yield return StartCoroutine(GuildManager.instance.Coroutine_ReadGuildInfo());
        
        loginState = LocaleString.Find("System.Patch.State.LoadingComplete");
        yield return new WaitForSeconds(1.0f);	
		loginState = string.Empty;
	
		if( PanelRoot.Contains<UIPanel_SyncLoading>() )
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
        }

        // LoginOK was already set in Coroutine_MemberLogin and is set again once all data has been
        // read.
        Player_Info.instance.LoginOK = true;
        
        MoviePlayerManager.LoadMoviePlayer();
    }
}
