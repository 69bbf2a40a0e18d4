/*
 * Fills one scroll-list row for a team deck effect record, either as three type icons or as three
 * hero portraits, and shows which of the four party groups already use this effect. UpdateInfo
 * resets enableEquip, branches on the record's DeckType to UpdateType or UpdateHero, then calls
 * UpdateActivateTeamDeckInfo, which can only switch the equip button off. enableEquip is set true
 * only by UpdateHero, so the click handler never equips a type deck. RefeshActivateTeamDeckInfo
 * re-enables the button from that flag and reruns the party check, and OnClick_AutoEquip passes
 * the record's Index to UIPanel_TeamSetting.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GameKernel;



public class UIItem_TeamDeckEffect : cUIScrollListBase
{	
	public UILabel label_Title;
	public UILabel label_Desc;
	public UILabel label_Desc_Effect;
	
	public GameObject heroSet;
	public UIButton button_Equip;
	public GameObject typeSet;
	
	/// <summary>
	/// Record being shown; it must be assigned before UpdateInfo, which returns early on null and
	/// leaves labels and icons as they were.
	/// </summary>
	Record_TeamDeckEffect_Info teamDeckEffectInfo = null;
	public Record_TeamDeckEffect_Info TeamDeckEffectInfo
	{
		get { return teamDeckEffectInfo; }
		set { teamDeckEffectInfo = value; }
	}
	
	public List<HeroSet_TeamEffect> teamDeckList = new List<HeroSet_TeamEffect>();
	public List<TypeSet_TeamEffect> typeSetList = new List<TypeSet_TeamEffect>();
	
	
	/// <summary>
	/// True only after UpdateHero found every slot's hero in the player's collection; read by
	/// RefeshActivateTeamDeckInfo and OnClick_AutoEquip.
	/// </summary>
	bool enableEquip = false;
	
	//-----------------------------------------------------------------
	public void UpdateInfo()
	{
		// Cleared first so a null record or a type deck leaves equipping disabled.
		enableEquip = false;
		if(teamDeckEffectInfo == null){
			return;	
		}
		
		switch( teamDeckEffectInfo.DeckType )
		{
			case Record_TeamDeckEffect_Info.eDeckType.type:
				UpdateType();
				break;
			case Record_TeamDeckEffect_Info.eDeckType.hero:
				UpdateHero();
				break;	
		}
		
		UpdateActivateTeamDeckInfo();
	}
	
	void UpdateType()
	{
		if(heroSet.activeSelf)
			heroSet.SetActive(false);
		
		label_Title.text =  teamDeckEffectInfo.Title;
		
		// Here each Party_Value is a type code, cast to int and turned into a sprite name by the
		// record; typeSetList must hold at least three entries.
		typeSetList[0].type.spriteName = teamDeckEffectInfo.TypeIconSpriteName((int)teamDeckEffectInfo.Party_Value_1);
		typeSetList[1].type.spriteName = teamDeckEffectInfo.TypeIconSpriteName((int)teamDeckEffectInfo.Party_Value_2);
		typeSetList[2].type.spriteName = teamDeckEffectInfo.TypeIconSpriteName((int)teamDeckEffectInfo.Party_Value_3);
		
		
		if(!typeSet.activeSelf)
			typeSet.SetActive(true);
		
		label_Desc.text = teamDeckEffectInfo.desc;
	}
	
	void UpdateHero()
	{
		if(typeSet.activeSelf)
			typeSet.SetActive(false);
		
		
		label_Title.text =  teamDeckEffectInfo.Title;
		
		// For hero decks the same three Party_Value fields hold hero table indexes, which are
		// looked up below.
		int[] arrInt = new int[]{(int)teamDeckEffectInfo.Party_Value_1,(int)teamDeckEffectInfo.Party_Value_2,(int)teamDeckEffectInfo.Party_Value_3};
		
		Record_Hero_Info recordHero = null;
		int checkInt = 0;
		// One pass per hero slot: the portrait is greyed when the player does not own the hero and
		// white when they do, and checkInt counts the owned heroes.
		for(int i=0; i < teamDeckList.Count; ++i)
		{
			recordHero = GameKernel.GameKernel.GameDatabase.FindRecord("Table_Hero_Info", arrInt[i]) as Record_Hero_Info;
			if(recordHero == null)
			{
				// A missing hero record shows the placeholder sprite "000" and hides the class and
				// type icons; it does not add to checkInt, so equipping stays disabled.
				teamDeckList[i].hero.spriteName = "000";
				teamDeckList[i].ClassIcon.SetActive(false);
				teamDeckList[i].TypeIcon.SetActive(false);
			}
			else
			{
				teamDeckList[i].hero.spriteName = recordHero.HeroDescInfo.SpriteName;
				
				if(!teamDeckList[i].ClassIcon.activeSelf)
					teamDeckList[i].ClassIcon.SetActive(true);
				
				teamDeckList[i].ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(recordHero);
				
				if(!teamDeckList[i].TypeIcon.activeSelf)
					teamDeckList[i].TypeIcon.SetActive(true);
				
				teamDeckList[i].TypeIcon.GetComponent<UITypeIcon>().HeroType = recordHero.HeroFormulaInfo.Type;
				
				// Player_Info's lookup by the record Index tells whether the player owns this
				// hero; null means not owned.
				HeroInfo heroInfo = Player_Info.instance.FindHero_Index(recordHero.Index);
				if( heroInfo == null)
				{
					teamDeckList[i].hero.color = new UnityEngine.Color(70/255.0f,70/255.0f,70/255.0f);
					teamDeckList[i].bg.color = new UnityEngine.Color(140/255.0f,140/255.0f,140/255.0f);
				}
				else
				{
					teamDeckList[i].hero.color = UnityEngine.Color.white;
					teamDeckList[i].bg.color = UnityEngine.Color.white;

					checkInt++;
				}
			}
			
			// Checked inside the loop, so only the last iteration's result stands: the button is
			// enabled when all slots hold owned heroes, e.g. 3 of 3, and disabled for 2 of 3.
			if(checkInt == teamDeckList.Count)
			{
				enableEquip = true;
				
				button_Equip.isEnabled = true;
			}
			else
			{
				enableEquip = false;
				
				button_Equip.isEnabled = false;
			}
		}
		
		if(!heroSet.activeSelf)
			heroSet.SetActive(true);
		
		label_Desc.text = teamDeckEffectInfo.desc;
	}
	
	
	
	/// <summary>
	/// Re-enables the button if the last UpdateHero allowed equipping, then lets the party check
	/// disable it again when the current party already uses this effect.
	/// </summary>
	public void RefeshActivateTeamDeckInfo()
	{
		if(enableEquip)
		{
			button_Equip.isEnabled = true;
		}
		
		UpdateActivateTeamDeckInfo();
	}
	
	/// <summary>
	/// Builds the "active in" caption: each party group whose effect list has this record's Index
	/// at position 0 adds its localized name, e.g. groups 1 and 3 give the Common.Party1 and
	/// Common.Party3 texts joined by ", ", then a space and the Common.ActiveTeamDeckEffect text.
	/// </summary>
	void UpdateActivateTeamDeckInfo()
	{
		bool inParty1 = false;
		bool inParty2 = false;
		bool inParty3 = false;
		bool inParty4 = false;
		bool bActive = false;
		
		StringBuilder sb = new StringBuilder();
		
		
		List<SecureInt> party1 = Player_Info.instance.GetTeamDeckEffectList(Player_Info.ePartyGroup.eGroup_1);
		List<SecureInt> party2 = Player_Info.instance.GetTeamDeckEffectList(Player_Info.ePartyGroup.eGroup_2);
		List<SecureInt> party3 = Player_Info.instance.GetTeamDeckEffectList(Player_Info.ePartyGroup.eGroup_3);
		List<SecureInt> party4 = Player_Info.instance.GetTeamDeckEffectList(Player_Info.ePartyGroup.eGroup_4);
		
		
		// Only the first entry of a group's list is compared; a null or empty list counts as not
		// active.
		if(party1 != null && party1.Count > 0 && party1[0].Value == (int)teamDeckEffectInfo.Index)
		{
			bActive = true;
			inParty1 = true;
			
			sb.Append(LocaleString.Find("Common.Party1"));
		}
		
		if(party2 != null && party2.Count > 0 && party2[0].Value == (int)teamDeckEffectInfo.Index)
		{
			// bActive doubles as the separator flag, so a comma goes before every name after the
			// first.
			if(bActive)
				sb.Append(", ");
			
			bActive = true;
			inParty2 = true;
			
			sb.Append(LocaleString.Find("Common.Party2"));
		}
		
		if(party3 != null && party3.Count > 0 && party3[0].Value == (int)teamDeckEffectInfo.Index)
		{
			if(bActive)
				sb.Append(", ");
			
			bActive = true;
			inParty3 = true;
			
			sb.Append(LocaleString.Find("Common.Party3"));
		}
		
		if(party4 != null && party4.Count > 0 && party4[0].Value == (int)teamDeckEffectInfo.Index)
		{
			if(bActive)
				sb.Append(", ");
			
			bActive = true;
			inParty4 = true;
			
			sb.Append(LocaleString.Find("Common.Party4"));
		}
		
		if(bActive)
		{
			sb.Append(" ");
			sb.Append(LocaleString.Find("Common.ActiveTeamDeckEffect"));
			label_Desc_Effect.text =  sb.ToString();
			
			// For hero decks, equipping is blocked only when the party currently being edited
			// already has this effect; other parties using it do not block it.
			if(teamDeckEffectInfo.DeckType == Record_TeamDeckEffect_Info.eDeckType.hero)
			{
				if(Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_1)
				{
					if(inParty1)
						button_Equip.isEnabled = false;
				}
				else if(Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_2)
				{
					if(inParty2)
						button_Equip.isEnabled = false;
				}
				else if(Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_3)
				{
					if(inParty3)
						button_Equip.isEnabled = false;
				}
				else if(Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_4)
				{
					if(inParty4)
						button_Equip.isEnabled = false;
				}
			}
		}
		else
		{
			// No party uses the effect, so the caption is cleared.
			label_Desc_Effect.text = string.Empty;
		}
	}
	
	//-----------------------------------------------------------------
	void OnClick_AutoEquip()
	{
		// Proceeds only when UITouchBlocker.TryLock succeeds, and then also requires enableEquip.
		if( !UITouchBlocker.TryLock(string.Empty) )
			return;
		
		if(!enableEquip)
			return;
		
		// The button is disabled before the call so it cannot be pressed again while
		// UIPanel_TeamSetting handles the equip.
		button_Equip.isEnabled = false;
		
		PanelRoot.Get<UIPanel_TeamSetting>().OnEquip_TeamDeckEffect((int)teamDeckEffectInfo.Index);
	}
}
