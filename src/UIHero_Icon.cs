/*
 * Draws a full hero icon: portrait, frame, type and class badges, level, enchant bonus and an
 * optional event marker. Assigning heroInfo redraws it at once. Clicking opens the simple
 * hero-info popup for heroes the player owns.
 */
using UnityEngine;

public class UIHero_Icon : MonoBehaviour
{
	// Hero Frame
	public		UITextureFromAssetBundle		sprite_Item;
    public UITextureFromAssetBundle sprite_Frame;
	public		GameObject						TypeIcon;
	public		GameObject						ClassIcon;

	// Hero LV
	public		UILabel							label_LV;
	public		UILabel							label_add;
    /// <summary>
    /// When set, the level label is left blank even for a valid hero.
    /// </summary>
    public		bool							hideLV					= false;
    /// <summary>
    /// Optional: a null reference is checked for, and the event marker is then skipped.
    /// </summary>
    public GameObject sprite_event;

    HeroInfo m_heroInfo = null;

	/// <summary>
	/// The setter calls UpdateInfo, so assigning null clears the icon.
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

	public	void		UpdateInfo()
	{
		// A null hero hides the badges, resets the portrait to "000", blanks both labels and hides
		// the event marker if it exists. The frame sprite is left unchanged.
		if (null == m_heroInfo) {
			ClassIcon.SetActive(false);
			sprite_Item.spriteName	= "000";
			TypeIcon.SetActive (false);

			label_LV.text			= string.Empty;
			label_add.text			= string.Empty;

            if (sprite_event != null)
            {
                sprite_event.SetActive(false);
            }

			return;
		}

		// 영웅의 타입별 아이콘
		TypeIcon.SetActive (true);
		ClassIcon.SetActive(true);
		this.TypeIcon.GetComponent<UITypeIcon>().HeroType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type ;
		this.ClassIcon.GetComponent<UIClassIcon>().SetHeroClass (this.m_heroInfo.recordHeroInfo, (byte)this.m_heroInfo.EssenceStemp_Step);
		sprite_Item.spriteName	= m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		sprite_Frame.spriteName	= m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;

		// 레벨
        if (hideLV)
        {
            label_LV.text = string.Empty;
        }
        else
        {
            label_LV.text = "Lv." + m_heroInfo.lv.ToString();
            // A positive transcend step colours the level purple; otherwise it is yellow.
            if (m_heroInfo.transcend_Step > 0)
            {
                label_LV.color = Player_Info.color_pupple;
            }
            else
            {
                label_LV.color = Player_Info.color_yellow;
            }
        }

		// The "+N" enchant text appears only for a positive enchant level.
		if (0 < m_heroInfo.enchant_lv) {
			label_add.text		= "+" + m_heroInfo.enchant_lv.ToString();
		} else {
			label_add.text		= string.Empty;
		}

        Update_Item_EventState();
    }

    void Update_Item_EventState()
    {
        if (m_heroInfo == null)
        {
            return;
        }

        if (null == sprite_event)
        {
            return;
        }

        // Any non-zero event_skill counts as an event hero.
        if (0 != m_heroInfo.event_skill)
        {
            sprite_event.SetActive(true);
        }
        else
        {
            sprite_event.SetActive(false);
        }
    }

    #endregion

    #region EventHandel
    void OnClickItem() {
        // The touch lock is attempted before the hero checks below.
        if( false == UITouchBlocker.TryLock(string.Empty) ) {
			return;
		}

        if (m_heroInfo == null)
            return;

        // Level 0 marks a hero the player does not own, so no popup opens.
        if (m_heroInfo.lv == 0)//인벤에 없던 별도 보여줄필요 없다
            return;

        PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup> ().heroInfo = m_heroInfo;
    }

    #endregion
}
