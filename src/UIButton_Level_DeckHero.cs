/*
 * Shows one deck hero on the level HUD. Assigning playHeroInfo fills the portrait, the type and
 * job icons and the level and upgrade labels, and it hides the cooldown overlay; after that,
 * fillAmount drives the overlay. A click reaches the hero deck panel only when the overlay is
 * empty and the level is in play. MoveComplete spawns a notice effect as a child of the button.
 */
using UnityEngine;

public class UIButton_Level_DeckHero : MonoBehaviour {
	public UIPanel_Level_HeroDeck		heroDeckPanel;		
	public UITextureFromAssetBundle		heroTexture;
	public UISprite						heroTypeSprite;
	public UISprite						heroJobSprite;
	public UISprite						coolTimeSprite;

	public UILabel						levelLabel;
	public UILabel						upgradeLevelLabel;

	protected Play_Hero_Info		m_playHeroInfo;
	
	/// <summary>
	/// Overlay fill doubles as the cooldown state: any value above zero shows the sprite, zero or
	/// below hides it, and enabled is only written when it actually changes.
	/// </summary>
	public float fillAmount {
		get {
			return coolTimeSprite.fillAmount;
		}
		set {
			coolTimeSprite.fillAmount = value;
			
			// cooltime enable
			if( 0.0f < coolTimeSprite.fillAmount )
			{
				if( coolTimeSprite.enabled == false )
				{
					coolTimeSprite.enabled = true;
				}
			}
			else
			{
				if( coolTimeSprite.enabled == true )
				{
					coolTimeSprite.enabled = false;
				}
			}
		}
	}
	public Play_Hero_Info playHeroInfo
	{
		get {
			return m_playHeroInfo;
		}
		set {
			// A null assignment is logged and ignored, so the previous hero and its visuals stay
			// in place.
			if( null == value )
			{
				Debug.LogError("null hero info");
				return;
			}
			
			m_playHeroInfo = value;
			
			heroTexture.spriteName		= m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			coolTimeSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

			heroTypeSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName;
			heroJobSprite.spriteName	= m_playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteJobIconName;

			coolTimeSprite.fillAmount	= 0.0f;
			coolTimeSprite.enabled		= false;
			
			// level
			int LvMax = (int)m_playHeroInfo.recordHeroInfo.LvMax + m_playHeroInfo.transcendLevelMax;
			// Max level adds the transcend cap to the record cap, e.g. 60 + 10 = 70, so level 70
			// reads "Lv.MAX"; any transcend step above zero switches the label to color_pupple.
			if( 0 < m_playHeroInfo.transcendStep )
			{
				levelLabel.color = Player_Info.color_pupple;
			}
			else
			{
				levelLabel.color = Player_Info.color_yellow;
			}
			if( LvMax != m_playHeroInfo.level )
			{
				levelLabel.text = "Lv." + m_playHeroInfo.level;
			}
			else
			{
				levelLabel.text = "Lv." + "MAX";
			}

			if( 0 != m_playHeroInfo.upgradeLevel )
			{
				// NGUI color markup wraps the "+N" text and [-] closes it; an upgrade level of 0
				// leaves the label empty.
				upgradeLevelLabel.text = "[00FF95]"+ "+" + m_playHeroInfo.upgradeLevel + "[-]";
			}
			else
			{
				upgradeLevelLabel.text = string.Empty;
			}
		}
	}	

	private void OnClick()
	{
		if( 0.0f < fillAmount )
			return ;
		
		if( Level.instance.state != Level.eState.InLevel )
			return;

		heroDeckPanel.OnClick_DeckHeroButton(this);
	}

	private void MoveComplete()
	{
		// notice button fx
		ResourceManager.instance
			.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Notice_Supporter_Button_Fx01", gameObject.transform, new Vector3(0.0f, 0.0f, -5.0f), true);
	}
}
