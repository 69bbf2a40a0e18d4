/*
 * Drives the level HUD: gold, honor, play time and a chat line, plus an optional countdown alert.
 * Start runs as a coroutine that waits each fixed update until the scene and the player avatar's
 * hero data exist, then sets isStarted. Update does nothing until isStarted is set, and after that
 * redraws labels only when their whole-number values change. UseTimeOutAlert sets a flag that
 * Update reads to show a timed-out text at 00:00, and starts a coroutine that ticks and tweens the
 * time label while play time lies inside a window.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class UIPanel_Level_Notice : MonoBehaviour
{	
	public UINoticeText titleNoticeText;
	public UIAvatarStatus avatarStatus;
	public UINotice_Massacre noticeMassacre;
	public UINoticeText criticalNoticeText;
    public UILabel playTimeLabel;
	public UINoticeText goldNoticeText;
	public UINoticeText honorNoticeText;
    public UINoticeText spawnNoticeText;
    public UIButton_Level_HpPotion hpPotionButton;
    public UILabel chattingLabel;

    //몬스터 아레나 종료 10초전에 알림 연출을 위한 기능
    TweenAlpha timeAlertAlpha;

    //채팅 창
    public GameObject chatting;

    /// <summary>
    /// Guards Update from reading avatar data before the Start coroutine has seen it ready.
    /// </summary>
    public bool isStarted { get; protected set; }

    /// <summary>
    /// These hold the last values shown. Because gold starts at 0, a gold of 0 never rewrites the
    /// label until it changes.
    /// </summary>
    int m_iGold = 0;
	int m_iHonor = 0;
    int m_iMin = 0;
    int m_iSec = 0;

    /// <summary>
    /// Reused with Length reset, so a new builder is not allocated on each redraw.
    /// </summary>
    StringBuilder playTimeStringBuilder = new StringBuilder(128, 1024);

    void Awake()
    {
        // The alert coroutine turns this tween on and off.
        timeAlertAlpha = playTimeLabel.GetComponent<TweenAlpha>();
    }

    IEnumerator Start()
    {
        // The chat is active while waiting and is hidden at the end if the tutorial is not
        // finished.
        chatting.SetActive(true);

        avatarStatus.gameObject.SetActive(false);
        noticeMassacre.gameObject.SetActive(false);

        while(true)
        {
            // All four must hold: the scene exists and is done, the player avatar exists, and its
            // play hero info is set.
            if (null != SceneState_Level.instance && SceneState_Level.instance.isDone && null != AvatarManager.instance.avatarPlayer && null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }

        UpdateNoticeTextInfo();

        isStarted = true;

        // The cast applies to playtime before the division. For example, 125.7 becomes 125, which
        // gives 2 and 5 and shows "02:05". Minutes are not capped, so 6000 seconds shows "100:00".
        m_iMin = (int)Level.instance.playtime / 60;
        m_iSec = (int)Level.instance.playtime % 60;
        playTimeLabel.text = string.Format("{0:00}:{1:00}", m_iMin, m_iSec);

        chattingLabel.text = string.Empty;

        // The label is handed over only if a UIChatting is registered.
        if (RootScript.ContainsKey<UIChatting>())
        {
            RootScript.Get<UIChatting>().SetLabel(chattingLabel);
        }

        EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
        
        if (false == eventManager.HasHistory("EndTutorial"))
        {
            if (null != chatting)
                chatting.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () 
	{	
		if(false == isStarted)
			return ;

		// Only the truncated integer is compared, so fractional gains do not trigger a redraw.
		if(m_iGold != (int)AvatarManager.instance.avatarPlayer.formula.gold)
		{
			goldNoticeText.text = ((int)AvatarManager.instance.avatarPlayer.formula.gold).ToString();
			m_iGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
		}

		if(m_iHonor != (int)AvatarManager.instance.avatarPlayer.formula.honor)
		{
			honorNoticeText.text = ((int)AvatarManager.instance.avatarPlayer.formula.honor).ToString();
			m_iHonor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
		}

        //timer의 표시 시간의 갱신
        int min = (int)Level.instance.playtime / 60;
        int sec = (int)Level.instance.playtime % 60;
        // The label is rewritten only when the shown minute or second changes.
        if (m_iMin != min || m_iSec != sec)
        {
            m_iMin = min;
            m_iSec = sec;

            // With the alert in use, reaching 00:00 shows the localized timed-out string instead
            // of digits.
            if (isUsingTimeOutAlert && m_iMin == 0 && m_iSec == 0)
            {
                playTimeLabel.text = LocaleString.Find("Arena.TimedOut");
            }
            else
            {
                playTimeStringBuilder.Length = 0;
                playTimeStringBuilder.AppendFormat("{0:00}:{1:00}", min, sec);
                playTimeLabel.text = playTimeStringBuilder.ToString();
            }
        }
	}

    void OnClickButton_Setting()
    {   
        PanelRoot.Show<UIPanel_Level_Pause>();
    }

	void UpdateNoticeTextInfo()
	{
		// These level types hide gold and honor; all others show them. This runs once, from Start.
		if(Level.instance.type == Level.eType.Arena ||
            Level.instance.type == Level.eType.FriendMatch ||
            Level.instance.type == Level.eType.DailyMission ||
            Level.instance.type == Level.eType.GuildTower ||
            Level.instance.type == Level.eType.Tower ||
            Level.instance.type == Level.eType.MonsterArena ||
            Level.instance.type == Level.eType.ArenaNet)
		{
			goldNoticeText.gameObject.SetActive(false);
			honorNoticeText.gameObject.SetActive(false);
		}
		else 
		{
			goldNoticeText.gameObject.SetActive(true);
			honorNoticeText.gameObject.SetActive(true);
		}
	}

    void StartHpPotionCoolTime()
    {
        hpPotionButton.StartCoolTime();
    }

    /// <summary>
    /// Set to true and never cleared here, so the alert coroutine loops until the object stops
    /// running coroutines.
    /// </summary>
    bool isUsingTimeOutAlert = false;

    /// <summary>
    /// 특정 Time이 되면 Time OUT 알림 연출을 시작
    /// </summary>
    /// <param name="i_fSectionMinTime"></param>
    /// <param name="i_fSectionMaxTime"></param>
    public void UseTimeOutAlert(float i_fSectionMinTime, float i_fSectionMaxTime, Color i_AlertColor, Color i_TimeOutColor)
    {
        isUsingTimeOutAlert = true;

        if (i_fSectionMinTime > i_fSectionMaxTime)
        {
            // Orders the window, so (10, 0) becomes (0, 10).
            Utils.Swap<float>(ref i_fSectionMinTime, ref i_fSectionMaxTime);
        }
        
        StartCoroutine(Coroutine_UseTimeOut(i_fSectionMinTime, i_fSectionMaxTime, i_AlertColor, i_TimeOutColor));
    }

    IEnumerator Coroutine_UseTimeOut(float i_fSectionMinTime, float i_fSectionMaxTime, Color i_AlertColor, Color i_TimeOutColor)
    {
        bool prevUseAlert = false;
        bool currentUseAlert = false;

        int currentMin = 0;
        int currentSec = 0;

        int prevMin = 0;
        int prevSec =0;

        while (isUsingTimeOutAlert)
        {
            currentMin = (int)Level.instance.playtime / 60;
            currentSec = (int)Level.instance.playtime % 60;

            // Both window ends are inclusive.
            if (i_fSectionMinTime <= Level.instance.playtime && i_fSectionMaxTime >= Level.instance.playtime)
            {
                currentUseAlert = true;
            }
            else
            {
                currentUseAlert = false;
            }

            if (currentUseAlert)
            {
                // The previous time starts at 00:00, so the first frame inside the window usually
                // ticks too.
                if (currentMin != prevMin || currentSec != prevSec)
                {
                    //알림 구간에 들어왔을 때 시간이 바뀌면 틱을 울린다
                    AudioManager.instance.PlayOneShot(2, "countdown", true);
                }
            }

            // This acts only on transitions. Entering the window starts the blink and sets the
            // alert color. Leaving it stops the tween, restores alpha to 1 because the tween may
            // have left the label faded, and sets the time-out color.
            if (prevUseAlert != currentUseAlert)
            {
                if (currentUseAlert)
                {
                    //10 초 구간에 들어옴 시그널
                    timeAlertAlpha.enabled = true;
                    timeAlertAlpha.Play(true);

                    playTimeLabel.color = i_AlertColor;
                }
                else
                {
                    timeAlertAlpha.enabled = false;
                    playTimeLabel.alpha = 1f;
                    playTimeLabel.color = i_TimeOutColor;
                } 
            }

            prevUseAlert = currentUseAlert;
            prevMin = currentMin;
            prevSec = currentSec;

            // The check runs once per frame, at the end of the frame.
            yield return new WaitForEndOfFrame();
        }

        yield break;
    }

    /// <summary>
    /// Event Call - 채팅 윈도우 오픈
    /// </summary>
    public void OnClick_Chatting()
    {
        // If the touch lock cannot be taken, the click is ignored.
        if (false == UITouchBlocker.TryLock())
        {
            return;
        }

        // 4:3 screens get a separate chat panel.
        if (ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3)
        {
            PanelRoot.Show<UIPanel_Chatting4vs3>();
        }
        else
        {
            PanelRoot.Show<UIPanel_Chatting>();
        }
    }
}
