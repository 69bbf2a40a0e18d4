/*
 * Shows one arena revenge row for the assigned Revenge_User and routes its buttons. The visit
 * button opens the attacker through VisitFriendManager. The main button either asks to start a
 * revenge fight or claims a reward, depending on battle_record.defeat_flag.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using Protocol_Stat;

public class UIItem_Revenge : cUIScrollListBase
{
    public Revenge_User Revenger;
    public UITextureFromAssetBundle Sprite_HeroItem;
    public UISprite sprite_Result;
    public UILabel Label_Lv;
    public UILabel Label_Button;
    public UILabel Label_UserNick;
    public UISprite btn_bg;

    public void Update_RevengeInfo()
    {
        if(Revenger == null)
            return;

        if (Revenger.Hero == null)
        {
            Debug.Log("Update_RevengeInfo null!!!!");
            return;
        }
        
        // The portrait falls back to sprite name "000" when no hero record is found for the index.
        Record_Hero_Info record = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", Revenger.Hero.index) as Record_Hero_Info;

        if (record == null)
            Sprite_HeroItem.spriteName = "000";
        else
            Sprite_HeroItem.spriteName = record.HeroDescInfo.SpriteName;

        // A flag of 1 shows the lose sprite and the attack label, and 0 shows the win sprite and
        // the reward label. Any other value leaves the result sprite, button background and button
        // text as they were.
        if (Revenger.battle_record.defeat_flag == 1)
        {
            sprite_Result.spriteName = "lose_arena";
			btn_bg.spriteName = "shop_btn_back3";
            this.Label_Button.text = LocaleString.Find("Arena.Revenge.Attack");
        }
        else if (Revenger.battle_record.defeat_flag == 0)
        {
            sprite_Result.spriteName = "win_arena";
			btn_bg.spriteName = "shop_btn_back2";
            this.Label_Button.text = LocaleString.Find("Arena.Revenge.Reward");
        }

        Label_Lv.text = LocaleString.Find("Arena.Revenge.Lv") + Revenger.battle_record.user_level.ToString();
        Label_UserNick.text = Revenger.UserName;
    }

    void OnClick_Visit()
    {
        if(Revenger == null)
            return;

        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // The back state is set to the arena revenge state before the visit starts.
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena_Revenge;
        VisitFriendManager.instance.OnVisit(Revenger.battle_record.attack_user_no, false);
    }

    void OnClick_RevengeAndReward()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        StartCoroutine(Coroutine_RevengeAndReward());
    }

    /// <summary>
    /// The coroutine never waits. For flag 1 it shows a confirmation, and OnFightYes starts the
    /// fight only on OK. For flag 0 it asks for the reward, and any other flag does nothing.
    /// </summary>
    private IEnumerator Coroutine_RevengeAndReward()
    {
        if (Revenger.battle_record.defeat_flag == 1)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Arena.Revenge"), OnFightYes, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
            yield break;
        }
        else if(Revenger.battle_record.defeat_flag == 0)
        {
            ArenaManager.instance.OnRevengeReward(Revenger.battle_record.seq_no);
        }
    }
    void OnFightYes()
    {
        ArenaManager.instance.OnRevengeStart(Revenger);
    }
}
