/*
 * A result slot that shows either the rune a conversion produced or a placeholder for the expected
 * one. With a rune assigned, it draws that rune's own icon, class and max class. Without one, it
 * draws a placeholder sprite. The placeholder uses the expected type to choose the big or small
 * set, the expected class, and a max class read from the "RuneClassOpen" console value.
 */
using UnityEngine;
using System;

public class UIItem_RuneConvertSlot_Resurt : MonoBehaviour
{
	public GameObject			Rune;
	public UITextureFromAssetBundle			Sprite_Rune;
	public UIClassIcon_Rune			runeClass;
	
	public GameObject			Rune_Big;
	public UITextureFromAssetBundle			Sprite_Rune_Big;
	public UIClassIcon_Rune			runeClass_Big;
	
	
	RuneInfo					m_runeInfo;
	
	/// <summary>
	/// Defaults red and class 1, so a slot that is never configured shows the small placeholder at
	/// class 1.
	/// </summary>
	Record_Rune_Info.eType		expectationRuneType = Record_Rune_Info.eType.red;
	int							expectationRuneClass = 1;
	/// <summary>
	/// Setting the expectation does not redraw; UpdateInfo or a runeInfo assignment must follow for
	/// the placeholder to change.
	/// </summary>
	public Record_Rune_Info.eType	ExpectationRuneType
	{
		set
		{
			expectationRuneType = value;
		}
	}
	
	public int ExpectationRuneClass
	{
		set
		{
			expectationRuneClass = value;
		}
	}
	
    public RuneInfo	runeInfo
    {
        get { return m_runeInfo; }
        set
        {
			m_runeInfo = value;
			UpdateInfo();
        }
    }
	
	void	Awake()
	{	}
	
	void	Start()
	{
		
	}
	
	void	OnEnable()
	{
		
	}
	
	public	void	UpdateInfo()
	{
		// Read on every refresh, but only the placeholder branch uses it, as the max class.
		int value = (int)ConsoleValue.Find("RuneClassOpen");
		
		//	rune정보가 없으면 아이콘을 물음표
		if(m_runeInfo != null)
		{
			if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
			{
				if(Rune.activeSelf == true)
					Rune.SetActive(false);
				
				Sprite_Rune_Big.spriteName	=	m_runeInfo.recordRuneInfo.SpriteName;
				runeClass_Big.RuneClassMax	=	(int)	runeInfo.recordRuneInfo.ClassMax;
				runeClass_Big.RuneClass		=	(int)	runeInfo.recordRuneInfo.Class;
				if(Rune_Big.activeSelf == false)
					Rune_Big.SetActive(true);
			}
			else
			{
				if(Rune_Big.activeSelf == true)
					Rune_Big.SetActive(false);
				
				Sprite_Rune.spriteName		=	m_runeInfo.recordRuneInfo.SpriteName;
				runeClass.RuneClassMax		=	(int)	runeInfo.recordRuneInfo.ClassMax;
				runeClass.RuneClass			=	(int)	runeInfo.recordRuneInfo.Class;
				if(Rune.activeSelf == false)
					Rune.SetActive(true);
			}
		}
		else
		{
			if(expectationRuneType == Record_Rune_Info.eType.gold)
			{
				if(Rune.activeSelf == true)
					Rune.SetActive(false);
				
				Sprite_Rune_Big.spriteName	=	"rune_big_mis";
				runeClass_Big.RuneClassMax	=	value;
				runeClass_Big.RuneClass		=	expectationRuneClass;
				if(Rune_Big.activeSelf == false)
					Rune_Big.SetActive(true);
			}
			else
			{
				if(Rune_Big.activeSelf == true)
					Rune_Big.SetActive(false);
				
				Sprite_Rune.spriteName		=	"rune_mist";
				runeClass.RuneClassMax		=	value;
				runeClass.RuneClass			=	expectationRuneClass;
				if(Rune.activeSelf == false)
					Rune.SetActive(true);
			}
		}
	}
}
