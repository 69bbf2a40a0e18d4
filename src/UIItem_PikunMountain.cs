/*
 * Shows one stage entry with title, description and a reward hero icon. Enter opens
 * UIPanel_BuffShopNFriends set up for that stage, first asking for confirmation when the player
 * has no supporters.
 */
using UnityEngine;

public class UIItem_PikunMountain : cUIScrollListBase {

    public UILabel label_Title;
    public UILabel label_Desc;
    public UIHero_Icon_Sub heroIcon;
    public GameObject Button_Enter;
    
    private Stage_Info m_stageInfo = null;

    public Stage_Info StageInfo
    {
        get { return m_stageInfo; }
        set { m_stageInfo = value; }
    }

    public void UpdateInfo()
    {
        if (m_stageInfo == null)
            return;

        label_Title.text = m_stageInfo.Name;
        label_Desc.text = m_stageInfo.Desc;

        UpdateRewardIcon();
    }

    void UpdateRewardIcon()
    {
        
        // The icon gets the first appear entry for which CreateHero_ByIndex returns a hero; if
        // none does, the icon keeps its earlier hero.
        StageAppearInfo StageAppearInfo = GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex) as StageAppearInfo;


        foreach ( AppearInfo info in StageAppearInfo.AppearList)
        {
            HeroInfo heroinfo = Player_Info.instance.CreateHero_ByIndex((int)info.Index, 0);
            if (heroinfo != null)
            {
                heroIcon.heroInfo = heroinfo;
                break;
            }

        }
    }

    void OnClick_Enter()
    {
        if(m_stageInfo == null)
            return;
        
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // With zero supporters, a yes/no message runs OnEnterGame only on yes; otherwise the game
        // is entered directly.
        if (Player_Info.instance.GetSupportersCount() == 0)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), OnEnterGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            OnEnterGame();
        }
    }

    void OnEnterGame()
    {
        // Show opens the panel and sets its battle state, then Get on the same panel sets the
        // stage index.
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_PikunMoution;
        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)m_stageInfo.Index;
    }
}
