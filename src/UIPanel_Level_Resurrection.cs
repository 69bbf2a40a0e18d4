/*
 * Shows the gem-paid revive popup. OnEnable resets its state, prices the revive by level type and
 * fades in. If every revive is already used, it cancels on the spot. Resurrection checks gems,
 * calls the server, then revives the player (and guild members in GuildTower), records the result
 * and fades out. OnFinished then sets isDone and hides the panel. Callers read isDone and result,
 * and m_iResurrectionCnt persists across enables of the same component, so each revive costs more.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelResurrectionPanel", "Anchor_Center")]
public class UIPanel_Level_Resurrection : MonoBehaviour {
	public UISprite graySprite;
	public UILabel subMsg;
	public UILabel Label_gemValue;
	public UILabel Label_Amount;

	public GameObject Button_Resurrection;
	public GameObject Button_Cancel;

	private int m_iResurrectionCnt;        //부활 횟수
	/// <summary>
	/// Reset to 3 on every OnEnable.
	/// </summary>
	private int m_iResurrectionCntMax;
	/// <summary>
	/// Recomputed in OnEnable and compared against Gem when Resurrection is clicked.
	/// </summary>
	private int m_iCost = 5;
	/// <summary>
	/// Each flag blocks repeat clicks on its button until the action ends. Both are reset on
	/// enable, and the resurrection flag is also reset on failure.
	/// </summary>
	private bool blockButtonCancel;
	private bool blockButtonResurrection;

	public enum eResult
	{
		cancel,
		resurrection,
		None = cancel, No = cancel, NO = cancel, Wait = cancel, Resurrection_Yes = cancel,	// cancel by the names the levels test it with
	}

	public bool isDone
	{
		get;
		protected set;
	}
	public eResult result
	{
		get;
		protected set;
	}

	// Use this for initialization
	void Awake () {
		PanelRoot.Register<UIPanel_Level_Resurrection>(this);
	}
	
	// Update is called once per frame
	void Update () 
	{    
		// Refreshes every frame so the label follows Gem while the panel is open. "{0:#,0}" groups
		// thousands, e.g. 12345 becomes "12,345" with the culture's separator.
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
	}

	void OnEnable()
	{
		isDone = false;
		
		blockButtonCancel = false;
		blockButtonResurrection = false;

		Button_Resurrection.GetComponent<BoxCollider>().enabled = true;
		Button_Cancel.GetComponent<BoxCollider>().enabled = true;

		// Starts transparent so PopupTweenAlpha can fade it in.
		this.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
		m_iResurrectionCntMax = 3;
		int count = m_iResurrectionCntMax - m_iResurrectionCnt;
		subMsg.text = string.Format(LocaleString.Find("Level.Window.LevelResurrectionPanel.SubMsg"), count);
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		
		int price = 5;

		if (Level.instance.type == Level.eType.Main)
		{
			price = (int)ConsoleValue.Find("ResurrectionCost_M");
		}
		else if (Level.instance.type == Level.eType.AttributeDungeon)
		{
			price = (int)ConsoleValue.Find("ResurrectionCost_R");
		}
		else if (Level.instance.type == Level.eType.EventMission)
		{
			price = (int)ConsoleValue.Find("ResurrectionCost_R");
		}
		else
		{
			price = (int)ConsoleValue.Find("ResurrectionCost");
		}

		// Cost grows linearly with revives used. With a price of 10 and one revive already used,
		// the next costs 10 × 2 = 20.
		m_iCost = price * (m_iResurrectionCnt + 1);
		Label_Amount.text = m_iCost.ToString();

		// Once the limit is reached the panel never fades in. Cancel runs immediately and takes
		// the branch that sets isDone and hides the panel directly.
		if( m_iResurrectionCntMax <= m_iResurrectionCnt)
		{
			this.OnClick_Button_Cancel();
			return;
		}

		PopupTweenAlpha(true);
	}

	private void OnClick_Button_Cancel()
	{
		if (!UITouchBlocker.TryLock(string.Empty)) return;

		if (blockButtonCancel) return;
		blockButtonCancel = true;

		this.result = eResult.cancel;
		// Only the out-of-revives path finishes here. Otherwise isDone is set later by OnFinished,
		// after the fade-out.
		if (m_iResurrectionCntMax <= m_iResurrectionCnt)
		{
			isDone = true;

			Button_Resurrection.GetComponent<BoxCollider>().enabled = false;
			Button_Cancel.GetComponent<BoxCollider>().enabled = false;

			PanelRoot.Hide<UIPanel_Level_Resurrection>();
		}
		else
		{
			Button_Resurrection.GetComponent<BoxCollider>().enabled = false;
			Button_Cancel.GetComponent<BoxCollider>().enabled = false;

			PopupTweenAlpha(false);
		}
	}

	private void OnClick_Button_Resurrection()
	{
		if (!UITouchBlocker.TryLock(string.Empty)) return;

		if (blockButtonResurrection) return;
		blockButtonResurrection = true;		

		// With too few gems, it offers the gem shop and clears the block so the button can be
		// pressed again.
		if (Player_Info.instance.Gem < m_iCost)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			blockButtonResurrection = false;
			return;
		}

		StartCoroutine(Coroutine_Resurrection());
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Fades in or out over 0.5 seconds. Only the fade-out attaches OnFinished.
	/// </summary>
	void PopupTweenAlpha(bool i_bActive)
	{
		TweenAlpha alpha = this.gameObject.GetComponent<TweenAlpha>();
		if( true == i_bActive )
		{
			alpha.method = UITweener.Method.EaseInOut;
			alpha.alpha = 0.0f;
			TweenAlpha.Begin(this.gameObject, 0.5f, 1.0f);
		}
		else
		{
			alpha.method = UITweener.Method.EaseInOut;
			alpha.alpha = 1f;
			TweenAlpha.Begin(this.gameObject, 0.5f, 0.0f);
			alpha.onFinished = this.OnFinished;
		}
	}

	void OnFinished(UITweener tween)
	{
		isDone = true;

		PanelRoot.Hide<UIPanel_Level_Resurrection>();
	}

	IEnumerator Coroutine_Resurrection()
	{
		Button_Resurrection.GetComponent<BoxCollider>().enabled = false;
		Button_Cancel.GetComponent<BoxCollider>().enabled = false;

		// The game number and type code are chosen by level type. Later checks override earlier
		// ones, and only InfiniteWave swaps in the wave game number.
		var game_no = StartLevel_Info.gameNo;
		string game_type = "M";
		if (Level.instance.type == Level.eType.InfiniteWave)
		{
			game_no = WaveManager.instance.Wave_game_no;
			game_type = "W";
		}

		if (Level.instance.type == Level.eType.DailyMission)
		{
			game_type = "P";
		}

		if (Level.instance.type == Level.eType.Tower)
		{
			game_type = "T";
		}

		if (Level.instance.type == Level.eType.GuildTower)
		{
			game_type = "C";
		}

		if (Level.instance.type == Level.eType.EventMission)
		{
			game_type = "M"; // event_main 로 혼용 사용
		}



		WebServiceFacade<Game> ws = new WebServiceFacade<Game>();

		ws.Service.EShdValue = CryptoFacade._header;

		CryptoFacade.serviceMethod<o_game_round_revival_bygem, i_game_round_revival_bygem> method = ws.Service.P_GAME_ROUND_REVIVAL_BYGEM_v25;
		CryptoFacade.encryptServiceMethod encryptBeginCall = ws.Service.BeginSP_CALL_RAW_GAME;
		CryptoFacade.encryptServiceMethodEnd encryptEndCall = ws.Service.EndSP_CALL_RAW_GAME;

		i_game_round_revival_bygem input = new i_game_round_revival_bygem();

		input.i_game_no = game_no;
		input.i_user_no = Player_Info.instance.User_no;
		input.i_game_type = game_type;

		// Yields until the encrypted server call completes, then reads its output.
		CoroutineExention.Coroutine<o_game_round_revival_bygem> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_revival_bygem, i_game_round_revival_bygem, Game>(ws, method, encryptBeginCall, encryptEndCall, input);
		yield return arEncrypt.coroutine;

		var output = arEncrypt.Value;
		// A nonzero result restores both buttons and passes the output to the shared error
		// handler. Gems and revive counts stay unchanged, and the panel stays open.
		if (output.o_result != 0)
		{
			blockButtonResurrection = false;
			Button_Resurrection.GetComponent<BoxCollider>().enabled = true;
			Button_Cancel.GetComponent<BoxCollider>().enabled = true;

			yield return RootScript.HandleLogicErrorWebService<o_game_round_revival_bygem>(output);
			yield break;
		}

		// Increments both the level-wide counter and this panel's own count, which drives the next
		// cost.
		StartLevel_Info.resurrectionCount++;

		blockButtonResurrection = false;
		// Gems come from the server's returned balance, not from a local subtraction.
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		m_iResurrectionCnt++;

		AvatarManager.instance.avatarPlayer.Resurrection();
		if (Level.instance.type == Level.eType.GuildTower)
		{
			if (null != AvatarManager.instance.avatarGuildMember_1)
				AvatarManager.instance.avatarGuildMember_1.Resurrection();
			if (null != AvatarManager.instance.avatarGuildMember_2)
				AvatarManager.instance.avatarGuildMember_2.Resurrection();
		}
		result = eResult.resurrection;
		PopupTweenAlpha(false);
	}
}
