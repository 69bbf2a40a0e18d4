/*
 * Runs the end-of-level reward screen. Three cards slide in, gather at the centre and spread out
 * again. The tapped card then shows the won item from Reward_Info.RewardItemList, and the other
 * shown cards show candidates. After that first pick the player can pay gems for a re-roll: a
 * server request returns the new reward and updates gems, gold, heroes or runes, and the panel
 * replays a shorter deal with only two cards. The blockCardClick and blockButton flags are set and
 * cleared across the coroutines so that taps cannot overlap animations or requests. OK, or auto
 * mode after a pick, fades the panel out and runs the exit callback before hiding it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelRewardPanel", "Anchor_Center")]

public class UIPanel_Level_Reward : MonoBehaviour
{
	//	perform when exit reward level.
	public delegate void on_Callback();
	/// <summary>
	/// Invoked from OnExit just before the panel hides; if it is left null, exit only hides the
	/// panel.
	/// </summary>
	public UIPanel_Level_Reward.on_Callback _onExitcallBack = null;
	
	public UILabel					label_Title;
	public GameObject				buttons;
	public GameObject				celebrate;
	public GameObject				Button_OK;
	public UILabel					Label_gemValue;
	/// <summary>
	/// Set to true when a re-roll starts, and only Start resets it. It switches the deal from three
	/// cards to two and limits the buttons after a pick to OK.
	/// </summary>
	private bool					isReDice = false;
	/// <summary>
	/// While true, OnClick_Card ignores taps; the reveal and re-roll coroutines set it, and so does
	/// SetSelected.
	/// </summary>
	private bool					blockCardClick = false;
	/// <summary>
	/// While true, the re-roll and OK buttons ignore taps; after OK it stays set, because the panel
	/// is then fading out.
	/// </summary>
	private bool					blockButton = false;
	
	/// <summary>
	/// Must hold at least three cards, since slots 0 to 2 and m_RewardCardList[2] are used
	/// directly; card Index values 0, 1 and 2 map to the left, centre and right columns.
	/// </summary>
	public List<UIRewardCardItem>	m_RewardCardList = new List<UIRewardCardItem> ();
	
	// Unity3d Override Functions.
	void Awake ()
	{
		PanelRoot.Register<UIPanel_Level_Reward> (this);
	} // Awake ()
	void Start ()
	{
		isReDice = false;
		// Formats with digit grouping, so 12345 shows as 12,345 in cultures that group with
		// commas.
		Label_gemValue.text = string.Format ("{0:#,0}", Player_Info.instance.Gem);
		StartCoroutine (Coroutine_Start_RewardEvent ());
	} // Start ()
	
	void Update ()
	{
		// Refreshed every frame so gem changes from the re-roll request or the gem shop appear at
		// once.
		Label_gemValue.text = string.Format ("{0:#,0}", Player_Info.instance.Gem);
	} // Update ()
	
	void OnClick_ReDice ()
	{
		if (UITouchBlocker.TryLock (string.Empty) == false) {
			return;
		}
		
		if (blockButton) {
			return;
		}
		
		// Re-rolls are refused until the event history contains EndTutorial.
		if (GameKernel.Document.GetClass<EventManager> ().HasHistory ("EndTutorial") == false) {
			PanelRoot.Show<UIPanel_Message_Notice> ().ShowLocaleString ("Tutorial.System.CannotRedice");
			return;
		} // if
		
		// The client needs at least 5 gems; with 4 the player is offered the gem shop instead. The
		// server still checks the balance, which is the SP_NOENOUGH_CURRENCY case below.
		if (Player_Info.instance.Gem < 5) {
			PanelRoot.Show<UIPanel_Message_YesNo> ().ShowMessage (LocaleString.Find ("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find ("Common.Yes"), LocaleString.Find ("Common.No"));
			return;
		} // if
		
		// A re-roll may grant a hero, so one free hero slot is needed: with 20 heroes and 20
		// slots, nNewCount is 21 and the request is refused.
		int nNewCount = Player_Info.instance.HeroList.Count + 1;
		if (Player_Info.instance.HeroSlotCount < nNewCount) {
			PanelRoot.Show<UIPanel_Message_Confirm> ().ShowMessage (LocaleString.Find ("Shop.InvenShortage"), null);
			return;
		}
		
		// Set before the request starts so a second tap cannot send a second paid request; it is
		// cleared again when a card is opened or the request fails.
		blockButton = true;
		StartCoroutine (Coroutine_RequestRoundReward ());
	}
	
	void OnOpenGemShop ()
	{
		PanelRoot.Show<UIPanel_GemShop> ();
	}
	
	/// <summary>
	/// Lets card items block or unblock card taps through the same flag the reveal and re-roll
	/// coroutines use.
	/// </summary>
	public void SetSelected (bool selected)
	{
		blockCardClick = selected;
	}
	
	// Inspector Callback Functions.
	void OnClick_OK ()
	{
		if (UITouchBlocker.TryLock (string.Empty) == false) {
			return;
		}
		
		if (blockButton) {
			return;
		}
		
		// Stays set, since the fade-out ends by hiding the panel.
		blockButton = true;

		StartCoroutine (Coroutine_FadeOut ());
	} // OnClick_OK ()
	
	public IEnumerator Coroutine_Start_RewardEvent ()
	{
		// The cards get their reward info before the appear animation starts.
		yield return StartCoroutine (Coroutine_UpdateInfo ());
		yield return StartCoroutine (Coroutine_Card_Appear_Event ());
	} // Coroutine_Start_RewardEvent ()
	
	// 자동 모드 – 카드를 받으면 자동해제 메시지 출력
	public void OnAutoRelese ()
	{
		// Turning auto mode off also makes Coroutine_AutoCardSelect skip its pick if it is still
		// waiting. StopCoroutine with a string stops only coroutines started by name, as
		// Coroutine_Card_Appear_Event does.
		GameOption.enableAutoGame = false;
		PanelRoot.Hide< UIPanel_Message_AutoBattle >();
		PanelRoot.Show< UIPanel_Message_Notice_Top >().ShowLocaleString( "Common.AutoBattleEnd.Msg", null, false );
		StopCoroutine("Coroutine_AutoCardSelect");
	}
	
	// CardButton Callback functions.
	public void OnClick_Card (int i_index)
	{
		if (blockCardClick) {
			return;
		}
		
		// A manual pick in auto mode ends auto mode first, so neither the automatic pick nor the
		// automatic fade-out after it runs.
		if (GameOption.enableAutoGame) {
			OnAutoRelese();
		}
		
		StartCoroutine (Coroutine_Card_Open_Event (i_index));
	}
	
	// Coroutine functions.
	public IEnumerator Coroutine_UpdateInfo ()
	{
		// Copies the candidate values; with no candidates the cards keep the info they already
		// had.
		List<Candidate_RewardItem> candidateItemList = new List<Candidate_RewardItem> (Reward_Info.instance.CandidateRewardItemList.Values as ICollection<Candidate_RewardItem>);
		if (candidateItemList.Count == 0) {
			yield break;
		} // if
		
		List<int> randonIndexList = new List<int> ();
		// Three slots on the first deal, two after a re-roll, when card 2 is hidden.
		if (!isReDice) {
			randonIndexList.Add (0);
			randonIndexList.Add (1);
			randonIndexList.Add (2);
		} else {
			randonIndexList.Add (0);
			randonIndexList.Add (1);
		} // if else
		
		// The first shuffled slot gets the actual reward and the rest get candidates in order.
		// Example: a shuffle of [2,0,1] gives card 2 the reward, card 0 candidate 0 and card 1
		// candidate 1.
		Player_Info.ListRandomShuffle< int > (randonIndexList);
		
		int index = 0;
		int nCandidateIndex = 0;
		
		for (int i = 0; i < randonIndexList.Count; i++) {
			index = randonIndexList [i];
			
			if (m_RewardCardList [index].gameObject.activeSelf == false) {
				continue;
			} // if
				
			if (i == 0) {
				// Only the first entry of RewardItemList is used; the loop breaks after one
				// assignment.
				foreach (KeyValuePair< int, Candidate_RewardItem > rewarditem in Reward_Info.instance.RewardItemList) {
					m_RewardCardList [index].RewardItemInfo = rewarditem.Value;
					break;
				} // foreach
			} else {
				m_RewardCardList [index].RewardItemInfo = candidateItemList [nCandidateIndex];
				nCandidateIndex++;
			} // if else
		} // foreach
	}
	
	public IEnumerator Coroutine_Card_Open_Event (int i_index)
	{
		// Blocks more card taps until the other cards have been revealed.
		blockCardClick = true;
		//--------------------------------------------
		foreach (KeyValuePair< int, Candidate_RewardItem > rewarditem in Reward_Info.instance.RewardItemList) {
			m_RewardCardList [i_index].RewardItemInfo = rewarditem.Value;
			if (null != m_RewardCardList [i_index].fx_Select) {
				m_RewardCardList [i_index].fx_Select.SetActive (true);
			}
			break;
		} // foreach
		
		List<Candidate_RewardItem> candidateItemList = new List<Candidate_RewardItem> (Reward_Info.instance.CandidateRewardItemList.Values as ICollection<Candidate_RewardItem>);
		if (candidateItemList.Count == 0) {
			yield break;
		} // if
		
		List<int> randonIndexList = new List<int> ();
		if (!isReDice) {
			randonIndexList.Add (0);
			randonIndexList.Add (1);
			randonIndexList.Add (2);
		} else {
			randonIndexList.Add (0);
			randonIndexList.Add (1);
		} // if else

		Player_Info.ListRandomShuffle< int > (randonIndexList);
		
		// The tapped slot is removed so the remaining cards show candidates in shuffled order.
		// Example: tapping card 1 with a shuffle of [2,1,0] leaves [2,0], so card 2 gets candidate
		// 0 and card 0 candidate 1.
		if (randonIndexList.Contains (i_index)) {
			randonIndexList.Remove (i_index);
		} // if
		
		int index = 0;
		for (int i = 0; i < randonIndexList.Count; i++) {
			index = randonIndexList [i];
			
			if (m_RewardCardList [index].gameObject.activeSelf == false) {
				continue;
			} // if
			
			m_RewardCardList [index].RewardItemInfo = candidateItemList [i];
		} // foreach

		// The buttons are chosen here and again after the reveal delay. Daily missions get only
		// OK, auto mode gets neither, after a re-roll there is only OK, and otherwise the re-roll
		// buttons show.
		label_Title.gameObject.SetActive (false);
		if (Level.instance.type == Level.eType.DailyMission) {
			buttons.SetActive (false);
			Button_OK.SetActive (true);	
		} else if (GameOption.enableAutoGame) {
			buttons.SetActive (false);
			Button_OK.SetActive (false);
		} else if (isReDice) {
			buttons.SetActive (false);
			Button_OK.SetActive (true);
		} else {
			Button_OK.SetActive (false);
			buttons.SetActive (true);
		}
		
		// Clears the flag set by OnClick_ReDice so the buttons respond again once a card is
		// revealed.
		blockButton = false;
		
		celebrate.SetActive (true);
		m_RewardCardList [i_index].OpenCard (true);
		m_RewardCardList [i_index].OnSelect ();
		// The other cards are revealed 0.3 seconds after the tapped one.
		yield return new WaitForSeconds (0.3f);
		
		//	Move Action 
		foreach (UIRewardCardItem item in m_RewardCardList) {
			// Cards are matched to the tapped one by Index, not by list position.
			if (item.gameObject.activeSelf && i_index != item.Index) {
				item.OnDisable ();
				item.OpenCard (true);
			}
		} // foreach
		
		blockCardClick = false;

		if (Level.instance.type == Level.eType.DailyMission) {
			buttons.SetActive (false);
			Button_OK.SetActive (true);
		} else if (GameOption.enableAutoGame) {
			// In auto mode the panel waits one second after the reveal and then fades out by
			// itself; blockButton stops a late OK tap from starting a second fade.
			yield return new WaitForSeconds (1.0f);
			blockButton = true;
			StartCoroutine (Coroutine_FadeOut ());
		} else if (isReDice) {
			buttons.SetActive (false);
			Button_OK.SetActive (true);
		} else {
			Button_OK.SetActive (false);
			buttons.SetActive (true);
		}
	} // Coroutine_Card_Open_Event ()

	public IEnumerator Coroutine_Card_Appear_Event ()
	{
		foreach (UIRewardCardItem item in m_RewardCardList) {
			item.SetClick (false);
			item.GetComponent< TweenAlpha > ().duration = 0.5f;
			item.GetComponent< TweenAlpha > ().Play (true);
			
			Vector3 from = Vector3.zero;
			Vector3 to = Vector3.zero;
			// Each card rises 46 units, from y -60 to y -14, into its column at x -360, 0 or 360
			// while fading in over 0.5 seconds.
			if (item.Index == 0) {
				from = new Vector3 (-360, -60, -20);
				to = new Vector3 (-360, -14, -20);
			} else if (item.Index == 1) {
				from = new Vector3 (0, -60, -20);
				to = new Vector3 (0, -14, -20);
			} else if (item.Index == 2) {
				from = new Vector3 (360, -60, -20);
				to = new Vector3 (360, -14, -20);
			} // if else
			
			item.GetComponent< TweenPosition > ().position = from;
			TweenPosition.Begin (item.gameObject, 0.5f, to);
		} // foreach
		
		// The merge animation is started without waiting. The auto pick follows 2 seconds later,
		// after the 1.4 seconds the merge needs to make the cards clickable.
		yield return new WaitForSeconds (1.0f);
		StartCoroutine (Coroutine_Card_InsideOut_toCenter_Event ());

		if (GameOption.enableAutoGame) {
			// Started by name so OnAutoRelese can stop it with StopCoroutine and a string.
			StartCoroutine("Coroutine_AutoCardSelect");
		}
	} // Coroutine_Card_Appear_Event ()
	
	IEnumerator Coroutine_AutoCardSelect()
	{
		yield return new WaitForSeconds (2.0f);

		// With int arguments Random.Range excludes the maximum, so the result is 0, 1 or 2.
		int iRandom = Random.Range (0, 3);
		iRandom = Random.Range (0, 3);
		if (iRandom > 2) {
			iRandom = 2;
		}
		// Checked again because auto mode may have been turned off during the 2 second wait.
		if (GameOption.enableAutoGame){
			StartCoroutine (Coroutine_Card_Open_Event (iRandom));
		}
	}

	public IEnumerator Coroutine_Card_InsideOut_toCenter_Event ()
	{
		foreach (UIRewardCardItem item in m_RewardCardList) {
			// All cards are flipped with OpenCard(false) before they gather at the centre.
			item.OpenCard (false);
		} // foreach
		
		yield return new WaitForSeconds (0.5f);
		// Inside

		foreach (UIRewardCardItem item in m_RewardCardList) {
			Vector3 from = Vector3.zero;
			Vector3 to = new Vector3 (0, -14, -20);

			if (item.Index == 0) { // Left to Center.
				from = new Vector3 (-360, -14, -20);
			} else if (item.Index == 1) {
				from = new Vector3 (0, -14, -20);
			} else if (item.Index == 2) { // Right to Center.
				from = new Vector3 (360, -14, -20);
			} // if else	
			
			item.GetComponent< TweenPosition > ().position = from;
			TweenPosition.Begin (item.gameObject, 0.3f, to);
		} // foreach
		
		
		yield return new WaitForSeconds (0.5f);

		// Intro
		label_Title.gameObject.SetActive (true);
		// The title shows as the cards spread from the centre back to x -360, 0 and 360.
		foreach (UIRewardCardItem item in m_RewardCardList) {
			
			Vector3 from = new Vector3 (0, -14, -20);
			Vector3 to = Vector3.zero;
			if (item.Index == 0) { // Center to Left, End.
				to = new Vector3 (-360, -14, -20);
			} else if (item.Index == 1) {
				to = new Vector3 (0, -14, -20);
			} else if (item.Index == 2) { // Center to Right, End
				to = new Vector3 (360, -14, -20);
			} // if else				
			
			item.GetComponent< TweenPosition > ().position = from;
			TweenPosition.Begin (item.gameObject, 0.3f, to);
		} // foreach
		
		yield return new WaitForSeconds (0.4f);
		foreach (UIRewardCardItem item in m_RewardCardList) {
			item.SetClick (true);
		} // foreach
		
		// Cards become clickable only after the spread ends, 0.5 + 0.5 + 0.4 = 1.4 seconds after
		// this coroutine starts.
		blockCardClick = false;
	} // Coroutine_Card_InsideOut_toCenter_Event ()

	public IEnumerator Coroutine_RequestRoundReward ()
	{
		// Send WebService Round Reward
		WebServiceFacade< Game > webFacade = new WebServiceFacade< Game > ();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		// The request carries only the user and game numbers; the server's reply holds the new
		// reward index and the updated balances.
		CoroutineExention.Coroutine< o_game_round_reward_bygem > arEncrypt =
		CryptoFacade.EncryptCallServiceEx< o_game_round_reward_bygem, i_game_round_reward_bygem, Game > (
			webFacade,
			webFacade.Service.P_GAME_ROUND_REWARD_BYGEM,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_game_round_reward_bygem () {
			i_user_no = Player_Info.instance.User_no,
			i_game_no = StartLevel_Info.gameNo,
		} );
		
		yield return arEncrypt.coroutine;
		
		o_game_round_reward_bygem output = arEncrypt.Value;
		// On any error the panel stays in its current state; blockButton is cleared, so the re-roll
		// and OK buttons respond again.
		if (output.o_result != (int)eERROR_TYPE.ERROR_NONE) {
			switch (output.o_result) {
			// 유저 정보가 없습니다.
			case (int)eWEBERROR_LOGIC_TYPE.SP_NOUSERINFO:
				PanelRoot.Show<UIPanel_Message_Confirm> ().ShowLocaleString ("Error.client.nouserInfo");
				break;
				// 보유 젬이 부족합니다.
			case (int)eWEBERROR_LOGIC_TYPE.SP_NOENOUGH_CURRENCY:
				// 소유하신 젬이 부족합니다.
				PanelRoot.Show<UIPanel_Message_Confirm> ().ShowLocaleString ("Shop.GemShortage");
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService (output);
				break;
			}
			blockButton = false;
			yield break;
		}

		// On success the server's gem balance replaces the local value.
		Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
		// The old reward is dropped and the new one moves from the candidates into RewardItemList,
		// so it cannot also be dealt as a candidate.
		Reward_Info.instance.RewardItemList.Clear ();


		// If reward_index matches no candidate, nothing is granted on the client but the re-roll
		// animation still plays.
		Candidate_RewardItem rewardItem = Reward_Info.instance.Find_Candidate_RewardItem (output.reward_index);
		if (rewardItem != null) {
			Reward_Info.instance.InsertRewardItemList (rewardItem.index, rewardItem);
			Reward_Info.instance.RemoveCandidateRewardItemList (rewardItem.index);
			
			// Role Reward Data
			if (rewardItem.type == Candidate_RewardItem.eRewardType.Gold) {
				// Gold is set to the server total, not added to.
				Player_Info.instance.Gold = (uint)output.o_db.o_cur_money;
			} else if (rewardItem.type == Candidate_RewardItem.eRewardType.Hero) {
				Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord ("Table_Hero_Info", rewardItem.value) as Record_Hero_Info;
				if (heroInfo != null) {
					CreateHeroDesc desc = new CreateHeroDesc ();
					desc.Clear ();
					desc.char_no = output.o_db.o_char_no;
					desc.char_index = rewardItem.value;
					// A rewarded hero starts at level 1 with the character number the server
					// returned.
					desc.char_level = 1;
					
					HeroInfo newhero = Player_Info.instance.CreateHeroInfo (desc);
					// A null hero means the client could not add it; the error is shown, but the
					// illustration update below still runs.
					if (newhero == null) {
						// 가칭, 최대 보유량 초과
						PanelRoot.Show< UIPanel_Message_Confirm >().ShowLocaleString( "Error.client.HeroReward" );
					} else {
						newhero.new_hero = true;
						newhero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill (newhero.index);	// 껌 부프 추가
					}
					
					int[] arr_heroIndex = new int[1];
					arr_heroIndex [0] = desc.char_index;
					
					// Waits for the illustration update for the rewarded hero index before the
					// re-roll animation starts.
					yield return StartCoroutine (Player_Info.instance.Coroutine_UpdateIllust (arr_heroIndex));
				} // if
			} else if (rewardItem.type == Candidate_RewardItem.eRewardType.Rune) {
				// The rune index is passed together with the server's rune count from the reply.
				RuneInfo rune = Player_Info.instance.InsertRuneList (rewardItem.value, output.o_db.o_cur_rune_count);
				if (rune != null) {
					rune.newRune = true;
				} // if
			} // if else
		} // if
		
		// Started without waiting, as the last step of this coroutine.
		StartCoroutine (Coroutine_Card_ReDice_Event ());
	} // Coroutine_RequestRoundReward ()
	
	public IEnumerator Coroutine_Card_ReDice_Event ()
	{
		blockCardClick = true;
		// From here on, deals use two cards and the buttons after a pick show only OK.
		isReDice = true;
		
		label_Title.gameObject.SetActive (false);
		buttons.SetActive (false);
		celebrate.SetActive (false);
		
		foreach (UIRewardCardItem item in m_RewardCardList) {
			item.SetClick (false);
			
			// Inside
			Vector3 from = Vector3.zero;
			Vector3 to = new Vector3 (0, -14, -20);
			
			if (item.Index == 0) { // Left to Center.
				from = new Vector3 (-360, -14, -20);
			} else if (item.Index == 1) {
				from = new Vector3 (0, -14, -20);
			} else if (item.Index == 2) { // Right to Center.
				from = new Vector3 (360, -14, -20);
			} // if else	
			
			item.GetComponent< TweenPosition > ().position = from;
			TweenPosition.Begin (item.gameObject, 0.3f, to);
		} // foreach
		
		yield return new WaitForSeconds (0.3f);
		
		foreach (UIRewardCardItem item in m_RewardCardList) {
			// Cards turn face down and lose their selection effect before the new deal.
			item.OpenCard (false);
			if (null != item.fx_Select) {
				item.fx_Select.SetActive (false);
			}
		} // foreach
		
		yield return new WaitForSeconds (0.5f);
		
		//////////Change Card
		
		label_Title.gameObject.SetActive (true);
		
		//	Remove Item
		
		m_RewardCardList [2].gameObject.SetActive (false);
		// Card 2 is hidden just before this, so only cards 0 and 1 are dealt.
		yield return StartCoroutine (Coroutine_UpdateInfo ());
		
		// Intro
		for (int i = 0; i < 2; i++) {
			Vector3 from = new Vector3 (0, -14, -20);
			Vector3 to = Vector3.zero;
			
			// The two remaining cards spread to x -180 and 180, still 360 units apart as in the
			// three-card layout.
			if (m_RewardCardList [i].Index == 0) { // Center to Left, End.
				to = new Vector3 (-180, -14, -20);
			} else if (m_RewardCardList [i].Index == 1) {
				to = new Vector3 (180, -14, -20);
			} // if else				
			
			m_RewardCardList [i].GetComponent< TweenPosition > ().position = from;
			TweenPosition.Begin (m_RewardCardList [i].gameObject, 0.3f, to);
		} // foreach
		
		yield return new WaitForSeconds (0.4f);
		foreach (UIRewardCardItem item in m_RewardCardList) {
			item.SetClick (true);
		} // foreach
		
		blockCardClick = false;
	} // Coroutine_Card_ReDice_Event ()
	
	public IEnumerator Coroutine_FadeOut ()
	{
		// Panel and card alphas fall together from 1 to 0 as factor rises, one step per fixed
		// update; grey overlays fade only while active.
		foreach (float factor in FixedLoops.LinearFactor(0.7f,1.0f)) {
			gameObject.GetComponent< UIPanel > ().alpha = 1.0f - factor;
			
			foreach (UIRewardCardItem item in m_RewardCardList) {
				item.gameObject.GetComponent< UIPanel > ().alpha = 1.0f - factor;
				
				if (item.sprite_gray.activeSelf) {
					item.sprite_gray.GetComponent< UIPanel > ().alpha = 1.0f - factor;
				} // if
			} // foreach
			
			yield return new WaitForFixedUpdate ();
		} // foreach
		
		// Called after the fade-out ends.
		OnExit ();
		yield break;
	} // Coroutine_FadeOut ()
	
	// Exit Button Callback.
	bool blockExitButton = false;
	void OnExit ()
	{
		// Guards against a second exit, so the callback runs at most once.
		if (blockExitButton) {
			return;
		}
		
		blockExitButton = true;
		
		if (_onExitcallBack != null) {
			_onExitcallBack ();
		}
		PanelRoot.Hide< UIPanel_Level_Reward > ();
	} // OnExit ()
} // UIPanel_Level_Reward
