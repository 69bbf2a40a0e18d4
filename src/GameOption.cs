/*
 * Holds player settings as static properties backed by PlayerPrefs. At startup the initializer
 * limits screen rotation to the two landscape orientations, then copies every stored setting into
 * private static fields. After that, getters read only those cached fields, while setters write
 * the PlayerPrefs key and the cache together. Booleans are stored as the ints 1 or 0, and any
 * value above zero reads back as true. The feature-flag properties at the end are kept in memory
 * only and start false on each run.
 */
using System;
using UnityEngine;

[AppInitializer]
public class GameOption : RootScript.IAppInitializer
{
	/// <summary>
	/// These cache fields start with the same defaults InitializeTempValue passes to PlayerPrefs,
	/// so getters give the same result before and after loading when no key is stored. The one
	/// exception is qualityLevel, which may be raised on large screens.
	/// </summary>
	private static float volume_temp = 1.0f;
	private static bool mute_temp;
	private static float volumeChannel0_temp = 1.0f;
	private static float volumeChannel1_temp = 1.0f;
	private static float volumeChannel2_temp = 1.0f;
	private static float volumeChannelFx_temp = 1.0f;
	private static bool muteChannel0_temp;
	private static bool muteChannel1_temp;
	private static bool muteChannel2_temp;
	private static bool muteChannelFx_temp;
	private static bool autoBattle_temp;
    private static bool autoTag_temp = true;
    private static bool autoSupportersSpawn_temp;
	private static bool autoSkill_temp;
	private static int maxFPS_temp = -1;
	private static int cameraMode_temp = 1;

    private static bool readTerms_temp;
    private static bool sendKakaoPPI_temp;
    private static bool sendKakaoPPIReward_temp;
    private static int qualityLevel_temp = 1;
    private static bool kakaoMessageBlocked_temp;
    private static bool notifyVibrate_temp = true;
    private static bool battleVibrate_temp = true;
    private static bool kakaoProfileImageBlocked_temp;
    private static bool PushAlarmBlocked_temp;
    private static bool EnableShadow_temp = true;
    private static bool EnableHud_temp = true;
	public void InitializeApplication()
	{
		// Auto-rotation stays on, but both portrait orientations are disabled, so the screen turns
		// only between landscape left and landscape right.
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		InitializeTempValue();
	}
	private void InitializeTempValue()
	{
		volume_temp = PlayerPrefs.GetFloat("Audio.Volume", 1.0f);
		mute_temp = PlayerPrefs.GetInt("Audio.Mute", 0) > 0;
		volumeChannel0_temp = PlayerPrefs.GetFloat("Audio.Channel0.Volume", 1.0f);
		volumeChannel1_temp = PlayerPrefs.GetFloat("Audio.Channel1.Volume", 1.0f);
		volumeChannel2_temp = PlayerPrefs.GetFloat("Audio.Channel2.Volume", 1.0f);
		volumeChannelFx_temp = PlayerPrefs.GetFloat("Audio.ChannelFx.Volume", 1.0f);
		muteChannel0_temp = PlayerPrefs.GetInt("Audio.Channel0.Mute", 0) > 0;
		muteChannel1_temp = PlayerPrefs.GetInt("Audio.Channel1.Mute", 0) > 0;
		muteChannel2_temp = PlayerPrefs.GetInt("Audio.Channel2.Mute", 0) > 0;
		muteChannelFx_temp = PlayerPrefs.GetInt("Audio.ChannelFx.Mute", 0) > 0;
		// The key is spelled "Control.AutioBattle" both here and in the autoBattle setter, and the
		// same holds for "Control.AutioSkill". Load and setter must change together, or stored
		// choices stop loading.
		autoBattle_temp = PlayerPrefs.GetInt("Control.AutioBattle", 0) > 0;
        autoTag_temp = PlayerPrefs.GetInt("Control.AutoTag", 1) > 0;
        autoSupportersSpawn_temp = PlayerPrefs.GetInt("Control.AutoSupportersSpawn", 0) > 0;
		autoSkill_temp = PlayerPrefs.GetInt("Control.AutioSkill", 0) > 0;
		// The loaded value is only cached here. Application.targetFrameRate is set only by the
		// maxFPS setter.
		maxFPS_temp = PlayerPrefs.GetInt("Graphic.MaxFPS", -1);
		cameraMode_temp = PlayerPrefs.GetInt("Graphic.CameraMode", 1);

        readTerms_temp = PlayerPrefs.GetInt("readTerms", 0) > 0;
        sendKakaoPPI_temp = PlayerPrefs.GetInt("sendKakaoPPI", 0) > 0;
        sendKakaoPPIReward_temp = PlayerPrefs.GetInt("sendKakaoPPIReward", 0) > 0;
        // With no stored quality level, the default of 1 is raised to 2 when the document reports
        // a screen of at least 1920x1080: 2560x1440 gives 2, while 1920x1000 stays at 1. This
        // guess is not written to PlayerPrefs, so it is recomputed on each launch until the setter
        // stores a value.
        if (!PlayerPrefs.HasKey("Graphic.qualityLevel"))
        {
            if (GameKernel.Document.GetINT("screen_width") >= 1920 && GameKernel.Document.GetINT("screen_height") >= 1080 )
            {
                qualityLevel_temp = 2;
            }
        }
        else
        {
            qualityLevel_temp = PlayerPrefs.GetInt("Graphic.qualityLevel", 1);   
        }
       
        kakaoMessageBlocked_temp = PlayerPrefs.GetInt("Option.kakaoMessageBlocked", 0) > 0;
        // Vibration, shadow and HUD options default to on (1); the other Option keys default to
        // off.
        notifyVibrate_temp = PlayerPrefs.GetInt("Option.notifyVibrate", 1) > 0;
        battleVibrate_temp = PlayerPrefs.GetInt("Option.battleVibrate", 1) > 0;
        kakaoProfileImageBlocked_temp = PlayerPrefs.GetInt("Option.kakaoProfileImageBlocked", 0) > 0;
        PushAlarmBlocked_temp = PlayerPrefs.GetInt("Option.PushAlarmBlocked", 0) > 0;

        EnableShadow_temp = PlayerPrefs.GetInt("Option.EnableShadow", 1) > 0;
        EnableHud_temp    = PlayerPrefs.GetInt("Option.EnableHud", 1) > 0;

	}
	/// <summary>
	/// Volumes are stored exactly as given, with no clamping, unlike qualityLevel.
	/// </summary>
	public static float volume
	{
		get { 
			return volume_temp;
		}
		set
		{
			PlayerPrefs.SetFloat("Audio.Volume", value);
			volume_temp = value;
		}
	}
	public static bool mute
	{
		get { 
			return mute_temp;
		}
		set
		{
			// Booleans are written as 1 or 0 because PlayerPrefs has no bool type.
			int iMute = value ? 1 : 0;
			PlayerPrefs.SetInt("Audio.Mute", iMute);
			mute_temp = value;
		}
	}
	public static float volumeChannel0
	{
		get { 
			return volumeChannel0_temp;
		}
		set
		{
			PlayerPrefs.SetFloat("Audio.Channel0.Volume", value);
			volumeChannel0_temp = value;
		}
	}
	public static float volumeChannel1
	{
		get { 
			return volumeChannel1_temp;
		}
		set
		{
			PlayerPrefs.SetFloat("Audio.Channel1.Volume", value);
			volumeChannel1_temp = value;
		}
	}
	public static float volumeChannel2
	{
		get { 
			return volumeChannel2_temp;
		}
		set
		{
			PlayerPrefs.SetFloat("Audio.Channel2.Volume", value);
			volumeChannel2_temp = value;
		}
	}
	public static float volumeChannelFx
	{
		get { 
			return volumeChannelFx_temp;
		}
		set
		{
			PlayerPrefs.SetFloat("Audio.ChannelFx.Volume", value);
			volumeChannelFx_temp = value;
		}
	}
	public static bool muteChannel0
	{
		get { 
			return muteChannel0_temp;
		}
		set
		{
			int iMute = value ? 1 : 0;
			PlayerPrefs.SetInt("Audio.Channel0.Mute", iMute);
			muteChannel0_temp = value;
		}
	}
	public static bool muteChannel1
	{
		get { 
			return muteChannel1_temp;
		}
		set
		{
			int iMute = value ? 1 : 0;
			PlayerPrefs.SetInt("Audio.Channel1.Mute", iMute);
			muteChannel1_temp = value;
		}
	}
	public static bool muteChannel2
	{
		get { 
			return muteChannel2_temp;
		}
		set
		{
			int iMute = value ? 1 : 0;
			PlayerPrefs.SetInt("Audio.Channel2.Mute", iMute);
			muteChannel2_temp = value;
		}
	}
	public static bool muteChannelFx
	{
		get { 
			return muteChannelFx_temp;
		}
		set
		{
			int iMute = value ? 1 : 0;
			PlayerPrefs.SetInt("Audio.ChannelFx.Mute", iMute);
			muteChannelFx_temp = value;
		}
	}
	public static bool autoBattle
	{
		get { 
			return autoBattle_temp;
		}
		set
		{
			int iAuto = value ? 1 : 0;
			PlayerPrefs.SetInt("Control.AutioBattle", iAuto);
			autoBattle_temp = value;
		}
	}
    /// <summary>
    /// Defaults to on, unlike the other Control options.
    /// </summary>
    public static bool autoTag
    {
        get
        {
            return autoTag_temp;
        }
        set
        {
            int iAuto = value ? 1 : 0;
            PlayerPrefs.SetInt("Control.AutoTag", iAuto);
            autoTag_temp = value;
        }
    }
    public static bool autoSupportersSpawn
    {
        get
        {
            return autoSupportersSpawn_temp;
        }
        set
        {
            int iAuto = value ? 1 : 0;
            PlayerPrefs.SetInt("Control.AutoSupportersSpawn", iAuto);
            autoSupportersSpawn_temp = value;
        }
    }
	public static bool autoSkill
	{
		get 
        {
            // The getter reports false whenever StartLevel_Info.enableAutoSkill is false, whatever
            // the player stored. The setter still saves the choice, so it shows again once the
            // flag is true.
            if( StartLevel_Info.enableAutoSkill == false )
            {
                return false;
            }
        
            return autoSkill_temp;
		}
		set
		{
			int iAuto = value ? 1 : 0;
			PlayerPrefs.SetInt("Control.AutioSkill", iAuto);
			autoSkill_temp = value;
		}
	}
	public static int maxFPS
	{
		get { 
			return maxFPS_temp;
		}
		// Besides persisting the value, the setter applies the cap at once through
		// Application.targetFrameRate. The default, -1, asks Unity for the platform's default
		// rate.
		set
		{
			PlayerPrefs.SetInt("Graphic.MaxFPS", value);
			Application.targetFrameRate = value;
			maxFPS_temp = value;
		}
	}
	/// <summary>
	/// The value is stored and returned as given; this class neither checks it nor applies it to a
	/// camera.
	/// </summary>
	public static int cameraMode
	{
		get { 
			return cameraMode_temp;
		}
		set
		{
			PlayerPrefs.SetInt("Graphic.CameraMode", value);
			cameraMode_temp = value;
		}
	}

	/// <summary>
	/// These three keys are bare names without a group prefix like "Audio." or "Option.", and the
	/// load and the setter must use the same bare key.
	/// </summary>
	public static bool readTerms
	{
		get { 
			return readTerms_temp;
		}
		set
		{
			int iReadTerms = value ? 1 : 0;
			PlayerPrefs.SetInt("readTerms", iReadTerms);
			readTerms_temp = value;
		}
	}
	public static bool sendKakaoPPI
	{
		get { 
			return sendKakaoPPI_temp;
		}
		set
		{
			int isendKakaoPPI = value ? 1 : 0;
			PlayerPrefs.SetInt("sendKakaoPPI", isendKakaoPPI);
			sendKakaoPPI_temp = value;
		}
	}
	public static bool sendKakaoPPIReward
	{
		get { 
			return sendKakaoPPIReward_temp;
		}
		set
		{
			int isendKakaoPPIReward = value ? 1: 0;
			PlayerPrefs.SetInt("sendKakaoPPIReward", isendKakaoPPIReward);
			sendKakaoPPIReward_temp = value;
		}
	}
    public static int qualityLevel
    {
        get
        {
            return qualityLevel_temp;
        }
        set
        {
            // Negative input is clamped to 0 before both the write and the cache, so setting -3
            // stores 0. There is no upper bound here.
            PlayerPrefs.SetInt("Graphic.qualityLevel", Math.Max(0,value));
            qualityLevel_temp = Math.Max(0, value);
        }
    }

    public static bool kakaoMessageBlocked
    {
        get
        {
            return kakaoMessageBlocked_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.kakaoMessageBlocked", isOn);
            kakaoMessageBlocked_temp = value;
        }
    }

    public static bool notifyVibrate
    {
        get
        {
            return notifyVibrate_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.notifyVibrate", isOn);
            notifyVibrate_temp = value;
        }
    }
    public static bool battleVibrate
    {
        get
        {
            return battleVibrate_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.battleVibrate", isOn);
            battleVibrate_temp = value;
        }
    }

    public static bool kakaoProfileImageBlocked
    {
        get
        {
            return kakaoProfileImageBlocked_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.kakaoProfileImageBlocked", isOn);
            kakaoProfileImageBlocked_temp = value;
        }
    }
    public static bool PushAlarmBlocked
    {
        get
        {
            return PushAlarmBlocked_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.PushAlarmBlocked", isOn);
            PushAlarmBlocked_temp = value;
        }
    }
    public static bool EnableShadow
    {
        get
        {
            return EnableShadow_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.EnableShadow", isOn);
            EnableShadow_temp = value;
        }
    }

    public static bool EnableHud
    {
        get
        {
            return EnableHud_temp;
        }
        set
        {
            int isOn = value ? 1 : 0;
            PlayerPrefs.SetInt("Option.EnableHud", isOn);
            EnableHud_temp = value;
        }
    }
    /// <summary>
    /// This is computed on every read, not cached. It logs the device info with the stored
    /// User_Logined int, then returns true only when SystemValue.device_info exactly equals one of
    /// two fixed device names.
    /// </summary>
    public static bool IsNOXEmul
    {
        get
        {
            string DeviceName = SystemValue.device_info;
            Debug.Log(DeviceName + "    " + PlayerPrefs.GetInt("User_Logined"));
            if (DeviceName.Equals("bignox garenanox") || DeviceName.Equals("bignox NoxW"))
            {
                return true;
            }
            return false;
        }
    }

	/// <summary>
	/// These flags have no PlayerPrefs key. They live only for the session and stay false until
	/// assigned.
	/// </summary>
	public static bool enableGuestLogin
	{
		get;set;
	}

	public static bool isGuestLogin
	{
		get;set;
	}

	public static bool enableCupon
	{
		get;set;
	}

	public static bool enable30DaysShop
	{
		get;set;
	}

	public static bool enablePremiumShop
	{
		get;set;
	}

	public static bool enableInviteFriend
	{
		get;set;
	}

	public static bool enableRecommander
	{
		get;set;
	}
	public static bool enableAutoGame
	{
		get;set;
	}
	public static bool enableNoxLogOut
	{
		get;set;
	}
}
