/*
 * Shows the formula's active effects as a grid of icon sprites that come from a fixed pool of
 * child sprites. Awake gathers and hides the children. Assigning formula calls Refresh to rebuild
 * the pool and then Build_SkillEffect to place an icon for each effect. FixedUpdate copies each
 * effect's lifeTime into its icon every physics step. Clicking an icon puts that effect's
 * description into noticeText: yellow for a buff, red otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISkillEffectStatus : MonoBehaviour
{
	public UINoticeText noticeText;
	
	/// <summary>
	/// Backing field for formula; set it only through the property so the pool is rebuilt and the
	/// icons are laid out again.
	/// </summary>
	Formula m_formula;

	/// <summary>
	/// Icons per grid row; iCnt % row gives the column and iCnt / row gives the row.
	/// </summary>
	public int	row							= 6;
	public Vector3 SkillEffectGab			= new Vector3(40, 0, 0);

	/// <summary>
	/// Filled once in Awake; this is the upper limit on how many effects can show at once.
	/// </summary>
	List<UICoolTimeSprite_SkillEffect> m_listSpriteSkillEffect	= new List<UICoolTimeSprite_SkillEffect>();

	/// <summary>
	/// Free icons. Build_SkillEffect takes new icons from index 0 and returns stale ones to the
	/// end.
	/// </summary>
	List<UISkillEffect> m_poolUISkillEffect							= new List<UISkillEffect>();
	/// <summary>
	/// Icons currently in use, keyed by the effect each one displays.
	/// </summary>
	Dictionary<Formula_Effect, UISkillEffect> m_dictionaryUISkillEffect	= new Dictionary<Formula_Effect, UISkillEffect>();

	/// <summary>
	/// Scratch list reused by Build_SkillEffect, first for the formula's effects and then for the
	/// stale keys.
	/// </summary>
	List<Formula_Effect> listKey										= new List<Formula_Effect>(32);


	public Formula formula
	{
		get { return m_formula;	}
		set	
		{
			// Refresh must run before Build_SkillEffect: it empties the dictionary, so every
			// effect is then treated as new and gets a fresh icon from the pool.
			m_formula = value;
			Refresh();
			Build_SkillEffect();
		}
	}

	void Awake()
	{
		UICoolTimeSprite_SkillEffect[] spriteSkillEffects	= GetComponentsInChildren<UICoolTimeSprite_SkillEffect>();
		foreach(UICoolTimeSprite_SkillEffect spriteSkillEffect in spriteSkillEffects)
		{
			m_listSpriteSkillEffect.Add(spriteSkillEffect);
			spriteSkillEffect.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Polls every fixed step until a Level and a player avatar exist, then ends without doing
	/// anything else.
	/// </summary>
	IEnumerator Start()
	{		
		while(true)
		{
			if(null != Level.instance && null != AvatarManager.instance.avatarPlayer)
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}
	}

	void FixedUpdate()
	{
		if(formula == null)
		{
			return;
		}

		if(null == m_dictionaryUISkillEffect)
		{
			return;
		}

		// The struct enumerator walks the dictionary without allocating; this only reads entries
		// and never adds or removes them.
		Dictionary<Formula_Effect, UISkillEffect>.Enumerator iter1					= m_dictionaryUISkillEffect.GetEnumerator();
		while(iter1.MoveNext())
		{			
			KeyValuePair<Formula_Effect, UISkillEffect> pairFormulaEffectUISkillEffect	= iter1.Current;
			pairFormulaEffectUISkillEffect.Value.coolTimeSprite.coolTime				= pairFormulaEffectUISkillEffect.Value.formulaEffect.lifeTime;
		}
	}

	/// <summary>
	/// Builds one UISkillEffect per child sprite, wires its click handler and hides it, so the pool
	/// holds every sprite again. It depends on Awake having filled m_listSpriteSkillEffect first.
	/// </summary>
	public void Refresh()
	{
		m_poolUISkillEffect.Clear();
		m_dictionaryUISkillEffect.Clear();

		for(int i=0; i<m_listSpriteSkillEffect.Count; i++)
		{				
			UICoolTimeSprite_SkillEffect spriteSkillEffect	= m_listSpriteSkillEffect[i];
			UISkillEffect uiSkillEffect						= new UISkillEffect();

			uiSkillEffect.formulaEffect						= null;
			uiSkillEffect.coolTimeSprite					= spriteSkillEffect;
			uiSkillEffect.coolTimeSprite.delegateOnClickEvent	= new UICoolTimeSprite_SkillEffect.Event_OnClick(OnClick_UICoolTimeSprite_Skilleffect);
			uiSkillEffect.coolTimeSprite.gameObject.SetActive(false);
			m_poolUISkillEffect.Add(uiSkillEffect);
		}
	}

	/// <summary>
	/// Marks every shown icon dead, then revives the ones whose effect is still in the formula and
	/// gives them the next slot index. New effects take a pooled icon. Icons still dead at the end
	/// go back to the pool.
	/// </summary>
	public void Build_SkillEffect()
	{
		if(null == formula)
		{
			return;
		}

		Dictionary<Formula_Effect, UISkillEffect>.Enumerator iter	= m_dictionaryUISkillEffect.GetEnumerator();
		while(iter.MoveNext())
		{
			UISkillEffect uiSkillEffect		= iter.Current.Value;
			uiSkillEffect.isAlive			= false;
		}

		listKey.Clear();

		int iPos										= 0;
		formula.GetUIFormulaEffectDatas(listKey);
		foreach(Formula_Effect formulaEffect in listKey)
		{
			if(m_dictionaryUISkillEffect.ContainsKey(formulaEffect))
			{
				m_dictionaryUISkillEffect[formulaEffect].isAlive					= true; 
				// Existing icons keep their sprite but can move to a new slot when earlier effects
				// are gone. For example, an effect that was in slot 3 becomes slot 1 if two
				// effects before it were removed.
				m_dictionaryUISkillEffect[formulaEffect].iCnt						= iPos++;
			}
			else
			{
				// When the pool runs out, later new effects in listKey get no icon until slots
				// free up.
				if(m_poolUISkillEffect.Count != 0)
				{
					UISkillEffect uiSkillEffect	= m_poolUISkillEffect[0];

					m_poolUISkillEffect.RemoveAt(0);

					uiSkillEffect.coolTimeSprite.gameObject.SetActive(true);
					uiSkillEffect.isAlive		= true;
					uiSkillEffect.formulaEffect	= formulaEffect;

					uiSkillEffect.coolTimeSprite.coolTime 						= formulaEffect.lifeTime;
					uiSkillEffect.coolTimeSprite.backgroundSprite.spriteName	= formulaEffect.effectInfo.SpriteName;

					// An unknown sprite name falls back to a fixed default icon and logs the
					// effect's index and the bad name.
					if(uiSkillEffect.coolTimeSprite.backgroundSprite.isValid == false)
					{
						Debug.LogWarning(string.Format("Invalid skilleffect sprite : effectinfo index = {0}, spriteName = {1}"
							, formulaEffect.effectInfo.Index
							, formulaEffect.effectInfo.SpriteName));
						uiSkillEffect.coolTimeSprite.backgroundSprite.spriteName	= "icon_debuff_magic_defense";
					}

					uiSkillEffect.iCnt							= iPos++;
					m_dictionaryUISkillEffect.Add(formulaEffect, uiSkillEffect);

					// Each new effect overwrites noticeText, so after one build the notice shows
					// the last new effect in listKey order.
					if(true == uiSkillEffect.formulaEffect.effectInfo.IsBuff)
					{
						noticeText.color												= Color.yellow;
					}
					else
					{
						noticeText.color												= Color.red;
					}
					noticeText.text													= uiSkillEffect.formulaEffect.GetDescString();
				}
				else
				{
					Debug.Log("m_poolUISkillEffect is empty!!");
					continue;
				}
			}
		}

		listKey.Clear();
		
		iter	= m_dictionaryUISkillEffect.GetEnumerator();
		while(iter.MoveNext())
		{
			UISkillEffect uiSkillEffect		= iter.Current.Value;
			if(uiSkillEffect.isAlive)
			{
				// Example: with row 6 and a gap of (40, 30), iCnt 7 gives column 7 % 6 = 1 and row
				// 7 / 6 = 1, so the position is (40, -30, 0).
				Vector3 vPos					= new Vector3(SkillEffectGab.x * (uiSkillEffect.iCnt % row),
				                                              -(SkillEffectGab.y * (uiSkillEffect.iCnt / row)), 
				                                              0);

				uiSkillEffect.coolTimeSprite.transform.localPosition	= vPos;
			}
			else
			{
				// Stale keys are collected here because entries cannot be removed from a
				// dictionary while it is being enumerated.
				listKey.Add(uiSkillEffect.formulaEffect);		
			}
		}

		for(int i=listKey.Count-1; i>=0; i--)
		{
			m_dictionaryUISkillEffect[listKey[i]].coolTimeSprite.gameObject.SetActive(false);
			m_poolUISkillEffect.Add(m_dictionaryUISkillEffect[listKey[i]]);
			m_dictionaryUISkillEffect.Remove(listKey[i]);
		}
	}

	/// <summary>
	/// Finds the shown icon whose sprite matches the clicked one; a click on a sprite not in the
	/// dictionary does nothing.
	/// </summary>
	public void OnClick_UICoolTimeSprite_Skilleffect(UICoolTimeSprite_SkillEffect i_spriteSkillEffect)
	{
		if(null == formula)
		{
			return;
		}

		Dictionary<Formula_Effect, UISkillEffect>.Enumerator iter	= m_dictionaryUISkillEffect.GetEnumerator();
		while(iter.MoveNext())
		{
			UISkillEffect uiSkillEffect		= iter.Current.Value;
			if(uiSkillEffect.coolTimeSprite == i_spriteSkillEffect)
			{
				if(true == uiSkillEffect.formulaEffect.effectInfo.IsBuff)
				{
					noticeText.color												= Color.yellow;
				}
				else
				{
					noticeText.color												= Color.red;
				}
				noticeText.text													= uiSkillEffect.formulaEffect.GetDescString();
				break;
			}
		}
	}
}
