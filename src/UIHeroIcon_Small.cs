/*
 * Shows a compact hero portrait with a class badge. Assigning heroInfo redraws it at once.
 * Clicking opens the simple hero-info popup once the scene's notice has ended, a hero is set, and
 * the touch lock is acquired.
 */
using UnityEngine;

public class UIHeroIcon_Small : MonoBehaviour
{
	// Hero Frame
	public		UITextureFromAssetBundle		sprite_Item;
	public		GameObject						ClassIcon;
	public		bool							ShowHeroPopUp	= true;

	private 	HeroInfo m_heroInfo = null;

	/// <summary>
	/// The setter calls UpdateInfo, so every assignment, including null, redraws the icon.
	/// </summary>
	public	HeroInfo	heroInfo {
		get {
			return m_heroInfo;
		}
		set {
			m_heroInfo			= value;
			UpdateInfo();
		}
	}

	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
	}

	void OnEnable()
	{
	}

	#region UIEventHandeler




	#endregion

	private void OnButton_Click()
	{

        // Clicks are ignored until the character-select scene reports its notice as finished. This
        // needs SceneState_SelectChar.instance to exist.
        if (SceneState_SelectChar.instance.isAfterNoticeEnded == false)
        {
            return;
        }

        if (null == m_heroInfo)
        {
            return;
        }

        // The touch lock is taken only after the checks above pass. If it cannot be taken, the
        // popup is not opened.
        if( false == UITouchBlocker.TryLock(string.Empty) ) {
			return;
		}
		
		if (ShowHeroPopUp) {
			PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup> ().heroInfo = m_heroInfo;
		}
	}

	public void UpdateInfo()
	{
		// A null hero hides the class badge and sets the sprite to the fixed name "000".
		if (null == m_heroInfo) {
			ClassIcon.SetActive(false);
			sprite_Item.spriteName	= "000";
			return;
		}

		ClassIcon.SetActive(true);
		// Passes the hero record and its essence step, narrowed to a byte, to the class badge.
		ClassIcon.GetComponent<UIClassIcon> ().SetHeroClass (this.m_heroInfo.recordHeroInfo, (byte)this.m_heroInfo.EssenceStemp_Step);
		sprite_Item.spriteName	= m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
	}


}
