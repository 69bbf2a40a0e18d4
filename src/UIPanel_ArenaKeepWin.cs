/*
 * Offers to keep the arena win streak for gems. UpdateInfo prices the previous accumulated win
 * count and shows the count and the price. Accept checks the gem balance first: if it is short, a
 * yes/no prompt can open the gem shop. Otherwise Accept sends the request with the price, while
 * Close sends the same request with 0 gems. The panel hides only when the server answers SUCCESS.
 * blockClick stops overlapping requests and is cleared after a failed check or reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;
using CoroutineExention;

[UIPanelPrefab( "Prefabs/UI/Arena/Panel_ArenaKeepWin", "Anchor_Center" )]
public class UIPanel_ArenaKeepWin : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public UILabel Label_Price;
	private bool blockClick = false;
  
	void Awake()
	{
		PanelRoot.Register(this);

		UndoRoot.StackPanel(this);
	}

	void Start ()
	{
		UpdateInfo();
	}

	private void OnClick_Accept()
	{
        if (blockClick)
        {
            return;
        }
        blockClick = true;

		// The price is recomputed at click time rather than taken from the labels filled in
		// UpdateInfo.
		int gemAmount = ArenaManager.instance.GetArenaKeepWinPrice(ArenaManager.instance.Arena_WinCntAcc_Prev);

		if ((long)Player_Info.instance.Gem < gemAmount)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			// The lock is released because no request was sent and the panel stays open.
			blockClick = false;
			return;
		}

		StartCoroutine(Coroutine_ROUND_KEEPWIN_U(gemAmount));
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	private void OnClick_Close()
	{
        if (blockClick)
        {
            return;
        }
        blockClick = true;

		// Declining still goes to the server, with 0 gems and the same win count.
		StartCoroutine(Coroutine_ROUND_KEEPWIN_U(0));
	}

	public void UpdateInfo()
	{
		int gemAmount = ArenaManager.instance.GetArenaKeepWinPrice(ArenaManager.instance.Arena_WinCntAcc_Prev);

		string messageStr = string.Format(LocaleString.Find("Arena.WinCntAccPrev"), ArenaManager.instance.Arena_WinCntAcc_Prev, gemAmount);
		Label_messageTxt.text = messageStr;

		Label_Price.text = gemAmount.ToString();
	}

	IEnumerator Coroutine_ROUND_KEEPWIN_U(int i_gem)
	{
		// The CoroutineExention wrapper runs the manager coroutine and exposes its int result
		// through Value once its coroutine has been yielded.
		var startRound = this.StartCoroutine<int>(ArenaManager.instance.Coroutine_P_ARENA_ROUND_KEEPWIN_U(i_gem, ArenaManager.instance.Arena_WinCntAcc_Prev));
		yield return startRound.coroutine;
		int startRoundResult = startRound.Value;

		// Any result other than SUCCESS keeps the panel open and unlocks the buttons for
		// another try.
		if (startRoundResult != (int)WebErrorCode.SUCCESS)
		{
			blockClick = false;
			yield break;
		}

		PanelRoot.Hide(this);
	}
}
