/*
 * Builds the settings panel. Start reads the current audio mutes, GameOption values and vibration
 * flags, checks the matching box of each on/off or high/mid/low group, and attaches the change
 * handlers only after a frame end. Each handler writes the newly chosen option back to its store
 * and, where a scene is loaded, applies it at once: resolution, camera view or avatar shadows.
 * Confirming logout, or an unregister request the server accepts, leads to onLogoutComplete, which
 * clears session state and loads the Patch level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lemon.Model.API;


[UIPanelPrefab("Prefabs/UI/Setting/Panel_Setting", UIPanelPrefabAttribute.eAnchor.Center)]
public class UIPanel_Setting : MonoBehaviour
{
	public UICheckbox bgmOnCheckBox;
	public UICheckbox bgmOffCheckBox;
	public UICheckbox fxSoundOnCheckBox;
	public UICheckbox fxSoundOffCheckBox;
	public UICheckbox qualityHighCheckBox;
	public UICheckbox qualityMidCheckBox;
	public UICheckbox qualityLowCheckBox;
	public UICheckbox fpsHighCheckBox;
	public UICheckbox fpsMidCheckBox;
	public UICheckbox fpsLowCheckBox;
	public UICheckbox cameraNearCheckBox;
	public UICheckbox cameraFarCheckBox;
	public GameObject messageOption = null;
	public UICheckbox messageOnCheckBox;
	public UICheckbox messageOffCheckBox;
	public UICheckbox kakaoPrifileOnCheckBox;
	public UICheckbox kakaoPrifileOffCheckBox;
	public UICheckbox PushAlarmOnCheckBox;
	public UICheckbox PushAlarmOffCheckBox;
	public UICheckbox vibrateNotifyOnCheckBox;
	public UICheckbox vibrateNotifyOffCheckBox;
	public UICheckbox vibrateBattleOnCheckBox;
	public UICheckbox vibrateBattleOffCheckBox;
	public UICheckbox shadowOnCheckBox;
	public UICheckbox shadowOffCheckBox;
	public UICheckbox gameHUDOnCheckBox;
	public UICheckbox gameHUDOffCheckBox;

	public UILabel label_Auth;  // -> 인증유저
	public UILabel label_User_ID;
	public GameObject btn_kakao_logout;  // -> 로그아웃
	public GameObject btn_user_unregister;   // -> 등록취소

	public GameObject btn_IntroMovie;
	public GameObject calsaria_Icon;
	public GameObject facebook_Icon;

	/// <summary>
	/// Re-entry flag for the logout path: OnLogoutOk returns early while it is set, and
	/// onLogoutComplete clears it.
	/// </summary>
	bool bClick;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Setting>(this);

		UndoRoot.StackPanel<UIPanel_Setting>(this);
	}

	/// <summary>
	/// Runs as a coroutine so it can wait for the frame end between seeding the checkboxes and
	/// wiring their handlers.
	/// </summary>
	private IEnumerator Start()
	{
		if(false == AudioManager.instance.IsMuteChannel(0))
			bgmOnCheckBox.isChecked = true;
		else
			bgmOffCheckBox.isChecked = true;
		
		if(false == AudioManager.instance.IsMuteChannel(1))
			fxSoundOnCheckBox.isChecked = true;
		else
			fxSoundOffCheckBox.isChecked = true;

		// qualityLevel 1 selects High and 2 selects Mid; any other value checks Low, including the
		// 4 that OnCheck_Quality writes for Low.
		if(GameOption.qualityLevel == 1)
			qualityHighCheckBox.isChecked = true;
		else if(GameOption.qualityLevel == 2)
			qualityMidCheckBox.isChecked = true;
		else
			qualityLowCheckBox.isChecked = true;

		// maxFPS 30 maps to Low and 60 to Mid; anything else checks High, including the -1 that
		// OnCheck_Fps stores for High.
		if(GameOption.maxFPS == 30)
			fpsLowCheckBox.isChecked = true;
		else if(GameOption.maxFPS == 60)
			fpsMidCheckBox.isChecked = true;
		else
			fpsHighCheckBox.isChecked = true;

		if(GameOption.cameraMode == 1)
			cameraNearCheckBox.isChecked = true;
		else
			cameraFarCheckBox.isChecked = true;

		if( VibrateFacade.enableNotifyVibrate )
			vibrateNotifyOnCheckBox.isChecked = true;
		else
			vibrateNotifyOffCheckBox.isChecked = true;

		if( VibrateFacade.enableBattleVibrate )
			vibrateBattleOnCheckBox.isChecked = true;
		else
			vibrateBattleOffCheckBox.isChecked = true;

		if( GameOption.PushAlarmBlocked )
			PushAlarmOffCheckBox.isChecked = true;
		else
			PushAlarmOnCheckBox.isChecked = true;

		if( GameOption.EnableShadow )
			shadowOnCheckBox.isChecked = true;
		else
			shadowOffCheckBox.isChecked = true;

		if( GameOption.EnableHud )
			gameHUDOnCheckBox.isChecked = true;
		else
			gameHUDOffCheckBox.isChecked = true;


		label_Auth.text = LocaleString.Find("Level.Window.GameOption.GameInfo.Auth");
		label_User_ID.text = CalsariaFriend.Instance.OwnerInfo.openID;

		if( GameOption.kakaoProfileImageBlocked )
			kakaoPrifileOffCheckBox.isChecked = true;
		else
			kakaoPrifileOnCheckBox.isChecked = true;

		// The intro movie button is offered only in the Character_select scene.
		if(Application.loadedLevelName == "Character_select")
			btn_IntroMovie.SetActive(true);
		else
			btn_IntroMovie.SetActive(false);

		// Handlers are attached only after every initial isChecked assignment above, so seeding
		// the boxes does not run them and re-save or re-apply the current values.
		yield return new WaitForEndOfFrame();

		bgmOnCheckBox.onStateChange = OnCheck_Bgm;
		bgmOffCheckBox.onStateChange = OnCheck_Bgm;
		fxSoundOnCheckBox.onStateChange = OnCheck_FxSound;
		fxSoundOffCheckBox.onStateChange = OnCheck_FxSound;
		qualityHighCheckBox.onStateChange = OnCheck_Quality;
		qualityMidCheckBox.onStateChange = OnCheck_Quality;
		qualityLowCheckBox.onStateChange = OnCheck_Quality;
		fpsHighCheckBox.onStateChange = OnCheck_Fps;
		fpsMidCheckBox.onStateChange = OnCheck_Fps;
		fpsLowCheckBox.onStateChange = OnCheck_Fps;
		cameraNearCheckBox.onStateChange = OnCheck_CameraMode;
		cameraFarCheckBox.onStateChange = OnCheck_CameraMode;
		vibrateNotifyOnCheckBox.onStateChange = OnCheck_Vibrate_Notify;
		vibrateNotifyOffCheckBox.onStateChange = OnCheck_Vibrate_Notify;
		vibrateBattleOnCheckBox.onStateChange = OnCheck_Vibrate_Battle;
		vibrateBattleOffCheckBox.onStateChange = OnCheck_Vibrate_Battle;
		PushAlarmOnCheckBox.onStateChange = OnClick_PushAlarm;
		PushAlarmOffCheckBox.onStateChange = OnClick_PushAlarm;
		shadowOnCheckBox.onStateChange = OnCheck_EnableShadow;
		shadowOffCheckBox.onStateChange = OnCheck_EnableShadow;
		gameHUDOnCheckBox.onStateChange = OnCheck_EnableHUD;
		gameHUDOffCheckBox.onStateChange = OnCheck_EnableHUD;

		kakaoPrifileOnCheckBox.onStateChange = OnClick_KakaoPrifile;
		kakaoPrifileOffCheckBox.onStateChange = OnClick_KakaoPrifile;

		// The message option row is always hidden, and its two checkboxes get no handlers.
		messageOption.SetActive(false);

		// GC activates calsaria_Icon and FB the other icon; other platform values activate
		// neither.
		switch((TORVITRO.ePlatform)Player_Info.instance.CalsariaLoginInfo.platform)
		{
		case TORVITRO.ePlatform.ePlatform_GC:
			calsaria_Icon.SetActive(true);
			break;
		case TORVITRO.ePlatform.ePlatform_FB:
			facebook_Icon.SetActive(true);
			break;
		}
	}

	void OnClick_Button_Close()
	{
		PanelRoot.Hide<UIPanel_Setting>();
	}

	/// <summary>
	/// Sends the unregister request for the current user number, platform user id and platform type
	/// through the encrypted service call and waits for it. A nonzero o_result goes to the shared
	/// web service error handler and ends the coroutine; zero continues into the normal logout
	/// path.
	/// </summary>
	IEnumerator Unregister_User()
	{
		WebServiceFacade<Auth>					_webFacade						= new WebServiceFacade<Auth>();
		_webFacade.Service.EShdValue						= CryptoFacade._header;

		CoroutineExention.Coroutine<o_user_unregister>
			arEncrypt = CryptoFacade.EncryptCallServiceEx< o_user_unregister, i_user_unregister, Auth >(
				_webFacade,
				_webFacade.Service.P_USER_UNREGISTER,
				_webFacade.Service.BeginSP_CALL_RAW,
				_webFacade.Service.EndSP_CALL_RAW,
				new i_user_unregister
					{
						i_user_no					= Player_Info.instance.User_no,
						i_platform_user_id			= Player_Info.instance.PlatformUserID,
						i_platform_type				= Player_Info.instance.PlatformType
					}
			);
		yield return arEncrypt.coroutine;
		o_user_unregister	output						= arEncrypt.Value;

		if( output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService(output);

			yield break;
		}

		OnLogoutOk();
	}


	/// <summary>
	/// Yes callback of the unregister dialog; the request runs as a root coroutine rather than on
	/// this panel.
	/// </summary>
	void OnUserRegisterOk()
	{
		RootScript.StartRootCoroutine(Unregister_User());
	}

	/// <summary>
	/// Shared end point of the logout button and a successful unregister. Guest logins call
	/// onLogoutComplete directly; others go through Coroutine_SleepLogOut, whose first step does
	/// the same.
	/// </summary>
	void OnLogoutOk()
	{
		if (bClick == true)
			return;

		bClick = true;

		if(GameOption.isGuestLogin == false)
		{
			StartCoroutine(Coroutine_SleepLogOut());
		}
		else
		{
			onLogoutComplete();
		}
	}

	IEnumerator Coroutine_SleepLogOut()
	{
		onLogoutComplete();

		yield break;
	}


	/// <summary>
	/// Tears down the session in order: platform logout unless IsNOXEmul is set, User_Logined set
	/// to 0, web socket teardown, player info reset, the terms and log-out flags, and finally a
	/// load of the Patch level.
	/// </summary>
	void onLogoutComplete()
	{
		bClick = false;

		if(GameOption.IsNOXEmul == false)
			TALNORELLogin.Instance.Logout(null);
		
		PlayerPrefs.SetInt("User_Logined", 0);

		WebSocketClient.ReadyToDestroy();
		
		Player_Info.instance.Initialize();
		
		GameOption.readTerms = false;
		GameOption.enableNoxLogOut = true;

		LevelFacade.LoadLevel(@"Patch");
	}

	
	/// <summary>
	/// Only the yes answer starts the unregister request; the no answer has no callback.
	/// </summary>
	void OnClick_Button_Unregister()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().
			ShowMessage(LocaleString.Find("Lobby.Kakao.Confirm.UserUnregister"), OnUserRegisterOk, null);
	}


	void OnClick_Button_Logout()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Kakao.Confirm.Logout"), OnLogoutOk, null);
	}


	void OnButton_Click_IntroMovie()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
			LocaleString.Find("Lobby.IntroMovie.Review"),
			IntroReviewOK, null);
	}

	void IntroReviewOK()
	{
		LevelFacade.LoadLevel("IntroMovie");
	}


	/// <summary>
	/// Like every toggle handler here, it ignores the event of a box becoming unchecked and acts
	/// only for the box that became checked, read from UICheckbox.current. The new blocked flag is
	/// then sent by the community meta update coroutine.
	/// </summary>
	void OnClick_KakaoPrifile(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if( UICheckbox.current == kakaoPrifileOnCheckBox )
			GameOption.kakaoProfileImageBlocked = false;
		else
			GameOption.kakaoProfileImageBlocked = true;


		StartCoroutine( CommunityManager.instance.Coroutine_UpdateMakeMeta() );
	}


	/// <summary>
	/// Stores the push choice and reports it with the user number through the device info update.
	/// </summary>
	void OnClick_PushAlarm(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if( UICheckbox.current == PushAlarmOnCheckBox )
			GameOption.PushAlarmBlocked = false;
		else
			GameOption.PushAlarmBlocked = true;

		// Not blocked becomes 1, blocked becomes 0.
		byte nPushAlarm = !GameOption.PushAlarmBlocked ? (byte)1: (byte)0;

		StartCoroutine(MarketService.instance.googlePlay.Coroutine_UpdateDeviceInfo(Player_Info.instance.User_no, nPushAlarm));
	}

	/// <summary>
	/// Only channel 0 follows the BGM boxes.
	/// </summary>
	void OnCheck_Bgm(bool i_isCheck)
	{
		if( !i_isCheck )
			return;
		
		if(UICheckbox.current == bgmOnCheckBox)
			AudioManager.instance.MuteChannel(0, false);
		else
			AudioManager.instance.MuteChannel(0, true);
	}
	
	/// <summary>
	/// The effect boxes drive channels 1 and 2 and the muteFx flag together so all three stay in
	/// step; Start reads only channel 1 when seeding.
	/// </summary>
	void OnCheck_FxSound(bool i_isCheck)
	{
		if( !i_isCheck )
			return;
		
		if(UICheckbox.current == fxSoundOnCheckBox)
		{
			AudioManager.instance.MuteChannel(1, false);
			AudioManager.instance.MuteChannel(2, false);
			AudioManager.instance.muteFx = false;
		}
		else
		{
			AudioManager.instance.MuteChannel(1, true);
			AudioManager.instance.MuteChannel(2, true);
			AudioManager.instance.muteFx = true;
		}
	}

	/// <summary>
	/// Maps High, Mid and Low to the divisors 1, 2 and 4 that Coroutine_SetQuality applies to the
	/// stored screen size.
	/// </summary>
	void OnCheck_Quality(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == qualityHighCheckBox)
			GameOption.qualityLevel = 1;
		else if(UICheckbox.current == qualityMidCheckBox)
			GameOption.qualityLevel = 2;
		else
			GameOption.qualityLevel = 4;

		// The resolution changes at once only while a level scene exists; otherwise only the
		// stored value changes.
		if(null != SceneState_Level.instance)
		{
			StartCoroutine(Coroutine_SetQuality());
		}
	}

	/// <summary>
	/// Hides the resolution switch behind a 0.3 second fade out and fade in, with two frame ends on
	/// each side of Screen.SetResolution, called here with fullscreen false.
	/// </summary>
	IEnumerator Coroutine_SetQuality()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f));

		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		
		// Screens larger than 1920x1080 on both sides scale Mid by 0.75 instead of halving:
		// 2560x1440 becomes 1920x1080, while High keeps 2560x1440 and Low gives 640x360.
		if(GameKernel.Document.GetINT("screen_width") > 1920 && GameKernel.Document.GetINT("screen_height") > 1080)
		{
			if(GameOption.qualityLevel == 2)
			{
				float width = GameKernel.Document.GetINT("screen_width") * 0.75f;
				float height = GameKernel.Document.GetINT("screen_height") * 0.75f;
				Screen.SetResolution((int)width, (int)height, false);
			}
			else
			{
				Screen.SetResolution(GameKernel.Document.GetINT("screen_width") / GameOption.qualityLevel, GameKernel.Document.GetINT("screen_height") / GameOption.qualityLevel, false);
			}
		}
		else
		{
			// Integer division by the level: 1280x720 gives 640x360 at Mid and 320x180 at Low.
			Screen.SetResolution(GameKernel.Document.GetINT("screen_width") / GameOption.qualityLevel, GameKernel.Document.GetINT("screen_height") / GameOption.qualityLevel, false);
		}

		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeIn(0.3f));
		PanelRoot.Hide<UIPanel_Fade>();
	}

	void OnCheck_Fps(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == fpsLowCheckBox)
			GameOption.maxFPS = 30;
		else if(UICheckbox.current == fpsMidCheckBox)
			GameOption.maxFPS = 60;
		else
			GameOption.maxFPS = -1;
	}

	/// <summary>
	/// Near stores cameraMode 1 and Far 0; a loaded level's main camera moves to the new view at
	/// once.
	/// </summary>
	void OnCheck_CameraMode(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == cameraNearCheckBox)
			GameOption.cameraMode = 1;
		else
			GameOption.cameraMode = 0;

		if(null != SceneState_Level.instance)
			SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);

	}


	void OnCheck_Vibrate_Notify(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == vibrateNotifyOnCheckBox)
			VibrateFacade.enableNotifyVibrate = true;
		else
			VibrateFacade.enableNotifyVibrate = false;
	}


	void OnCheck_Vibrate_Battle(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == vibrateBattleOnCheckBox)
			VibrateFacade.enableBattleVibrate = true;
		else
			VibrateFacade.enableBattleVibrate = false;
	}


	void OnButton_Click_HelpDesk()
	{
		Application.OpenURL(Protocol_Calsaria_FAQ.GetFAQ());
	}

	/// <summary>
	/// Applies only while Level.instance exists: each avatar slot that is present gets the new
	/// shadow state, then AvatarManager's own SetShadow runs.
	/// </summary>
	void OnCheck_EnableShadow(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == shadowOnCheckBox)
			GameOption.EnableShadow = true;
		else
			GameOption.EnableShadow = false;

		if(null != Level.instance)
		{
			bool bEnable = GameOption.EnableShadow;

			if(null != AvatarManager.instance.avatarPlayer) 
				AvatarManager.instance.avatarPlayer.ShowShadow(bEnable);

			if (null != AvatarManager.instance.avatarFriend)
				AvatarManager.instance.avatarFriend.ShowShadow (bEnable);

			if (null != AvatarManager.instance.avatarGuildMember_1)
				AvatarManager.instance.avatarGuildMember_1.ShowShadow (bEnable);

			if (null != AvatarManager.instance.avatarGuildMember_2)
				AvatarManager.instance.avatarGuildMember_2.ShowShadow (bEnable);

			if( null != AvatarManager.instance.avatarDeckHero )
				AvatarManager.instance.avatarDeckHero.ShowShadow (bEnable);

			if( null != AvatarManager.instance.avatarEnemyLeader )
				AvatarManager.instance.avatarEnemyLeader.ShowShadow (bEnable);

			if( null != AvatarManager.instance.avatarEnemyDeckHero )
				AvatarManager.instance.avatarEnemyDeckHero.ShowShadow (bEnable);

			AvatarManager.instance.SetShadow(bEnable);
		}
	}

	void OnCheck_EnableHUD(bool i_isCheck)
	{
		if( !i_isCheck )
			return;

		if(UICheckbox.current == gameHUDOnCheckBox)
			GameOption.EnableHud = true;
		else
			GameOption.EnableHud = false;
	}
}
