/*
 * Shows a visited friend's profile in the top menu: thumbnail URL, nickname, account level, a full
 * exp bar, and a guild mark when the visited user belongs to a guild. Awake registers the panel
 * with PanelRoot and caches the select-character scene's event receiver. Start waits until that
 * scene reports it has started, then a second coroutine waits for VisitFriendManager to flag the
 * visitor request done before filling in the guild mark. Refresh writes the same fields directly
 * and hands the chat notice label to UIChatting once that exists. Each click handler must win the
 * UITouchBlocker lock before it opens its panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel_TopMenu_Visit : MonoBehaviour
{
    public UILabel Label_LV_Num;
    public UILabel Label_NicName;
    public UISlider Progress_Exp;
    public GameObject User_ThumbNail;
    [SerializeField]
    private UILabel labelChattingNotice;
    /// <summary>
    /// Cached in Awake from the select-character scene object and used by the event button.
    /// </summary>
    UIEventReceiver_SelectCharState m_SelectCharState;

    public GameObject GuildMark;
    public UITextureFromAssetBundle GuildMarkIcon;
    public UITextureFromAssetBundle GuildMarkBack;
    public UILabel GuildName;

    public GameObject SmallChatting;

    void Awake()
    {
        PanelRoot.Register<UIPanel_TopMenu_Visit>(this);
        // SceneState_SelectChar.instance must already exist when this panel awakes.
        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
    }
    IEnumerator Start()
    {
        SmallChatting.SetActive(true);
        // Polls at the end of each frame until the scene reports isStarted.
        while (!SceneState_SelectChar.instance.isStarted)
        {
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(Coroutine_RequestGuildInfo());
    }

    void OnEnable()
    {
    }

    public void Refresh()
    {
        User_ThumbNail.GetComponent<ImageDownLoader>().URL = VisitFriendManager.instance.VisitUserInfo.ProfileImageUrl;
        Label_NicName.text = VisitFriendManager.instance.VisitUserInfo.NickName;
        Label_LV_Num.text = VisitFriendManager.instance.VisitUserInfo.AccountLV.ToString();
        // The exp bar is always drawn full for a visited user, and no exp value is read.
        Progress_Exp.sliderValue = 1;
     
        // A GuildNo of zero or below means no guild, so the mark is hidden.
        if (VisitFriendManager.instance.VisitUserInfo.GuildNo <= 0)
        {
            GuildMark.SetActive(false);
        }
        else
        {
            GuildMark.SetActive(true);
            GuildName.text = VisitFriendManager.instance.VisitUserInfo.GuildName;
            // Sprite names are the numeric icon indices as text, e.g. index 3 selects sprite "3".
            GuildMarkBack.spriteName = VisitFriendManager.instance.VisitUserInfo.markBack_icon_index.ToString();
            GuildMarkIcon.spriteName = VisitFriendManager.instance.VisitUserInfo.mark_icon_index.ToString();
        }
        StartCoroutine(Coroutine_ActiveChatting());
    }

    IEnumerator Coroutine_ActiveChatting()
    {
        // Refresh can run before UIChatting is registered, so this checks again at each frame end.
        while(!RootScript.ContainsKey<UIChatting>())
        {
            yield return new WaitForEndOfFrame();
        }
        RootScript.Get<UIChatting>().SetLabel(labelChattingNotice);
    }

    IEnumerator Coroutine_RequestGuildInfo()
    {
        // Guild fields are read only after the manager flags the visitor request as done.
        while (!VisitFriendManager.instance.RequestVisiterOK)
        {
            yield return new WaitForEndOfFrame();
        }

        if (VisitFriendManager.instance.VisitUserInfo.GuildNo <= 0)
        {
            GuildMark.SetActive(false);
        }
        else
        {
            GuildMark.SetActive(true);
            GuildName.text = VisitFriendManager.instance.VisitUserInfo.GuildName;
            GuildMarkBack.spriteName = VisitFriendManager.instance.VisitUserInfo.markBack_icon_index.ToString();
            GuildMarkIcon.spriteName = VisitFriendManager.instance.VisitUserInfo.mark_icon_index.ToString();
        }
    }

    void OnDisable()
    {
    }

    void Update()
    {
    }

    public void OnClick_Chatting()
    {
        // A false TryLock means the touch is already blocked, and the click is ignored.
        if (!UITouchBlocker.TryLock())
        {
            return;
        }
        PanelRoot.Show<UIPanel_Chatting>();
    }

    void OnClick_Button_Event()
    {
        if (!UITouchBlocker.TryLock())
        {
            return;
        }
        m_SelectCharState.OnOpen_Event();
    }

    void OnClick_Button_VisitUserLvExtension()
    {
        // Checked before the lock, so no lock is taken while the notice sequence is still running.
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock())
        {
            return;
        }

        UIPanel_UserLvExtension panelExtension = PanelRoot.Show<UIPanel_UserLvExtension>();
        // VisitMode is set on the instance that Show returns, after the panel is shown.
        panelExtension.VisitMode = true;
    }
}
