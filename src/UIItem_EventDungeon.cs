/*
 * Fills a scroll-list entry for an event dungeon stage with its title, description and stamina
 * cost, then the reward text and icon from its Table_Stage_Appear_Info record. The enter button
 * prompts when there are no supporters and then opens the buff shop and friends panel in
 * event-dungeon mode with this stage's index.
 */
using UnityEngine;

public class UIItem_EventDungeon : cUIScrollListBase
{
    #region custom variables    
    public UILabel	                Label_Title;
    public UILabel	                Label_Desc;
    public UILabel                  Label_Reward;
    public UILabel	                Label_Stamana;
    public GameObject Button_Enter;
    public UITextureFromAssetBundle Sprite_Icon;

    private Stage_Info m_stageInfo;
    #endregion

    #region public properties
    public Stage_Info StageInfo
    {
        get { return m_stageInfo; }
        set { m_stageInfo = value; }
    }

    #endregion

    #region public variables
    #endregion

    #region public methods
    public void UpdateInfo()
    {
        // The reward text and icon are reset before the null checks, so a missing stage or record
        // leaves them blank instead of showing a previous stage's values.
        Label_Reward.text = string.Empty;
        Sprite_Icon.gameObject.SetActive(false);
        if (null == m_stageInfo)
            return;

        Label_Title.text        = m_stageInfo.Name;
        Label_Desc.text         = m_stageInfo.Desc;
        Label_Stamana.text      = "-" + m_stageInfo.UseStamina;

        StageAppearInfo appearInfo = GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex) as StageAppearInfo;
        if (null == appearInfo)
            return;

        // The icon is shown only after the appear record is found.
        Sprite_Icon.gameObject.SetActive(true);

        Label_Reward.text   = LocaleString.Find(appearInfo.RewardDescKey);
        Sprite_Icon.spriteName = appearInfo.IconSpriteName; 
    }
    #endregion

    #region private methods
    void OnClick_Enter()
    {
        if (null == m_stageInfo)
            return;

        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // With zero supporters, OnEnterGame runs only when the player answers yes.
        if (Player_Info.instance.GetSupportersCount() == 0)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), OnEnterGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }
        else
        {
            OnEnterGame();
        }
    }

    void OnEnterGame()
    {
        // The battle mode is set before the stage index, as in the attribute dungeon entry.
        UIPanel_BuffShopNFriends panel = PanelRoot.Show<UIPanel_BuffShopNFriends>();
        panel.CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventDungeon;
        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)m_stageInfo.Index;
    }
    #endregion

}
