/*
 * Bottom message shown while auto battle runs. It animates dots around the message text, and its
 * release button ends auto play through whichever result panel is open.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_AutoBattle", "Anchor_Bottom")]
public class UIPanel_Message_AutoBattle : MonoBehaviour 
{
    #region Member Constant ----------------------------------------------------------------------------------------------------

    #endregion

    #region Member Variable ----------------------------------------------------------------------------------------------------
    public UILabel          Label_messageTxt;

    /// <summary>
    /// Seconds since the last dot step; it keeps growing even when no message is set.
    /// </summary>
    float                   totalDelta = 0;
    /// <summary>
    /// Dot pairs added since the text was last reset.
    /// </summary>
    int                     DotCount = 0;

    ShowHidePanel.onEventHandler _onFinishedCallBack = null;
    string msg = string.Empty;
    #endregion

    #region MonoBehaviour functions ----------------------------------------------------------------------------------------------------
    void Awake()
    {
        PanelRoot.Register<UIPanel_Message_AutoBattle>(this, null);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if ( string.IsNullOrEmpty(msg) == false ) {
            // Every 0.5 seconds one dot is added on each side, and once four pairs are on, the
            // next frame restores the plain message. For "Auto" the text goes ".Auto.",
            // "..Auto..", "...Auto...", "....Auto....", then "Auto".
            if ( DotCount > 3 ) {
                Label_messageTxt.text = msg;
                DotCount = 0;
            }
            if ( totalDelta > 0.5f ) {
                Label_messageTxt.text = "." + Label_messageTxt.text + ".";
                totalDelta = 0;
                ++DotCount;
            }
        }
        totalDelta += Time.deltaTime;
    }
    #endregion

    #region Custom functions ----------------------------------------------------------------------------------------------------
    public void ShowMessage(string i_Msg)
    {
        msg = i_Msg;
        Label_messageTxt.text = i_Msg;
        // Resetting the timer makes the first dot step come a full half second after the new text.
        totalDelta = 0;
    }
    public void ShowLocaleString(string i_stringKey)
    {
        ShowMessage(LocaleString.Find(i_stringKey));
    }
    #endregion

    #region EventReceiver ----------------------------------------------------------------------------------------------------

    void OnClick_Release()
    {
        if (!UITouchBlocker.TryLock())
            return;

        // On the character select scene, release goes to the stage info panel if it is open.
        // Elsewhere it acts only while auto game is on, and the result panels are tried in this
        // order so only the first open one is told.
        if (Application.loadedLevelName == "Character_select")
        {
            if (PanelRoot.Contains<UIPanel_StageInfo>())
                PanelRoot.Get<UIPanel_StageInfo>().OnAutoRelese();
        }
        else if (GameOption.enableAutoGame)
        {
            if (PanelRoot.Contains<UIPanel_Level_ClearResult>())
                PanelRoot.Get<UIPanel_Level_ClearResult>().OnAutoRelese();
            else if (PanelRoot.Contains<UIPanel_Level_ClearResult_43>())
                PanelRoot.Get<UIPanel_Level_ClearResult_43>().OnAutoRelese();
            else if (PanelRoot.Contains<UIPanel_Level_Reward>()) //<== 전투종료후 토벌 성공으로 튀어 나오는 패널
                PanelRoot.Get<UIPanel_Level_Reward>().OnAutoRelese();
            else //<== 예외처리 : 결과화면이 없으면(무한대도전에서 바로 auto_batle을 오픈하면 결과없이 바로 열림) 직접 꺼주자..
            {
                GameOption.enableAutoGame = false;
                PanelRoot.Hide<UIPanel_Message_AutoBattle>();
                PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
            }
        }
           
    }
    #endregion
}
