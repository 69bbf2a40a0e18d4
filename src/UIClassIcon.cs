/*
 * Shows a hero's class as a row of star sprites. SetHeroClass stores the class, the class maximum
 * and an essence step, then Update_ClassIcon positions and colours the stars from that state.
 * Stars below the class are lit, stars up to the maximum are shown dimmed or hidden depending on
 * showMax, and the rest are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClassIcon : MonoBehaviour
{
	public List<GameObject> StarList = new List<GameObject>();
	public bool center_align = true;
	public bool showMax = true;

	[SerializeField]
	float starWidth = 30;
	[SerializeField]
	string spriteStarON = "character_frame_star_on";
	[SerializeField]
	string spriteStarOFF = "character_frame_star_off";
	[SerializeField]
	Color maskColorStarOFF = new Color(1, 1, 1, 1);

	int heroClassMax = 6;
	int heroClass = 1;
	public int HeroClassMax { get { return heroClassMax; } }
	public int HeroClass { get { return heroClass; } }

	byte m_heroEssenceStempStep;

    public byte HeroEssenceStempStep
    {
        get { return m_heroEssenceStempStep; }
        set { m_heroEssenceStempStep = value; }
    }

	public void SetHeroClass(int newClass, int newClassMax)
	{
		heroClass = newClass;
        heroClassMax = newClassMax;
		Update_ClassIcon();
	}

	public void SetHeroClass(Record_Hero_Info recordHeroInfo, byte i_StempStep = 0)
	{
        // The step is stored before the other overload redraws, so the red tint uses the new
        // value.
        m_heroEssenceStempStep = i_StempStep;
        SetHeroClass((int)recordHeroInfo.HeroDescInfo.Class, recordHeroInfo.ClassMax);
	}
	
	void Update_ClassIcon()
	{
		// 센터 정렬을 할때
		if(center_align == true)
		{
			// Centres the row on x 0: starWidth 30 and maximum 6 give a start of -75, so stars sit
			// at -75, -45, -15, 15, 45 and 75. StarList must hold at least heroClassMax entries or
			// the index throws.
			float startPosX = (starWidth * -1) * (heroClassMax - 1) * 0.5f;
			for (int i = 0; i < heroClassMax; ++i)
			{
				GameObject star = StarList[i];
				Vector3 localPos = star.transform.localPosition;
				star.transform.localPosition = new Vector3(startPosX + i * starWidth, localPos.y, localPos.z);
			}
		}
		
		for(int i = 0; i < StarList.Count; ++i)
		{
			GameObject star = StarList[i];
			if ( i < heroClass)
			{
				UISprite icon = star.GetComponent<UISprite>();
				icon.spriteName = spriteStarON;
                // Integer division: a step of 5 gives 2, so the first two lit stars turn red and
                // the rest stay white.
                if (m_heroEssenceStempStep / 2 > i)
                {
                    icon.color = Color.red;
                }
                else
                {
                    icon.color = Color.white;
                }
				star.SetActive(true);
			}
			else
			{
				// Unlit stars past the maximum, or every unlit star when showMax is false, are
				// hidden; the others show the off sprite tinted with maskColorStarOFF.
				if (showMax == false || i >= heroClassMax)
				{
					star.SetActive(false);
				}
				else
				{
					UISprite icon = star.GetComponent<UISprite>();
					icon.spriteName = spriteStarOFF;
					icon.color = maskColorStarOFF;
					star.SetActive(true);
				}
			}
		}
	}

	public void Refresh()
	{
	}
}
