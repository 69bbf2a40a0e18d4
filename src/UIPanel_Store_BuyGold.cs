/*
 * Asks the player to confirm spending gems on gold, then calls the shop web service and applies
 * the balances it returns. BuyGold stores the gem cost in the gem field and opens a gem
 * confirmation dialog whose yes button runs BuyGold_OK, which starts Coroutine_BuyGold with that
 * stored cost. The buttion_clickBuy flag is set for the length of the coroutine and cleared on
 * each of its exit paths and in OnEnable. BuyGold ignores calls while the flag is set.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_Store_BuyGold : MonoBehaviour 
{
    private bool buttion_clickBuy = false;
    /// <summary>
    /// Cost captured by BuyGold for the later confirmation callback, which takes no arguments.
    /// </summary>
    private int gem = 0;
    void Awake()
    {
    }

    public void BuyGold(int i_gem, int i_quantity)
    {
        if (!UITouchBlocker.TryLock()) return;

        if (buttion_clickBuy)
            return;

        gem = i_gem;

        // The n0 format adds group separators and no decimals, e.g. 10000 becomes 10,000 in an
        // en-US culture.
        string addGold = string.Format("{0:n0}", i_quantity);

        string szMsg = string.Format(LocaleString.Find("Shop.Gold.Buy"), i_gem, addGold);

        UIPanel_Message_YesNo_UseGem panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
        panel.ShowMessage(szMsg, i_gem, BuyGold_OK, null, string.Empty, string.Empty);
    }

    public void BuyGold_OK()
    {
        StartCoroutine(Coroutine_BuyGold(this.gem));
    }

    void OnOpenGemShop()
    {
        if (PanelRoot.Contains<UIPanel_Store>() == true)
        {
            PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
        }
        else
        {
            PanelRoot.Show<UIPanel_GemShop>();
        }
    }

    IEnumerator Coroutine_BuyGold(int i_gem)
    {
        buttion_clickBuy = true;
        //여기에서 패킷 보냄 골드 구입
        if (Player_Info.instance.Gem < i_gem)
        {
            UIPanel_Message_YesNo panel = PanelRoot.Show<UIPanel_Message_YesNo>();
            panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            buttion_clickBuy = false;
            yield break;
        }

        var webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar = CryptoFacade.EncryptCallServiceEx<o_game_record_add_money_use_gemstone, i_game_record_add_money_use_gemstone, Shop>(webFacade, 
            webFacade.Service.P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE, 
            webFacade.Service.BeginSP_CALL_RAW, 
            webFacade.Service.EndSP_CALL_RAW, 
            new i_game_record_add_money_use_gemstone
        {
            i_user_no = Player_Info.instance.User_no, 
            i_gem_stone_sub = i_gem, 
        });

        yield return ar.coroutine;
        o_game_record_add_money_use_gemstone output = ar.Value;

        if (output.o_result != 0)
        {
            // Result code 220421001 ends silently; any other nonzero code goes to the shared error
            // handler before the flag is cleared.
            switch (output.o_result)
            {
                case 220421001: break;
                default: yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            buttion_clickBuy = false;
            yield break;
        }

        // Gold gained is the server total minus the local total, which is read before it is
        // overwritten below, e.g. 5,000 local and 15,000 returned gives 10,000; this line must
        // stay above the Gold assignment.
        int earnGold = output.o_cur_money - (int)Player_Info.instance.Gold;
        Player_Info.instance.Gem = (uint)output.o_cur_gem_stone;
        Player_Info.instance.Gold = (uint)output.o_cur_money;

        string szMsg = string.Format("{0:n0}", earnGold);
        szMsg += LocaleString.Find("Shop.BuyGoldMessage");

        UIPanel_Message_Notice panel_notice = PanelRoot.Show<UIPanel_Message_Notice>();
        panel_notice.ShowMessage(szMsg, null, true);

        buttion_clickBuy = false;
        yield break;
    }

    void OnEnable()
    {
        // Clears the flag when the panel is re-enabled, because a coroutine stopped by
        // deactivation never reaches its own reset.
        buttion_clickBuy = false;
    }
}
