/*
 * Plays the lose or draw sequence after a level ends, then lets the player exit, restart, visit
 * the opponent or pay gems to keep an arena win streak. Coroutine_LevelFail overrides the base
 * fail panel's sequence. It fades in the enemy's message, the background and the lose or draw
 * sprite. It then branches on the level type and the arena mode flags in StartLevel_Info to show
 * the keep-win offer, a result panel and a button panel in turn. The ArenaNet properties write
 * their labels as soon as they are set, while the arena rank values are read only when the result
 * panel appears. Each button handler writes the next choice into StartLevel_Info and finishes
 * through Coroutine_LevelFail_Exit, which sets isDone.
 */
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelLosePanel", "Anchor_Center")]
public class UIPanel_Level_Lose : UIPanel_Level_Fail
{
	public UISprite	levelDrawSprite;
	public UILabel	loseMessageLabel;
	public UILabel	enemyNickLabel;
	public UISprite	messageBackground;

	// KeepWin
	public UIPanel Panel_KeepWin;
	public UIPanel Panel_Buttons;
	/// <summary>
	/// Button panel shown in ArenaNet mode in place of Panel_Buttons.
	/// </summary>
	public UIPanel Panel_2Buttons;
	public GameObject Title;
	public UILabel keepWinLabel;

	// 20150722 명예 UI
	public UIPanel Panel_result;
	public UILabel label_honorPt_Value;
	public UILabel label_winCount_Value;
	public UILabel label_RankPt_Value;
	public UIPanel Panel_MonsterResult;
	public UILabel label_MonsterRankPt_Value;
	public UILabel label_MonsterhonorPt_Value;
	
	// 20160325 추가. 명예 UI
	public UIPanel Panel_ArenaNetResult;
	public UISprite sprite_ArenaNet_Back;
	public UISprite sprite_ArenaNet_LineGold1;
	public UISprite sprite_ArenaNet_LineGold2;
	public UILabel label_ArenaNet_honorPt_Value;
	public UILabel label_ArenaNet_guildPt_Value;
	public UILabel label_ArenaNet_loyalty_Value;
	public UILabel label_ArenaNet_MyTotalDamage;
	public UILabel label_ArenaNet_EnemyTotalDamage;
	public UILabel label_ArenaNet_MyTotalDamage_Value;
	public UILabel label_ArenaNet_EnemyTotalDamage_Value;

	public UIPanel Panel_ArenaNetLeagueResult;
	public UISprite sprite_ArenaNetLeague_Back;
	public UISprite sprite_ArenaNetLeague_LineGold1;
	public UISprite sprite_ArenaNetLeague_LineGold2;
	public UILabel label_ArenaNetLeague_rankPt_Value;
	public UILabel label_ArenaNetLeague_honorPt_Value;
	public UILabel label_ArenaNetLeague_guildPt_Value;
	public UILabel label_ArenaNetLeague_loyalty_Value;
	public UILabel label_ArenaNetLeague_MyTotalDamage;
	public UILabel label_ArenaNetLeague_EnemyTotalDamage;
	public UILabel label_ArenaNetLeague_MyTotalDamage_Value;
	public UILabel label_ArenaNetLeague_EnemyTotalDamage_Value;

	public GameObject Button_Exit;
	public GameObject Button_Restart;
	public GameObject Button_Visit;
	public GameObject Button_KeepWin;
	public GameObject Button_KeepWinExit;

	public UILabel Label_gemValue;
	public UILabel Label_keepWingemValue;

	// Member
	private	int			winCount = 0;
	/// <summary>
	/// Current arena win streak. In arena mode a value above zero brings up the keep-win offer, and
	/// both the offer and the purchase look up the gem price from this count.
	/// </summary>
	public	int WinCount
	{
		get
		{
			return winCount;
		}
		set
		{
			winCount = value;
		}
	}


	private	int			takeRankPt = 0;
	/// <summary>
	/// Shown in red brackets after RankPt on the result panel; for example, rankPt 1200 and
	/// takeRankPt 30 give "1200 [ff0000]( 30 )[-]".
	/// </summary>
	public	int TakeRankPt
	{
		get
		{
			return takeRankPt;
		}
		set
		{
			takeRankPt = value;
		}
	}


	private	int			rankPt = 0;
	public	int RankPt
	{
		get
		{
			return rankPt;
		}
		set
		{
			rankPt = value;
		}
	}


	private	int			arenaNet_honorPt_Value = 0;
	/// <summary>
	/// Each ArenaNet setter stores its value and writes its label at once, so a label shows the
	/// last value set even before the result panel fades in.
	/// </summary>
	public	int ArenaNet_honorPt_Value
	{
		get
		{
			return arenaNet_honorPt_Value;
		}
		set
		{
			arenaNet_honorPt_Value = value;
			label_ArenaNet_honorPt_Value.text = arenaNet_honorPt_Value.ToString();
		}
	}

	private	int			arenaNet_guildPt_Value = 0;
	public	int ArenaNet_guildPt_Value
	{
		get
		{
			return arenaNet_guildPt_Value;
		}
		set
		{
			arenaNet_guildPt_Value = value;
			label_ArenaNet_guildPt_Value.text = arenaNet_guildPt_Value.ToString();
		}
	}

	private	int			arenaNet_loyalty_Value = 0;
	public	int ArenaNet_loyalty_Value
	{
		get
		{
			return arenaNet_loyalty_Value;
		}
		set
		{
			arenaNet_loyalty_Value = value;
			label_ArenaNet_loyalty_Value.text = arenaNet_loyalty_Value.ToString();
		}
	}

	private	long		arenaNet_MyTotal_Damage_Value = 0;
	/// <summary>
	/// Setting a damage total shows it with a leading minus, so 1500 becomes "-1500". It also
	/// switches the result panel to its taller layout: the panel moves to y 95, the background
	/// stretches to 278, the gold line sprites swap and the damage row appears. Both damage setters
	/// apply the same layout, so setting both gives the same result as setting one.
	/// </summary>
	public	long ArenaNet_MyTotal_Damage_Value
	{
		get
		{
			return arenaNet_MyTotal_Damage_Value;
		}
		set
		{
			arenaNet_MyTotal_Damage_Value = value;
			label_ArenaNet_MyTotalDamage_Value.text = string.Format("-{0}", value);
			
			Panel_ArenaNetResult.cachedTransform.SetLocalY(95);
			
			sprite_ArenaNet_Back.cachedTransform.SetScaleY(278);
			sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);
			
			label_ArenaNet_MyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNet_MyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}

	private	long		arenaNet_EnemyTotal_Damage_Value = 0;
	public	long ArenaNet_EnemyTotal_Damage_Value
	{
		get
		{
			return arenaNet_EnemyTotal_Damage_Value;
		}
		set
		{
			arenaNet_EnemyTotal_Damage_Value = value;
			label_ArenaNet_EnemyTotalDamage_Value.text = string.Format("-{0}", value);
			
			Panel_ArenaNetResult.cachedTransform.SetLocalY(95);
			
			sprite_ArenaNet_Back.cachedTransform.SetScaleY(278);
			sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);
			
			label_ArenaNet_EnemyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNet_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}

	private	int			arenaNetLeague_honorPt_Value = 0;
	public	int ArenaNetLeague_honorPt_Value
	{
		get
		{
			return arenaNetLeague_honorPt_Value;
		}
		set
		{
			arenaNetLeague_honorPt_Value = value;
			label_ArenaNetLeague_honorPt_Value.text = arenaNetLeague_honorPt_Value.ToString();
		}
	}

	private	int			arenaNetLeague_guildPt_Value = 0;
	public	int ArenaNetLeague_guildPt_Value
	{
		get
		{
			return arenaNetLeague_guildPt_Value;
		}
		set
		{
			arenaNetLeague_guildPt_Value = value;
			label_ArenaNetLeague_guildPt_Value.text = arenaNetLeague_guildPt_Value.ToString();
		}
	}

	private	int			arenaNetLeague_loyalty_Value = 0;
	public	int ArenaNetLeague_loyalty_Value
	{
		get
		{
			return arenaNetLeague_loyalty_Value;
		}
		set
		{
			arenaNetLeague_loyalty_Value = value;
			label_ArenaNetLeague_loyalty_Value.text = arenaNetLeague_loyalty_Value.ToString();
		}
	}

	private	long		arenaNetLeague_MyTotal_Damage_Value = 0;
	public	long ArenaNetLeague_MyTotal_Damage_Value
	{
		get
		{
			return arenaNetLeague_MyTotal_Damage_Value;
		}
		set
		{
			arenaNetLeague_MyTotal_Damage_Value = value;
			label_ArenaNetLeague_MyTotalDamage_Value.text = string.Format("-{0}", value);
			
			Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95);
			
			// The league layout stretches its background to 329, against 278 for the plain
			// ArenaNet panel; the league panel also carries a rank point label.
			sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(329);
			sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);
			
			label_ArenaNetLeague_MyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNetLeague_MyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}

	private	long		arenaNetLeague_EnemyTotal_Damage_Value = 0;
	public	long ArenaNetLeague_EnemyTotal_Damage_Value
	{
		get
		{
			return arenaNetLeague_EnemyTotal_Damage_Value;
		}
		set
		{
			arenaNetLeague_EnemyTotal_Damage_Value = value;
			label_ArenaNetLeague_EnemyTotalDamage_Value.text = string.Format("-{0}", value);
			
			Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95);
			
			sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(329);
			sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);
			
			label_ArenaNetLeague_EnemyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNetLeague_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}

	private bool isDraw = false;
	/// <summary>
	/// When true, the draw sprite replaces the lose sprite and the enemy's message is skipped.
	/// </summary>
	public bool IsDraw
	{
		get
		{
			return isDraw;
		}
		set
		{
			isDraw = value;
		}
	}

	private bool notUseWinMessage = false;
	/// <summary>
	/// When true, the enemy's win message is skipped even on a loss.
	/// </summary>
	public bool NotUseWinMessage
	{
		get
		{
			return notUseWinMessage;
		}
		set
		{
			notUseWinMessage = value;
		}
	}

	/// <summary>
	/// Guards OnClick_Button_KeepWin against repeated presses. It is cleared after the keep-win
	/// request returns, or at once when gems fall short.
	/// </summary>
	private bool block = false;


	private void Awake()
	{
		PanelRoot.Register(this);
	}

	private void Update()
	{
		// Refreshes the gem total every frame so gems spent or bought while the panel is open show
		// up. The value is formatted with group separators, so 12345 becomes "12,345".
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
	}

	/// <summary>
	/// Every element starts hidden (alpha 0, panels inactive) so each later step can fade it in. In
	/// a friend match, visit and restart are hidden and exit is centred at x 0.
	/// </summary>
	protected override IEnumerator Coroutine_LevelFail()
	{
		// 20160507 친선전 버튼 구성변경.
		if (Level.instance.type == Level.eType.FriendMatch) {
			Button_Visit.SetActive (false);
			Button_Restart.SetActive (false);
			Button_Exit.transform.localPosition = new Vector3 (0, Button_Exit.transform.localPosition.y, Button_Exit.transform.localPosition.z);
		}

		Title.transform.localPosition = new Vector3 (Title.transform.localPosition.x, 120, Title.transform.localPosition.z);
		Panel_Buttons.gameObject.SetActive(false);
		Panel_Buttons.alpha = 0;
		Panel_KeepWin.gameObject.SetActive (false);
		Panel_KeepWin.alpha = 0;
		graySprite.alpha = 0.3f;

		loseMessageLabel.alpha = enemyNickLabel.alpha = 0f;
		backgroundSprite.alpha = levelDrawSprite.alpha = levelFailSprite.alpha = 0f;
		backgroundSprite_L.alpha = 0f;
		backgroundSprite_R.alpha = 0f;
		loseMessageLabel.text = StartLevel_Info.enemyWinMessage;
		enemyNickLabel.text = "- " + StartLevel_Info.enemyNickName;
		messageBackground.alpha = 0f;

		// The enemy message shows only on a real loss with the message enabled. It waits 0.5 s,
		// fades in, holds for 1 s, then fades out.
		if (notUseWinMessage == false && false == isDraw)
		{
			yield return new WaitForSeconds(0.5f);
			// These message fades step once per rendered frame. The background, sprite and panel
			// fades below step once per physics tick through FixedLoops.
			foreach (float factor in Loops.SinFactor(2.0f, 1.0f))
			{
				loseMessageLabel.alpha = factor;
				enemyNickLabel.alpha = factor;
				messageBackground.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(1.0f);
			foreach (float factor in Loops.SinFactor(0.5f, 1.0f))
			{
				loseMessageLabel.alpha = 1.0f - factor;
				enemyNickLabel.alpha = 1.0f - factor;
				messageBackground.alpha = 1.0f - factor;
				yield return new WaitForEndOfFrame();
			}
		}

		foreach (float factor in FixedLoops.SinFactor(backgroundFadeInTime, 1.0f))
		{
			backgroundSprite.alpha = factor;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		// The fail sound plays only after the background has fully faded in, for both a loss and a
		// draw.
		levelFailSound.Play();

		if (isDraw)
		{
			foreach (float factor in FixedLoops.SinFactor(levelFailFadeInTime, 1f))
			{
				levelDrawSprite.alpha = factor;
				yield return new WaitForFixedUpdate();
			}
		}
		else
		{
			foreach (float factor in FixedLoops.SinFactor(levelFailFadeInTime, 1f))
			{
				levelFailSprite.alpha = factor;
				yield return new WaitForFixedUpdate();
			}
		}

		yield return new WaitForSeconds(0.5f);

		// A friend match skips the title move and the result panel. After one more second, only
		// the button panel appears.
		if (Level.instance.type == Level.eType.FriendMatch) {
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine(Coroutine_Show_Panel_Buttons());

		} else
		{
			if (StartLevel_Info.arenaMode)
			{
				// 20160103 KeepWin
				if (0 < winCount) {
					Title.GetComponent<TweenPosition>().Reset();
					Title.GetComponent<TweenPosition>().Play(true);
					yield return new WaitForSeconds(0.6f);

					// The offer text is formatted with the streak count. Its price comes from the
					// same count that OnClick_Button_KeepWin checks against the player's gems.
					string szTemp = string.Format(LocaleString.Find("Level.Window.LevelLose.KeepWinMessage"), winCount);
					keepWinLabel.text = szTemp;
					int price = ArenaManager.instance.GetArenaKeepWinPrice (winCount);
					Label_keepWingemValue.text = price.ToString ();
					Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);

					yield return StartCoroutine(Coroutine_Show_Panel_KeepWin());
				} else {
					Title.GetComponent<TweenPosition>().Reset();
					Title.GetComponent<TweenPosition>().Play(true);
					yield return new WaitForSeconds(0.6f);

					// 20160507 친선전 버튼 구성변경.
					if (Level.instance.type == Level.eType.FriendMatch) {
						yield return StartCoroutine(Coroutine_Show_Panel_Buttons());

					} else {
						yield return StartCoroutine(Coroutine_Show_Panel_Result());
						yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
					}

				}
			} else if (StartLevel_Info.monsterArenaMode)
			{
				Title.GetComponent<TweenPosition>().Reset();
				Title.GetComponent<TweenPosition>().Play(true);
				yield return new WaitForSeconds(0.6f);

				// 20160507 친선전 버튼 구성변경.
				if (Level.instance.type == Level.eType.FriendMatch) {
					yield return StartCoroutine(Coroutine_Show_Panel_Buttons());

				} else {
					yield return StartCoroutine(Coroutine_Show_Panel_Result());
					yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
				}
			}
			// 20160325 ArenaNet
			else if(StartLevel_Info.arenaNetMode) {
				Title.GetComponent<TweenPosition>().Reset();
				Title.GetComponent<TweenPosition>().Play(true);
				yield return new WaitForSeconds(0.6f);
				
				yield return StartCoroutine(Coroutine_Show_Panel_Result());
				yield return StartCoroutine(Coroutine_Show_Panel_2Buttons());
			}
		}
	}

	/// <summary>
	/// Activates the panel before fading it in; the hide counterpart deactivates the panel only
	/// after it has faded out.
	/// </summary>
	private IEnumerator Coroutine_Show_Panel_KeepWin()
	{
		Panel_KeepWin.gameObject.SetActive(true);
		foreach (float factor in FixedLoops.SinFactor(0.3f))
		{
			Panel_KeepWin.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
	}

	private IEnumerator Coroutine_Hide_Panel_KeepWin()
	{
		foreach (float factor in FixedLoops.SinFactor(0.3f))
		{
			Panel_KeepWin.alpha = (1.0f - factor);
			yield return new WaitForFixedUpdate();
		}
		Panel_KeepWin.gameObject.SetActive(false);
	}

	private	IEnumerator Coroutine_Show_Panel_Result()
	{
		// Only the panel for the first mode flag that is set gets filled and faded in; with no
		// flag set, nothing appears.
		if (StartLevel_Info.arenaMode)
		{
			// Honor points on a loss are always shown as 0.
			label_honorPt_Value.text = "0";
			// winCount 가 아닌 서버 호출을 받아온 와 동일하게.
			label_winCount_Value.text = Player_Info.instance.Arena_win_cnt_acc.ToString();

			label_RankPt_Value.text = rankPt.ToString() + " [ff0000]( " + takeRankPt.ToString() + " )[-]";
			
			Panel_result.gameObject.SetActive(true);
			foreach (float factor in FixedLoops.SinFactor(0.3f))
			{
				Panel_result.alpha = factor;
				yield return new WaitForFixedUpdate();
			}
		} else if (StartLevel_Info.monsterArenaMode) {
			label_MonsterhonorPt_Value.text = "0";
			label_MonsterRankPt_Value.text = rankPt.ToString() + " [ff0000]( " + takeRankPt.ToString() + " )[-]";
			
			Panel_MonsterResult.gameObject.SetActive(true);
			foreach (float factor in FixedLoops.SinFactor(0.3f))
			{
				Panel_MonsterResult.alpha = factor;
				yield return new WaitForFixedUpdate();
			}
		}
		// 20160325 명예 UI.
		else if(StartLevel_Info.arenaNetMode) {
			// The plain ArenaNet labels were already filled by the property setters. Only league
			// mode writes its rank line here, from the player's league rank points and
			// StartLevel_Info.getRankPoint.
			if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet) {
				Panel_ArenaNetResult.gameObject.SetActive(true);
				foreach (float factor in FixedLoops.SinFactor(0.3f))
				{
					Panel_ArenaNetResult.alpha = factor;
					yield return new WaitForFixedUpdate();
				}
			}
			else {
				label_ArenaNetLeague_rankPt_Value.text = Player_Info.instance.Pvp_League_Rank_Point+ " [ff0000]( " + StartLevel_Info.getRankPoint + " )[-]";
				Panel_ArenaNetLeagueResult.gameObject.SetActive(true);
				foreach (float factor in FixedLoops.SinFactor(0.3f))
				{
					Panel_ArenaNetLeagueResult.alpha = factor;
					yield return new WaitForFixedUpdate();
				}
			}
		}
	}

	/// <summary>
	/// Fades out the arena, monster arena or plain ArenaNet result panel, chosen by the first mode
	/// flag set, and then deactivates it.
	/// </summary>
	private	IEnumerator Coroutine_Hide_Panel_Result()
	{
		if (StartLevel_Info.arenaMode) {
			foreach (float factor in FixedLoops.SinFactor(0.3f))
			{
				Panel_result.alpha = (1.0f - factor);
				yield return new WaitForFixedUpdate();
			}
			
			Panel_result.gameObject.SetActive(false);

		} else if (StartLevel_Info.monsterArenaMode) {
			foreach (float factor in FixedLoops.SinFactor(0.3f))
			{
				Panel_MonsterResult.alpha = (1.0f - factor);
				yield return new WaitForFixedUpdate();
			}
			
			Panel_MonsterResult.gameObject.SetActive(false);
		}
		// 20160325 명예 UI.
		else if(StartLevel_Info.arenaNetMode) {
			foreach (float factor in FixedLoops.SinFactor(0.3f))
			{
				Panel_ArenaNetResult.alpha = (1.0f - factor);
				yield return new WaitForFixedUpdate();
			}
			
			Panel_ArenaNetResult.gameObject.SetActive(false);
		}
	}

	private	IEnumerator Coroutine_Show_Panel_Buttons()
	{
		Panel_Buttons.gameObject.SetActive(true);
		foreach (float factor in FixedLoops.SinFactor(0.3f))
		{
			Panel_Buttons.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
	}

	private	IEnumerator Coroutine_Show_Panel_2Buttons()
	{
		Panel_2Buttons.gameObject.SetActive(true);
		foreach (float factor in FixedLoops.SinFactor(0.3f))
		{
			Panel_2Buttons.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Sends the keep-win charge for the current price and streak and waits for it. It then
	/// disables both keep-win buttons before the offer fades, so they can't fire again, and goes on
	/// to the result and button panels.
	/// </summary>
	private IEnumerator Coroutine_LevelFail_KeepWin()
	{
		// 계속 승리하기 비용.
		int keepwin_gemstone = ArenaManager.instance.GetArenaKeepWinPrice (winCount);
		yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_KEEPWIN_U(keepwin_gemstone, (short)winCount));
		
		// Released only after the request has finished, so a press made during the request is
		// still rejected.
		block = false;
		
		Button_KeepWin.GetComponent<BoxCollider>().enabled = false;
		Button_KeepWinExit.GetComponent<BoxCollider>().enabled = false;
		
		yield return StartCoroutine(Coroutine_Hide_Panel_KeepWin());
		yield return StartCoroutine(Coroutine_Show_Panel_Result());
		yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
	}

	/// <summary>
	/// Every button path ends here by setting isDone.
	/// </summary>
	private IEnumerator Coroutine_LevelFail_Exit()
	{
		isDone = true;
		yield break;
	}

	/// <summary>
	/// Checks gems before starting the purchase. With too few gems, a yes/no prompt offers the gem
	/// shop and the guard is released so the player can try again.
	/// </summary>
	void OnClick_Button_KeepWin()
	{
		if (block) {
			return;
		}

		block = true;

		// Gem 검사
		int gemstone = ArenaManager.instance.GetArenaKeepWinPrice (winCount);
		if (Player_Info.instance.Gem < gemstone) {
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			block = false;
			return;
		}

		StartCoroutine(Coroutine_LevelFail_KeepWin());
	}

	/// <summary>
	/// Stores the opponent's user number for the active mode in StartLevel_Info.visitUesr_no, then
	/// exits. With no mode flag set, it exits without a target.
	/// </summary>
	void OnClick_Button_Visit()
	{
		if (StartLevel_Info.arenaMode)
		{
			// 20160103 [버그] 규칙상 원래대로 복구.
			StartLevel_Info.visitUesr_no = ArenaManager.instance.EnemyUserInfo.o_target_user_no;
		}
		else if (StartLevel_Info.monsterArenaMode)
		{
			// 20160103 [버그] 규칙상 원래대로 복구.
			StartLevel_Info.visitUesr_no = ArenaManager.instance.MonsterEnemyUserInfo.o_target_user_no;
		}
		else if (StartLevel_Info.arenaNetMode)
		{
			// 20160103 [버그] 규칙상 원래대로 복구.
			StartLevel_Info.visitUesr_no = ArenaNetManager.instance.EnemyUserID;
		}


		StartCoroutine(Coroutine_LevelFail_Exit());
	}

	void OnClick_Button_Restart()
	{
		// 20160104 기존 두번 호출 체크 구조 없어서, 한번 호출될때, 두번 호출됨.
		// 20160325 두번 호출 처리 방식 다른것으로 변경.
		if (!UITouchBlocker.TryLock()) {
			return;
		}

		if (StartLevel_Info.arenaMode)
		{
			// 비용 체크.
			if( Player_Info.instance.GetPlayCoin (PlayCoin.PlayCoinType.Arena).isEmpty ) {
				string tempStr = string.Format (LocaleString.Find ("Shop.ModeStaminaShortageUseGem"), 5);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem> ().ShowMessage (tempStr, 5, OnUseGem_InstedStamina_Arena, null, string.Empty, string.Empty);
				return;
			}

			// Clears the mode flag, drops any visit target and sets the restart flag before
			// exiting. ArenaNet has no restart flag; only its mode flag is cleared.
			StartLevel_Info.arenaMode = false;
			StartLevel_Info.visitUesr_no = 0;
			StartLevel_Info.arenaRestart = true;

			StartCoroutine(Coroutine_LevelFail_Exit());
		}
		else if (StartLevel_Info.monsterArenaMode)
		{
			// 비용 체크.
			if( Player_Info.instance.GetPlayCoin (PlayCoin.PlayCoinType.Monster).isEmpty ) {
				string tempStr = string.Format (LocaleString.Find ("Shop.ModeStaminaShortageUseGem"), 5);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem> ().ShowMessage (tempStr, 5, OnUseGem_InstedStamina_MonsterArena, null, string.Empty, string.Empty);
				return;
			}
			StartLevel_Info.monsterArenaMode = false;
			StartLevel_Info.visitUesr_no = 0;
			StartLevel_Info.monsterArenaRestart = true;
			
			StartCoroutine(Coroutine_LevelFail_Exit());
		}
		else if (StartLevel_Info.arenaNetMode)
		{
			StartLevel_Info.arenaNetMode = false;
			StartLevel_Info.visitUesr_no = 0;

			StartCoroutine(Coroutine_LevelFail_Exit());
		}
	}

	/// <summary>
	/// Gem-paid arena restart. It checks for 5 gems again here, falls back to the gem shop prompt
	/// when short, and otherwise sets arenaRestart_ByGem along with the normal restart flags.
	/// </summary>
	void OnUseGem_InstedStamina_Arena ()
	{
		// 비용 체크.
		if (Player_Info.instance.Gem < 5) {
			PanelRoot.Show<UIPanel_Message_YesNo> ().ShowMessage (LocaleString.Find ("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find ("Common.Yes"), LocaleString.Find ("Common.No"));
			return;
		}

		StartLevel_Info.visitUesr_no = 0;
		StartLevel_Info.arenaMode = false;
		StartLevel_Info.arenaRestart = true;
		StartLevel_Info.arenaRestart_ByGem = true;

		StartCoroutine(Coroutine_LevelFail_Exit());
	}

	/// <summary>
	/// Same as the arena version, but for monster arena flags.
	/// </summary>
	void OnUseGem_InstedStamina_MonsterArena ()
	{
		// 비용 체크.
		if (Player_Info.instance.Gem < 5) {
			PanelRoot.Show<UIPanel_Message_YesNo> ().ShowMessage (LocaleString.Find ("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find ("Common.Yes"), LocaleString.Find ("Common.No"));
			return;
		}
		
		StartLevel_Info.visitUesr_no = 0;
		StartLevel_Info.monsterArenaMode = false;
		StartLevel_Info.monsterArenaRestart = true;
		StartLevel_Info.monsterArenaRestart_ByGem = true;
		
		StartCoroutine(Coroutine_LevelFail_Exit());
	}
	
	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	/// <summary>
	/// Leaves without a restart or a visit by clearing both restart flags and the visit target.
	/// </summary>
	void OnClick_Button_Exit()
	{
		// 20160104 기존 두번 호출 체크 구조 없어서, 한번 호출될때, 두번 호출됨.
		// 20160325 두번 호출 처리 방식 다른것으로 변경.
		if (!UITouchBlocker.TryLock()) {
			return;
		}

		StartLevel_Info.arenaRestart = false;
		StartLevel_Info.monsterArenaRestart = false;
		StartLevel_Info.visitUesr_no = 0;
		StartCoroutine(Coroutine_LevelFail_Exit());
	}

	void OnClick_Button_KeepWinExit()
	{
		// 20160325 두번 호출 처리 방식 다른것으로 변경.
		if (!UITouchBlocker.TryLock()) {
			return;
		}

		StartLevel_Info.arenaRestart = false;
		StartLevel_Info.monsterArenaRestart = false;
		StartLevel_Info.visitUesr_no = 0;
		StartCoroutine(Coroutine_KeepWin_Exit());
	}

	/// <summary>
	/// Declining the offer still sends the keep-win round update, with a price of 0, whenever a
	/// streak exists. The buttons are then disabled and the same result and button panels follow as
	/// on the paid path.
	/// </summary>
	private IEnumerator Coroutine_KeepWin_Exit()
	{
		if (0 < winCount) {
			yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_KEEPWIN_U(0, (short)winCount));
		}
		
		Button_KeepWin.GetComponent<BoxCollider>().enabled = false;
		Button_KeepWinExit.GetComponent<BoxCollider>().enabled = false;
		
		yield return StartCoroutine(Coroutine_Hide_Panel_KeepWin());
		yield return StartCoroutine(Coroutine_Show_Panel_Result());
		yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
	}
}
