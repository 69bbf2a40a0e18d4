/*
 * Sets a sprite on TypeIcon according to a hero element type whenever HeroType is assigned.
 */
using UnityEngine;

public class UITypeIcon : MonoBehaviour
{
	public UISprite TypeIcon;

	private Hero_Formula_Info.eType heroType = Hero_Formula_Info.eType.Ice;

	/// <summary>
	/// Write-only; each assignment updates the sprite at once.
	/// </summary>
	public Hero_Formula_Info.eType HeroType
	{
		set
		{
			heroType = value;
			Update_TypeIcon();
		}
	}

	void Update_TypeIcon()
	{
		// A type not listed in these cases leaves the current sprite name unchanged.
		switch(heroType)
		{
		case Hero_Formula_Info.eType.Ice:
			{
				TypeIcon.spriteName = "character_frame_icon_c";
				break;
			}
		case Hero_Formula_Info.eType.Fire:
			{
				TypeIcon.spriteName = "character_frame_icon_f";
				break;
			}
		case Hero_Formula_Info.eType.Earth:
			{
				TypeIcon.spriteName = "character_frame_icon_e";
				break;
			}
		case Hero_Formula_Info.eType.Electric:
			{
				TypeIcon.spriteName = "character_frame_icon_n";
				break;
			}
		}
	}

	/// <summary>
	/// Clears the sprite but does not call Update_TypeIcon, so the icon stays blank until HeroType
	/// is assigned again.
	/// </summary>
	public void Refresh()
	{
		heroType			= Hero_Formula_Info.eType.Ice;
		TypeIcon.spriteName = string.Empty;
	}
}
