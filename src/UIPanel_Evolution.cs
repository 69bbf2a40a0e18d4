/*
 * Drives an evolution screen where a target hero and a material hero are sent to the server and
 * combined into a new hero, with an optional random re-roll mode afterwards. Callers set
 * TargetHeroInfo and MaterialHeroInfo, then call UpdateTargetHeroInfo, UpdateMaterialHeroInfo and
 * UpdateResultHeroInfo to refresh the three slots, the gold label and the button.
 * OnClick_Evolution checks gold, may offer a gem payment or a rune warning, and then runs
 * Coroutine_P_CHARACTER_EVOLUTION_CD. That coroutine stores the returned hero in m_NewHeroInfo and
 * plays Coroutine_Evolution_Event. OnEvolution_RETRY switches into random mode and calls the retry
 * service, and currentPhase counts successful calls to pick prices and popups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



/// <summary>
/// The attribute carries the prefab path and the anchor name for this panel.
/// </summary>
[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Evolution", "Anchor_Center")]
public class UIPanel_Evolution : MonoBehaviour {

#region UI
	public UIButton			Button_Evolution;
	public UILabel				Label_Evolution_Gold;
	/// <summary>
	/// FxTrans gives the position and parent for the UIFxPrefab copy spawned in
	/// Coroutine_Evolution_Event; FX is the looping effect switched on and off with the panel's
	/// show and hide callbacks.
	/// </summary>
	public GameObject FxTrans;
	public GameObject UIFxPrefab;
	public GameObject FX;
	
	public UIItem_PartySlot targetHeroSlot;
	public UILabel				Label_targetHeroName;
	
	public UIItem_PartySlot MateriaHeroSlot;
	public UILabel				Label_Material;
	public UILabel				Label_MateriaHeroName;
	
	/// <summary>
	/// Placeholder shown instead of MateriaHeroSlot in normal mode when no material is chosen.
	/// </summary>
	public GameObject			MateriaSlotEmpty;
	
	/// <summary>
	/// Gem_Sacrifice and Coupon_Sacrifice are only shown in random mode, one at a time, chosen by
	/// IsrandomEvolutionUseGem.
	/// </summary>
	public GameObject			Gem_Sacrifice;
	public UILabel				Label_Gem;							
	
	public GameObject Coupon_Sacrifice;
	
	
	public UIItem_PartySlot ResultHeroSlot;
	public UILabel Label_ResultHeroName;
	/// <summary>
	/// Shown instead of ResultHeroSlot when no concrete result hero exists; ResultClass and
	/// Resultsprite_Frame then show only the predicted class.
	/// </summary>
	public GameObject				ResultSlotEmpty;
	public UIClassIcon				ResultClass;
	public UITextureFromAssetBundle Resultsprite_Frame;
#endregion


#region private
	/// <summary>
	/// Collects heroes created by evolution or retry calls while the "Evolution.Random.Open"
	/// console value is 1; only Start clears it.
	/// </summary>
	private List<HeroInfo> m_EvolutionNewHeroList = new List<HeroInfo>();
	
    private HeroInfo m_TargetHeroInfo = null;
	private	HeroInfo m_MaterialHeroInfo = null;
	private HeroInfo m_ResultHeroInfo = null;
	/// <summary>
	/// Hero returned by the last successful evolution or retry call; the result popups receive it.
	/// </summary>
	private HeroInfo m_NewHeroInfo = null;
	
	/// <summary>
	/// Set to 0 when a normal evolution starts and incremented after each successful call. It is 1
	/// after the evolution, 2 after the first retry, and so on. It selects the random price phase
	/// and sets NoMoreRandomEvolution once it exceeds 3.
	/// </summary>
	private int currentPhase = 0;

	/// <summary>
	/// Class of the target when the normal evolution began, so random prices keep using that class
	/// while retries replace the target.
	/// </summary>
	private int start_evolution_class = 0;	
	
	/// <summary>
	/// Turned on by OnEvolution_RETRY and off by OnDisable; switches all three Update methods to
	/// their random-mode layout.
	/// </summary>
	private bool isRandomEvolution = false;
	private bool israndomEvolutionUseGem = true;
	
 	public HeroInfo NewHeroInfo{
		get{return m_NewHeroInfo;}
    }
	
	public List<HeroInfo> EvolutionNewHeroList
    {
		get{return m_EvolutionNewHeroList;}
    }

	public int CurrentPhase
    {
        get{return this.currentPhase;}
    }

    public int StartEvolutionClass
    {
        get{return this.start_evolution_class;}
    }

    public bool IsRandomEvolution
    {
        get{return this.isRandomEvolution;}
    }
	
	public bool IsrandomEvolutionUseGem
	{
		get{return this.israndomEvolutionUseGem;}
		set{this.israndomEvolutionUseGem = value;}
	}
	
	/// <summary>
	/// The setter also flags the given hero as targeted, so it dereferences the value; assigning
	/// null throws.
	/// </summary>
	public HeroInfo TargetHeroInfo{
		get{return m_TargetHeroInfo;}
		set{
			m_TargetHeroInfo = value;
			m_TargetHeroInfo.targeted = true;
		}
	}
	
	/// <summary>
	/// Plain assignment; call UpdateMaterialHeroInfo afterwards to show it.
	/// </summary>
	public HeroInfo MaterialHeroInfo{
		get{return m_MaterialHeroInfo;}
		set{
			m_MaterialHeroInfo = value;
		}
	}
#endregion

	
#region MonoBehaviour

	/// <summary>
	/// Registering lets PanelRoot.Get find this instance. The undo entry routes a back action
	/// through exitEvolution, and the show and hide hooks keep FX visible only while the panel is
	/// fully shown.
	/// </summary>
	void Awake()
	{
		PanelRoot.Register<UIPanel_Evolution>(this);
    	UndoRoot.StackCommand(this, exitEvolution);
		
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		GetComponent<ShowHidePanel>().onHideBegin= 	 onHideBegin;
	}
	
	void onShowFinished()
	{
		FX.SetActive(true);
	}
	
	void onHideBegin()
	{
		FX.SetActive(false);
	}
	
	/// <summary>
	/// Undo handler: hides the effect and hands closing over to the character-select state
	/// receiver.
	/// </summary>
	void exitEvolution()
	{
		FX.SetActive(false);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEvolution();
	}

	// Use this for initialization
	void Start () {
		this.currentPhase = 0;
		this.start_evolution_class = 0;
		UpdateTargetHeroInfo();
		m_EvolutionNewHeroList.Clear();
	}
	
	/// <summary>
	/// Clears the material's selected flag before dropping the reference and leaves random mode.
	/// With a null material, UpdateMaterialHeroInfo then takes the normal path and restores the
	/// empty slot, a gold label of "0" and a disabled button.
	/// </summary>
	void OnDisable()
	{
		if( m_MaterialHeroInfo != null){
			m_MaterialHeroInfo.selected = false;			
		}
		
		isRandomEvolution		= false;
		m_TargetHeroInfo 		= null;
		m_MaterialHeroInfo 		= null;
		m_ResultHeroInfo 		= null;
		
		UpdateMaterialHeroInfo();
	}
#endregion
	
	
	/// <summary>
	/// Looks up the price row keyed by hero class and returns 0 when the table has no row for that
	/// class.
	/// </summary>
	public int GetEvolutionPrice(int i_Class){
		Record_Hero_Price_Info recordHeroPriceInfo = (Record_Hero_Price_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", i_Class);
		if(recordHeroPriceInfo != null)
			return (int)recordHeroPriceInfo.EvolutionPrice;
		return 0;
	}
	
	
	/// <summary>
	/// Phases 1, 2 and 3 pick the matching column. Any other phase, including 0 before an
	/// evolution, or a missing row returns 0. For example, class 4 at phase 2 reads
	/// RandomPrice_Phase_2 of the class 4 row.
	/// </summary>
	public int GetEvolutionRendomPrice(int i_Class, int i_phase){
		Record_Hero_Price_Info recordHeroPriceInfo = (Record_Hero_Price_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Price_Info", i_Class);
		if(recordHeroPriceInfo != null){
			if(i_phase == 1){
				return (int)recordHeroPriceInfo.RandomPrice_Phase_1;
			}else if(i_phase == 2){
				return (int)recordHeroPriceInfo.RandomPrice_Phase_2;
			}else if(i_phase == 3){
				return (int)recordHeroPriceInfo.RandomPrice_Phase_3;
			}
		}
		return 0;
	}

	
	/// <summary>
	/// Does nothing without a target. It clears the names and sets the gold label to "0". It
	/// disables the button only when no material is set, so an existing material keeps it enabled.
	/// It then drops the result and recomputes the result slot.
	/// </summary>
	public void UpdateTargetHeroInfo(){
		if( m_TargetHeroInfo != null){                    

			targetHeroSlot.heroInfo = m_TargetHeroInfo;
			targetHeroSlot.IsEmpty 	= false;
			targetHeroSlot.UpdateInfo();
			
			Label_targetHeroName.text = m_TargetHeroInfo.Name;
			
			Label_MateriaHeroName.text	= string.Empty;
			Label_ResultHeroName.text 	= string.Empty;
			
			Label_Evolution_Gold.text 	= "0";
			if( m_MaterialHeroInfo == null){
				Button_Evolution.isEnabled 	= false;
			}
			
			Label_Material.text = string.Format(LocaleString.Find("Common.NeedMaterialHero"), m_TargetHeroInfo.Class);
		
			m_ResultHeroInfo = null;
			
			UpdateResultHeroInfo();
		}
	}
	
	
	/// <summary>
	/// In random mode there is no material: the material slot and the evolution button are hidden,
	/// and the gem or coupon cost is shown instead, after which the method returns early.
	/// </summary>
	public void UpdateMaterialHeroInfo(){
		if( isRandomEvolution == true){
			m_MaterialHeroInfo 			= null;
			
			MateriaHeroSlot.heroInfo 	= null;
			MateriaHeroSlot.IsEmpty 	= true;
			MateriaHeroSlot.gameObject.SetActive(false);
			
			MateriaSlotEmpty.SetActive(false);
			
			Label_MateriaHeroName.text 	= string.Empty;
		 	Label_ResultHeroName.text 	= string.Empty;
			
			Button_Evolution.gameObject.SetActive(false);
			
			PanelRoot.Get<UIPanel_Evolution>().Label_Material.text = LocaleString.Find("Common.Sacrifice");
			
			if( IsrandomEvolutionUseGem == true){
				Gem_Sacrifice.SetActive(true);
				Coupon_Sacrifice.SetActive(false);
				
				if( m_TargetHeroInfo != null){
					// Prices the next re-roll from the starting class and the current phase; right
					// after the evolution, currentPhase is 1. A price of 0 leaves the label's
					// previous text in place.
					int randomPrice 		= GetEvolutionRendomPrice(this.start_evolution_class, currentPhase);
					if(randomPrice != 0)
						Label_Gem.text 			= randomPrice.ToString();
				}
				
			}else{
				Coupon_Sacrifice.SetActive(true);
				Gem_Sacrifice.SetActive(false);
			}
			
			return;
		}else{
			// Normal mode hides both random-cost widgets and falls through to the material
			// display.
			Gem_Sacrifice.SetActive(false);
			Coupon_Sacrifice.SetActive(false);
		}
		
		
		if( m_MaterialHeroInfo != null){
			MateriaHeroSlot.gameObject.SetActive(true);
			
			MateriaSlotEmpty.SetActive(false);
			
			MateriaHeroSlot.heroInfo = m_MaterialHeroInfo;
			MateriaHeroSlot.IsEmpty = false;
			
			Label_MateriaHeroName.text = m_MaterialHeroInfo.Name;
			
			MateriaHeroSlot.UpdateInfo();
			
			// Gold cost comes from the material's class. The "{0:#,0}" format groups thousands, so
			// 12500 shows as "12,500".
			int evolutionPrice 		= GetEvolutionPrice(m_MaterialHeroInfo.Class);
			Label_Evolution_Gold.text = string.Format("{0:#,0}", evolutionPrice);
			
			Button_Evolution.isEnabled = true;
			
		}else{
			MateriaHeroSlot.heroInfo = null;
		    MateriaHeroSlot.IsEmpty = true;
			MateriaHeroSlot.gameObject.SetActive(false);
			
			MateriaSlotEmpty.SetActive(true);
			
			Label_MateriaHeroName.text 	= string.Empty;
		 	Label_ResultHeroName.text 	= string.Empty;
			
			Label_Evolution_Gold.text 	= "0";
			Button_Evolution.isEnabled 	= false;
		}
	}
	
	
	public void UpdateResultHeroInfo(){
		// In random mode no concrete result exists, so the empty slot stays visible and the class
		// icon shows the target's current class.
		if( isRandomEvolution == true){
			m_ResultHeroInfo = null;
			Label_ResultHeroName.text = string.Empty;
			ResultHeroSlot.heroInfo = null;
			ResultHeroSlot.IsEmpty = true;
			ResultHeroSlot.gameObject.SetActive(false);
			ResultSlotEmpty.SetActive(true);

			if( m_TargetHeroInfo == null)
				return;
			
			ResultClass.SetHeroClass(m_TargetHeroInfo.Class, (int)m_TargetHeroInfo.recordHeroInfo.ClassMax);
			
			// Classes 1 to 3 share the basic frame, and 4, 5 and 6 each have their own. Any other
			// value leaves the previous sprite unchanged.
			switch(ResultClass.HeroClass)
			{
			case 1 :
			case 2 : 
			case 3 :	
				Resultsprite_Frame.spriteName	= "character_frame";
				break;
			case 4 :
				Resultsprite_Frame.spriteName	= "character_frame_c";
				break;
			case 5 :
				Resultsprite_Frame.spriteName	= "character_frame_s";
				break;
			case 6 :
				Resultsprite_Frame.spriteName	= "character_frame_g";
				break;
			}
			
			return;
		}
		
		
		// A nonzero EvolutionIndex names a fixed evolved hero. A preview hero is built from it at
		// level 1, with zero exp and zero skill, enchant and awake levels. If creation returns
		// null, the result slot keeps its earlier state.
		if( m_TargetHeroInfo != null && m_TargetHeroInfo.recordHeroInfo.EvolutionIndex != 0){
			m_ResultHeroInfo = Player_Info.instance.CreateHero_ByIndex(
					m_TargetHeroInfo.recordHeroInfo.EvolutionIndex,	// index
					1,	// level
					0,	// exp
					0,	// skill1Lv
					0,	// skill2Lv
					0,	// enchantlv
					0	// awakelevel
				);                                        
		
			if( m_ResultHeroInfo != null){
				ResultHeroSlot.gameObject.SetActive(true);
				ResultSlotEmpty.SetActive(false);
				
				ResultHeroSlot.heroInfo = m_ResultHeroInfo;
				ResultHeroSlot.IsEmpty = false;
				
				Label_ResultHeroName.text = m_ResultHeroInfo.Name;
				ResultHeroSlot.UpdateInfo();
			}
		}else{
			Label_ResultHeroName.text = string.Empty;
			ResultHeroSlot.heroInfo = null;
			ResultHeroSlot.IsEmpty = true;
			ResultHeroSlot.gameObject.SetActive(false);
			ResultSlotEmpty.SetActive(true);
				
			if( m_TargetHeroInfo == null)
				return;
			
			// Without a fixed result, the icon shows the next class, capped at 6: class 3 previews
			// 4, and class 6 stays 6.
			if(m_TargetHeroInfo.Class ==6)
			{
				ResultClass.SetHeroClass(m_TargetHeroInfo.Class, (int)m_TargetHeroInfo.recordHeroInfo.ClassMax);
			}
			else
			{
				ResultClass.SetHeroClass(m_TargetHeroInfo.Class+1, (int)m_TargetHeroInfo.recordHeroInfo.ClassMax);
			}
			
			switch(ResultClass.HeroClass)
			{
			case 1 :
			case 2 : 
			case 3 :	
				Resultsprite_Frame.spriteName	= "character_frame";
				break;
			case 4 :
				Resultsprite_Frame.spriteName	= "character_frame_c";
				break;
			case 5 :
				Resultsprite_Frame.spriteName	= "character_frame_s";
				break;
			case 6 :
				Resultsprite_Frame.spriteName	= "character_frame_g";
				break;
			}
		}
	}
	
	
	/// <summary>
	/// When a material was set, the material inventory's selections are cleared as well, so that
	/// panel matches the emptied slot.
	/// </summary>
	public void OnClick_MaterialSlot(){
		if( m_MaterialHeroInfo != null){
			PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllSelectHeroList();
			PanelRoot.Get<UIPanel_MaterialInventory>().ClearAllChoicedHeroList();
		}
		
		m_MaterialHeroInfo 			= null;
		m_ResultHeroInfo = null;
		
		UpdateMaterialHeroInfo();
		UpdateResultHeroInfo();
	}
	
	/// <summary>
	/// Same reset as OnClick_MaterialSlot, but it leaves the material inventory panel untouched.
	/// </summary>
	public void Remove_MaterialSlot(){
		m_MaterialHeroInfo 			= null;
		
		m_ResultHeroInfo = null;
		
		UpdateMaterialHeroInfo();
		UpdateResultHeroInfo();
	}
	
	/// <summary>
	/// The material hero is removed from the player's list by char_no after a successful evolution.
	/// The references are cleared without refreshing the UI.
	/// </summary>
	public void Reset_Evolution(){
		if(m_MaterialHeroInfo != null) {
			Player_Info.instance.RemoveHeroList(m_MaterialHeroInfo.char_no);
		}
		m_TargetHeroInfo = null;
		m_MaterialHeroInfo = null;
		m_ResultHeroInfo = null;
	}

	
#region Evolution
	/// <summary>
	/// Returns early if the touch lock cannot be taken. The price comes from the target's class.
	/// When gold is short, a gem offer leads to OnEvolution_Gem. Otherwise, a material carrying
	/// runes first asks for confirmation through OnEvolution before the gold-paid call.
	/// </summary>
	public void OnClick_Evolution(){
		if(!UITouchBlocker.TryLock(string.Empty))
            return;

		int evolutionPrice 		= GetEvolutionPrice(m_TargetHeroInfo.Class);		
		
		if(Player_Info.instance.Gold < evolutionPrice){
			int needGemCount = ShopManager.instance.ClacGoldToGemCost(evolutionPrice);
		    PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(needGemCount, OnEvolution_Gem, null);
		}else{
			
			if( 0 < m_MaterialHeroInfo.RuneCount()){
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.RuneMaterialHero"), OnEvolution, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			    return;
			}else{
				StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_CD(false));	
			}
				
		}  
	}
		
	
	/// <summary>
	/// Recomputes the gem cost of the gold price. Too few gems offers the gem shop; otherwise the
	/// rune confirmation is repeated before the gem-paid call.
	/// </summary>
	void OnEvolution_Gem(){
		int evolutionPrice 		= GetEvolutionPrice(m_TargetHeroInfo.Class);		
		int needGemCount		= ShopManager.instance.ClacGoldToGemCost(evolutionPrice);
		
		
		if(Player_Info.instance.Gem < needGemCount){
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			
		}else{
			if( 0 < m_MaterialHeroInfo.RuneCount()){
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.RuneMaterialHero"), OnEvolution_Gem_Next, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			    return;	
			}else{
				StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_CD(true));	
			}
		}  
	}
	
	void OnEvolution_Gem_Next(){
		StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_CD(true));
	}

	void OnOpenGemShop(){
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	void OnEvolution(){
		StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_CD(false));
	}
	
	
	/// <summary>
	/// Blocks touch, plays the sound, spawns the effect under FxTrans and waits 1.5 seconds. It
	/// then starts the white fade without waiting for it to finish, picks the popup, clears the
	/// picks and re-enables touch.
	/// </summary>
	IEnumerator Coroutine_Evolution_Event(){
		Player_Info.instance.useTouch(false);
		AudioManager.instance.PlayOneShot(AUDIO_TYPE.OBJECT, "soulstone_explosion", true);
		
		GameObject fx = Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;
		
		yield return new WaitForSeconds(1.5f);	

		StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());
		
		// With the console value at 1, random mode opens the select popup, and
		// NoMoreRandomEvolution turns true after the third retry (currentPhase 4). A normal
		// evolution opens the result popup only when currentPhase is 1. With any other value, the
		// result popup always opens.
		if(ConsoleValue.Find("Evolution.Random.Open") == 1){
			if(isRandomEvolution){
				if(currentPhase > 3){
	       			PanelRoot.Show<UIPanel_Evolution_Result_Select_Popup>().NoMoreRandomEvolution = true;
				}else{
					PanelRoot.Show<UIPanel_Evolution_Result_Select_Popup>().NoMoreRandomEvolution = false;
				}
				
				
	       		PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().heroInfo = m_NewHeroInfo;
				PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().UpdateSelectHeroList();
				
				
			}else if(currentPhase == 1){
				PanelRoot.Show<UIPanel_Evolution_Result_Popup>().NoMoreRandomEvolution = false;
	       		PanelRoot.Get<UIPanel_Evolution_Result_Popup>().heroInfo = m_NewHeroInfo;
			}	
		}else{
			{
				PanelRoot.Show<UIPanel_Evolution_Result_Popup>().NoMoreRandomEvolution = false;
	       		PanelRoot.Get<UIPanel_Evolution_Result_Popup>().heroInfo = m_NewHeroInfo;
			}	
		}

		Reset_Evolution();
		
		Player_Info.instance.useTouch(true);
	}
	#endregion Evolution
	
	
#region Retry
	/// <summary>
	/// A null argument is ignored. Otherwise it enters random mode with m_NewHeroInfo as the
	/// target, refreshes the slots into the random layout and calls the retry service: consume type
	/// 0 (the default) when isGem is true, and 1 otherwise.
	/// </summary>
	public void OnEvolution_RETRY(HeroInfo i_newHeroInfo, bool isGem = false){
		if(i_newHeroInfo == null)
			return;
		
		isRandomEvolution		= true;
		m_TargetHeroInfo = m_NewHeroInfo;
		UpdateTargetHeroInfo();
		UpdateMaterialHeroInfo();
		
		if(isGem){
			StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_RETRY_U());	
		}else{
			int consumeType = 1;
			StartCoroutine(Coroutine_P_CHARACTER_EVOLUTION_RETRY_U((byte)consumeType));	
		}
		
	}
#endregion Retry

	/// <summary>
	/// Currency type 1 pays with gems and 0 with gold. The start class and phase are set before the
	/// request, so later random prices use the class the hero had before evolving.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_EVOLUTION_CD(bool i_useGem) {
		Player_Info.instance.useTouch(false);
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		
		byte currencyType = 0;
		if(i_useGem) {
			currencyType = 1;		
		}
		
		start_evolution_class = m_TargetHeroInfo.Class;
		currentPhase = 0;
		
		// Slot 0 carries the target hero and slot 1 the material hero.
		evolution_character_info[] src_char_list = new evolution_character_info[2];
		
		src_char_list[0] = new evolution_character_info();
		src_char_list[0].char_index = (int)m_TargetHeroInfo.index;
		src_char_list[0].char_no = m_TargetHeroInfo.char_no;
		src_char_list[0].char_level_s = (int)m_TargetHeroInfo.lv;
		src_char_list[0].char_enchant_level_s = (int)m_TargetHeroInfo.enchant_lv;
		
		src_char_list[1] = new evolution_character_info();
		src_char_list[1].char_index = (int)m_MaterialHeroInfo.index;
		src_char_list[1].char_no = m_MaterialHeroInfo.char_no;
		src_char_list[1].char_level_s = (int)m_MaterialHeroInfo.lv;
		src_char_list[1].char_enchant_level_s = (int)m_MaterialHeroInfo.enchant_lv;
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		// #2 Call WebService
		CoroutineExention.Coroutine<o_character_evolution_cd> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_evolution_cd, i_character_evolution_cd, Game>(
					webFacade, 
					webFacade.Service.P_CHARACTER_EVOLUTION_CD,
		 			webFacade.Service.BeginSP_CALL_RAW_GAME, 
					webFacade.Service.EndSP_CALL_RAW_GAME, 
					new i_character_evolution_cd()
					{
						i_user_no = Player_Info.instance.User_no,
						currency_type = currencyType,
						i_char_list = src_char_list
					});
		
		yield return arEncrypt.coroutine;
		
		o_character_evolution_cd output = arEncrypt.Value;
		
		// A nonzero result restores touch, waits for the shared error handler and ends without
		// changing balances, the phase or the heroes.
		if (output.o_result != 0)
		{
            
            Player_Info.instance.useTouch(true);
            int Output_Result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// Gem and gold balances are overwritten with the server's values instead of being computed
		// locally.
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		Player_Info.instance.Gold= (uint)output.o_current_money;
		
		// Describes the new hero at level 1, using the number and index returned by the server.
		CreateHeroDesc desc = new CreateHeroDesc();
 		desc.Clear();
 		desc.char_no	= output.o_char_no;
 		desc.char_index= output.o_char_index;
 		desc.char_level = 1;
		
		// With the console value at 1, the created hero is also added to m_EvolutionNewHeroList.
		// Otherwise, the illustration data for the new index is loaded before continuing.
		if(ConsoleValue.Find("Evolution.Random.Open") == 1){
			HeroInfo newHeroInfo = Player_Info.instance.CreateHero(desc);
			if(newHeroInfo!=null){
				m_EvolutionNewHeroList.Add(newHeroInfo);
			}
			
			m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
			m_NewHeroInfo.new_hero = true;
			m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
			CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, m_NewHeroInfo);
		}else{
			
			m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
			m_NewHeroInfo.new_hero = true;
			m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
			if(m_NewHeroInfo != null)
			{
				int[] heroIndex = new int[1];
			    heroIndex[0] = (int)output.o_char_index;
			    yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
				CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, m_NewHeroInfo);
			}
		}
		
		// The phase advances only after a successful call, before the event coroutine reads it.
		currentPhase++;
		
		yield return StartCoroutine(Coroutine_Evolution_Event());
		
		
		Player_Info.instance.useTouch(true);
	}
	
	/// <summary>
	/// Sends the current target's index and number with the consume type. The reply updates the gem
	/// balance and the random evolution ticket count. Gold is not touched, and no CRM record is
	/// made here.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_EVOLUTION_RETRY_U(byte i_consumeType = 0) {
		Player_Info.instance.useTouch(false);
		// #1 WebServiceFacade
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		// #2 Call WebService
		CoroutineExention.Coroutine<o_character_evolution_retry_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_evolution_retry_u, i_character_evolution_retry_u, Game>(
					webFacade, 
					webFacade.Service.P_CHARACTER_EVOLUTION_RETRY_U,
		 			webFacade.Service.BeginSP_CALL_RAW_GAME, 
					webFacade.Service.EndSP_CALL_RAW_GAME, 
					new i_character_evolution_retry_u()
					{
						i_user_no = Player_Info.instance.User_no,
						i_char_index = (int)m_TargetHeroInfo.index,
						i_char_no = m_TargetHeroInfo.char_no,
						i_consume_type = i_consumeType,
					});
		
		yield return arEncrypt.coroutine;
		
		o_character_evolution_retry_u output = arEncrypt.Value;
		
		// On a server error, touch is restored and the coroutine ends after the error handler, so
		// currentPhase stays where it was.
		if (output.o_result != 0)
		{
            
            Player_Info.instance.useTouch(true);
            int Output_Result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		Player_Info.instance.RandomEvolutionTicket = (uint)output.o_cur_rand_evolution_ticket;
		
		CreateHeroDesc desc = new CreateHeroDesc();
 		desc.Clear();
 		desc.char_no	= output.o_char_no;
 		desc.char_index= output.o_char_index;
 		desc.char_level = 1;
		
		if(ConsoleValue.Find("Evolution.Random.Open") == 1){
			HeroInfo newHeroInfo = Player_Info.instance.CreateHero(desc);
			if(newHeroInfo!=null){
				m_EvolutionNewHeroList.Add(newHeroInfo);
			}
			
			m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
			m_NewHeroInfo.new_hero = true;
			m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
		}else{
			
			m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
			m_NewHeroInfo.new_hero = true;
			m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
			if(m_NewHeroInfo != null)
			{
				int[] heroIndex = new int[1];
			    heroIndex[0] = (int)output.o_char_index;
			    yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
			}
		}
		
		// Each successful retry increments the phase: the first retry makes it 2 and the third
		// makes it 4, which ends further re-rolls in the select popup.
		currentPhase++;
		
		yield return StartCoroutine(Coroutine_Evolution_Event());
		
		
		Player_Info.instance.useTouch(true);
	}
}
