/*
 * Shows one hero with its portrait, enchant, level and exp, and animates its exp bar. Setting
 * LvUpHeroInfo calls UpdateInfo, which finds the player's hero by char_no and fills the labels.
 * OnEnable starts Coroutine_LevelUpEvent, which needs both the level-up info and the found hero,
 * so the property must be set before the object is enabled or the animation ends at once. The
 * coroutine replays the bar for each level from the start level to the end level, then fills it to
 * the final exp ratio, playing a sound and an effect when the level rose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIClearResult_Hero : MonoBehaviour 
{
	public UITextureFromAssetBundle sprite_Item;			//캐릭터 사진
	public UILabel label_LVnName;							//캐릭터 이름, 레벨
	public UILabel label_add;								//강화 수치
	public UILabel label_Progress;							//경험치 %
	public UISlider Progress_Level;							//슬라이드 바
	public GameObject FxTrans;                              //펑펑이펙트로 갈려지는트랜스폼 컴퍼넌트
	public GameObject LevelUp_UIFxPrefab;
	levelup_character_info lvUpheroInfo = null;
    HeroInfo heroInfo = null;

	void OnEnable()
	{
		StartCoroutine(Coroutine_LevelUpEvent());
	}

	public levelup_character_info LvUpHeroInfo 
	{
		set 
		{	
			lvUpheroInfo = value;
			UpdateInfo();
		}
		get 
		{
			return lvUpheroInfo;
		}
	}

	void UpdateInfo()
	{	
		if( lvUpheroInfo == null )
		{
			return;
		}

		// 내정보에서 해당 캐릭터를 가져온다.
        heroInfo = Player_Info.instance.FindHero(lvUpheroInfo.char_no);
		
		if(heroInfo == null)
		{
			return ;
		}
		
		sprite_Item.spriteName = heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		
		// Enchant level 0 shows no text; level 3 shows "+3".
		if(0 < heroInfo.enchant_lv)
			label_add.text = "+" +heroInfo.enchant_lv.ToString();
		else
			label_add.text = string.Empty;
		
		// A transcend step above 0 switches the level text's NGUI colour tag; the coroutine
		// repeats the same choice.
		if(heroInfo.transcend_Step > 0)
		{
			label_LVnName.text = "[B470FF]Lv."+ heroInfo.lv.ToString() + "[-] " + heroInfo.Name;
		}
		else
		{
			label_LVnName.text = "[ffff00]Lv."+ heroInfo.lv.ToString() + "[-] " + heroInfo.Name;
		}
		int iLevelUpExp =0;
		// 캐릭터 경험치 백분율
		if(heroInfo.lv >= heroInfo.Total_LvMax)
		{
			label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
			Progress_Level.sliderValue = 1.0f;
		}
		else
		{
			// The exp/needed text stays only when needed exp is 0; otherwise it is replaced by a
			// percent, e.g. 300 of 1200 gives slider 0.25 and "25 %".
			Player_Info.instance.GetLevelUpExp((int)heroInfo.lv, heroInfo.ExpInfoIndex, out iLevelUpExp);
			label_Progress.text = heroInfo.exp.ToString() + "/" + iLevelUpExp.ToString() + " EXP";
			if(iLevelUpExp == 0)
			{
				Progress_Level.sliderValue = 0.0f;
				return;
			}
			float f1 = iLevelUpExp * 1.0f;
			float f2 = heroInfo.exp * 1.0f;
			Progress_Level.sliderValue = f2 / f1;
			int percent = (int)(Progress_Level.sliderValue * 100f); 
			label_Progress.text = percent + " %";
		}
	}

	System.Collections.IEnumerator Coroutine_LevelUpEvent()
	{
		if (lvUpheroInfo == null)
			yield break;

		if (heroInfo == null)
			yield break;

		int iLevelUpExp = 0;
		// Needed exp is looked up for the hero's current level, and the final fill divides
		// char_exp_e by it.
		Player_Info.instance.GetLevelUpExp((int)heroInfo.lv, heroInfo.ExpInfoIndex, out iLevelUpExp);
		int percent = 0;
		
		float fCur = 0;
		
		// 보드마나 사용하면서 값이 증가했다.
		float time = 1.5f;
		if(lvUpheroInfo.char_level_s < lvUpheroInfo.char_level_e) 
		{			
			// The 1.5 s total is split over one segment per level passed plus the final fill:
			// levels 3 to 5 give 3 segments of 0.5 s each.
			float devid = (float)lvUpheroInfo.char_level_e - (float)lvUpheroInfo.char_level_s;
			devid += 1;
			time /= devid;
			int prelv = lvUpheroInfo.char_level_s;
			while(prelv < lvUpheroInfo.char_level_e )
			{
				if( heroInfo.transcend_Step > 0)
				{
					label_LVnName.text = "[B470FF]Lv."+ prelv.ToString() + "[-] " + heroInfo.Name;
				}
				else
				{
					label_LVnName.text = "[ffff00]Lv."+ prelv.ToString() + "[-] " + heroInfo.Name;
				}

				// Each passed level runs the bar through the factors from FixedLoops.SinFactor,
				// then resets it to 0 before the next level.
				foreach (float factor in FixedLoops.SinFactor(time))
				{
					Progress_Level.sliderValue = factor;
					percent = (int)(Progress_Level.sliderValue * 100f); 
					label_Progress.text = percent + "%";
					yield return new WaitForFixedUpdate();
				}
				++prelv;
				if(lvUpheroInfo.char_level_s < prelv)
					Progress_Level.sliderValue = 0.0f;
			}
			
			if( heroInfo.transcend_Step > 0)
			{
				label_LVnName.text = "[B470FF]Lv."+ prelv.ToString() + "[-] " + heroInfo.Name;
			}
			else
			{
				label_LVnName.text = "[ffff00]Lv."+ prelv.ToString() + "[-] " + heroInfo.Name;
			}
			yield return new WaitForFixedUpdate();
			// Reaching the level cap pins the bar full, plays the sound and spawns the effect
			// under FxTrans, then stops before the final fill.
			if( prelv >= heroInfo.Total_LvMax )
			{
				Progress_Level.sliderValue= 1.0f;
				label_Progress.text = LocaleString.Find("Common.LvMaxComplete");

				AudioManager.instance.PlayOneShot( 2, "enchant_success_normal", true );
				
				GameObject fxlv = (GameObject)GameObject.Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity);
				fxlv.transform.parent = FxTrans.transform;
				yield break;
			}
			// Zero needed exp fills the bar completely; otherwise char_exp_e 250 of 1000 gives
			// fCur 0.25, and each factor is scaled by it.
			if(iLevelUpExp == 0)
			{
				fCur = 1f;
				percent = 100;
			}
			else if(iLevelUpExp != 0)
			{	
				fCur = (lvUpheroInfo.char_exp_e * 1f) / (float)iLevelUpExp;
				percent = (int)(fCur * 100f);
			}
			
			foreach (float factor in FixedLoops.SinFactor(time))
			{
				Progress_Level.sliderValue = factor * fCur;
				percent = (int)(Progress_Level.sliderValue * 100f);
				label_Progress.text = percent + "%";
				yield return new WaitForFixedUpdate();
			}
			
			AudioManager.instance.PlayOneShot( 2, "enchant_success_normal", true );
			
			GameObject fx = (GameObject)GameObject.Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity);
			fx.transform.parent = FxTrans.transform;
		}
		//보드마나 사용하면서 변하지 않았다.
		else if(lvUpheroInfo.char_level_s == lvUpheroInfo.char_level_e)
		{
			// With no level change only the cap check and the final fill run, without sound or
			// effect; an end level below the start matches neither branch and nothing animates.
			if( lvUpheroInfo.char_level_e >= heroInfo.Total_LvMax )
			{
				label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				Progress_Level.sliderValue = 1.0f;
				yield break;
			}
			
			if(iLevelUpExp == 0)
			{
				fCur = 1f;
				percent = 100;
			}
			else if(iLevelUpExp != 0)
			{	
				fCur = (lvUpheroInfo.char_exp_e * 1f) / (float)iLevelUpExp;
				percent = (int)(fCur * 100f);
			}
			
			foreach (float factor in FixedLoops.SinFactor(time))
			{
				Progress_Level.sliderValue = factor * fCur;
				percent = (int)(Progress_Level.sliderValue * 100f);
				label_Progress.text = percent + "%";
				yield return new WaitForFixedUpdate();
			}						
		}
	}
}
