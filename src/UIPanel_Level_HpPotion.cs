/*
 * Modal HP potion purchase panel. While it exists, Time.timeScale is 0, and it goes back to 1 when
 * the panel is destroyed; the gem label refreshes every frame. Yes with at least 5 gems calls the
 * web service to spend gems. On success it updates the gem balance, fully restores HP and MP,
 * counts the potion and starts the HUD potion button's cool time. It then waits half a second and
 * hides itself. With fewer gems, Yes offers to open the gem shop. Coroutine_HpPotionDev applies
 * the same effects without the service call.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelHpPotionPanel", Anchor.Center)]
public class UIPanel_Level_HpPotion : MonoBehaviour {
	private bool	m_isDoing;
	public UILabel Label_gemValue;

	bool blockButton = false;
	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_HpPotion>(this);
		UndoRoot.StackPanel<UIPanel_Level_HpPotion>(this, true);	// 뒤로가기를 눌렀을 경우 실행 가능
	}

	void Start()
	{
		Time.timeScale	=	0;
		// {0:#,0} adds group separators, for example 12345 shown as 12,345 in cultures that use
		// commas.
		Label_gemValue.text	= string.Format("{0:#,0}",Player_Info.instance.Gem);
	}

	void Update()
	{
		Label_gemValue.text	= string.Format("{0:#,0}",Player_Info.instance.Gem);
	}

	void OnDestroy()
	{
		Time.timeScale	=	1;
	}

	void	OnClick_Button_Yes()
	{
		if	( m_isDoing )
			return;
		
		if ( blockButton )
			return;

		// blockButton is released only on the gem-shortage path; once a purchase starts, m_isDoing
		// also blocks both buttons.
		blockButton = true;

		if ( Player_Info.instance.Gem<5 )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop ,null,LocaleString.Find("Common.Yes"),LocaleString.Find("Common.No"));
			blockButton = false;
			return;
		}

		StartCoroutine( Coroutine_HpPotion() );
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	void	OnClick_Button_No()
	{
		if	( m_isDoing )
			return;

		PanelRoot.Hide<UIPanel_Level_HpPotion>();
	}

	IEnumerator	Coroutine_HpPotion()
	{
		m_isDoing = true;

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_member_use_gemstone_for_potion> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_member_use_gemstone_for_potion, i_member_use_gemstone_for_potion, Game>(
			webFacade, webFacade.Service.P_MEMBER_USE_GEMSTONE_FOR_POTION,
			webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,

			new i_member_use_gemstone_for_potion { i_user_no = Player_Info.instance.User_no, i_game_no = StartLevel_Info.gameNo }
			);

		yield return arEncrypt.coroutine;

		o_member_use_gemstone_for_potion output = arEncrypt.Value;

		// On a non-zero result the error is handled and nothing is healed, but the panel still
		// hides after the wait below.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
		}
		else
		{
			Player_Info.instance.Gem		=	(uint)(output.o_remain_gemstone);

			AvatarManager.instance.avatarPlayer.formula.HealHpMax();
			AvatarManager.instance.avatarPlayer.formula.HealMpMax();

			StartLevel_Info.hpPotionCount++;

			SceneState_Level.instance.mainPanel.levelNoticePanel.hpPotionButton.StartCoolTime();
		}

		// WaitForSeconds counts scaled time, which stands still at timeScale 0, so this
		// half-second wait uses RealTimeLoops.LinearFactor with a yield per factor.
		foreach ( float factor in RealTimeLoops.LinearFactor(0.5f) )
		{
			yield return new WaitForEndOfFrame();
		}

		PanelRoot.Hide<UIPanel_Level_HpPotion>();
	}

	IEnumerator	Coroutine_HpPotionDev()
	{
		m_isDoing = true;

		AvatarManager.instance.avatarPlayer.formula.HealHpMax();
		AvatarManager.instance.avatarPlayer.formula.HealMpMax();

		StartLevel_Info.hpPotionCount++;

		SceneState_Level.instance.mainPanel.levelNoticePanel.hpPotionButton.StartCoolTime();

		foreach ( float factor in RealTimeLoops.LinearFactor(0.5f) )
		{
			yield return new WaitForEndOfFrame();
		}

		PanelRoot.Hide<UIPanel_Level_HpPotion>();
	}
}
