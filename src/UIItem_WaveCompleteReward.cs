/*
 * Shows one wave-completion reward. Assigning waveCompleteReward redraws the entry: a null reward
 * hides both rune frames and clears the texts, and a rune reward is looked up in Table_Rune_Info
 * and drawn in the big frame when its type is gold, otherwise in the normal one, together with its
 * class and maximum class.
 */
using UnityEngine;

public class UIItem_WaveCompleteReward : cUIScrollListBase {
	
	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_BigRune;
	
	public GameObject rune;
	public GameObject rune_big;
	
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;
	
	
	public UILabel label_Name;
	public UILabel label_Desc;
	
	Record_WaveCompleteReward m_waveCompleteReward = null;
	public Record_WaveCompleteReward waveCompleteReward
	{
		get { return m_waveCompleteReward; }
		set{ m_waveCompleteReward = value; UpdateInfo(); }
	}
	
	void Awake()
	{
	}
	
	void Start()
	{
	}
	
	public void UpdateInfo()
	{
		if(waveCompleteReward == null)
		{
			rune.SetActive(false);
			rune_big.SetActive(false);
			
			label_Name.text = string.Empty;
			
			label_Desc.text = string.Empty;
			return;	
		}
		
		// Only rune rewards are drawn; other reward types keep whatever the row showed before.
		if(waveCompleteReward.type == Record_WaveCompleteReward.eRewardType.Rune)
		{
			Record_Rune_Info recordRuneInfo = GameKernel.GameKernel.GameDatabase.FindRecord("Table_Rune_Info", waveCompleteReward.value) as Record_Rune_Info;
			// An unknown rune leaves the previous display in place.
			if(recordRuneInfo == null)
			{
				return;	
			}
			
			label_Name.text = recordRuneInfo.Name;
			label_Desc.text = recordRuneInfo.desc;
			
			// The two frames are exclusive: the other one is hidden before this one is filled and
			// shown.
			if(recordRuneInfo.Type == Record_Rune_Info.eType.gold)
			{
				if(rune.activeSelf)
					rune.SetActive(false);
				
				sprite_BigRune.spriteName = recordRuneInfo.SpriteName;
				
				runeClass_big.RuneClassMax = (int)recordRuneInfo.ClassMax;
				runeClass_big.RuneClass = (int)recordRuneInfo.Class;
				
				if(!rune_big.activeSelf)
					rune_big.SetActive(true);
			}
			else
			{
				if(rune_big.activeSelf)
					rune_big.SetActive(false);
				
				sprite_Rune.spriteName = recordRuneInfo.SpriteName;
				
				runeClass.RuneClassMax = (int)recordRuneInfo.ClassMax;
				runeClass.RuneClass = (int)recordRuneInfo.Class;
				
				if(!rune.activeSelf)
					rune.SetActive(true);
			}
		}
	}
}
