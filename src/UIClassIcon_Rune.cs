/*
 * Draws a rune's class as up to seven stars laid out on a hand-tuned arc. RuneClassMax only stores
 * the maximum, while setting RuneClass stores the class and redraws, so the maximum must be set
 * first for a change to show. Update_ClassIcon places the first runeClassMax stars, activates
 * exactly those, and tints stars below runeClass white and the rest grey.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClassIcon_Rune : MonoBehaviour
{
	public List<GameObject> StarList = new List<GameObject>();
	
	private int runeClassMax = 4;
	private int runeClass = 1;
	/// <summary>
	/// No redraw here; a new maximum takes effect on the next RuneClass set or Refresh.
	/// </summary>
	public int RuneClassMax { get { return runeClassMax; } set { runeClassMax = value; }}
	public int RuneClass { get { return runeClass; } set { runeClass = value; Update_ClassIcon(); } }
	

	void Update_ClassIcon()
	{
		
		// Each case places stars symmetrically about x 0 with the outer ones higher, so the row
		// bends upward at its ends; z is kept from each star. A maximum outside 1 to 7 leaves
		// positions as they were, and StarList needs at least runeClassMax entries.
		switch(runeClassMax)
		{
		case 1:
			StarList[0].transform.localPosition = new Vector3(0.0f, 0.0f, StarList[0].transform.localPosition.z);
			break;
		case 2:
			StarList[0].transform.localPosition = new Vector3(-8.0f, 1.4f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition = new Vector3(8.0f,  1.4f, StarList[1].transform.localPosition.z);
			break;
		case 3:
			StarList[0].transform.localPosition = new Vector3(-14.0f, 5.0f , StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition = new Vector3(0.0f,   0.0f , StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition = new Vector3(14.0f,  5.0f, StarList[2].transform.localPosition.z);
			break;
		case 4:
			StarList[0].transform.localPosition = new Vector3(-20.0f, 9.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition = new Vector3(-8.0f,  1.4f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition = new Vector3(8.0f,   1.4f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition = new Vector3(20.0f,  9.0f, StarList[3].transform.localPosition.z);
			break;
		case 5:
			StarList[0].transform.localPosition = new Vector3(-24.0f, 17.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition = new Vector3(-14.0f,  5.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition = new Vector3(0.0f,    0.0f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition = new Vector3(14.0f,   5.0f, StarList[3].transform.localPosition.z);
			StarList[4].transform.localPosition = new Vector3(24.0f,  17.0f, StarList[4].transform.localPosition.z);
			break;
		case 6:
			StarList[0].transform.localPosition = new Vector3(-26.0f, 23.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition = new Vector3(-20.0f,  9.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition = new Vector3(-8.0f,   1.4f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition = new Vector3(8.0f,    1.4f, StarList[3].transform.localPosition.z);
			StarList[4].transform.localPosition = new Vector3(20.0f,   9.0f, StarList[4].transform.localPosition.z);
			StarList[5].transform.localPosition = new Vector3(26.0f,  23.0f, StarList[5].transform.localPosition.z);
			break;
		case 7:
			StarList[0].transform.localPosition = new Vector3(-28.0f, 30.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition = new Vector3(-24.0f, 17.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition = new Vector3(-14.0f,  5.0f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition = new Vector3(0.0f,    0.0f, StarList[3].transform.localPosition.z);
			StarList[4].transform.localPosition = new Vector3(14.0f,   5.0f, StarList[4].transform.localPosition.z);
			StarList[5].transform.localPosition = new Vector3(24.0f,  17.0f, StarList[5].transform.localPosition.z);
			StarList[6].transform.localPosition = new Vector3(28.0f,  30.0f, StarList[6].transform.localPosition.z);
			break;
		}
		
		// Stars past the maximum are deactivated, so a longer list shows only the placed stars.
		for(int i = 0; i < StarList.Count; ++i)
		{
			if ( i < runeClassMax )
			{
				StarList[i].SetActive(true);
			}
			else 
			{
				StarList[i].SetActive(false);
			}
		}
		
		// Colour is set on every star, active or not: with runeClass 2 and maximum 4, stars 0 and
		// 1 are white and stars 2 and 3 grey at 0.3 per channel.
		for(int j = 0; j < StarList.Count; ++j)
		{
			if ( j < runeClass )
			{
				StarList[j].GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				StarList[j].GetComponent<UISprite>().color = new Color(0.3f, 0.3f, 0.3f);
			}
		}
	}

	public void Refresh()
	{
		// Resets to one lit star and redraws with the current maximum.
		runeClass = 1;
		Update_ClassIcon();
	}
}
