/*
 * Shows a hero's portrait, frame, type and class icons, level, enchant and event marker. The slot
 * hides itself in Start. ShowDragImage activates it, which triggers OnEnable to play the alpha and
 * scale tweens and the optional show sound. Deactivation resets the tweens and plays the optional
 * hide sound.
 */
using UnityEngine;

public class UIPanel_DragSlot : MonoBehaviour
{
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Frame;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	public UILabel label_LV;
	public UILabel label_add;
	public GameObject sprite_event;

	private HeroInfo m_heroInfo;
	private TweenAlpha tweenalpha;
	private TweenScale tweenscale;


	[SerializeField]
	private string soundShow = string.Empty;
	[SerializeField]
	private int soundChannel = 2;
	[SerializeField]
	private string soundHide = string.Empty;

	public HeroInfo heroInfo
	{
		set
		{
			m_heroInfo = value;
		}
		get
		{
			return m_heroInfo;
		}
	}

	void Awake()
	{
		// Both tween components must be on this GameObject, because OnEnable and OnDisable use
		// them without null checks.
		tweenalpha = GetComponent<TweenAlpha>();
		tweenscale = GetComponent<TweenScale>();
	}

	void Start()
	{
		// Deactivating here also runs OnDisable, so a configured hide sound plays once at startup.
		this.gameObject.SetActive(false);
	}

	public void ShowDragImage(HeroInfo input_heroinfo)
	{
		// The slot is activated before the hero is set, so the show tweens start first. A null
		// hero then makes UpdateInfo deactivate it again.
		if (this.gameObject.activeSelf == false)
		{
			this.gameObject.SetActive(true);
		}

		heroInfo = input_heroinfo;
		UpdateInfo();
	}

	void OnEnable()
	{
		tweenalpha.Play(true);
		tweenscale.Play(true);

		if (string.IsNullOrEmpty(soundShow) == false)
		{
			AudioManager.instance.PlayOneShot(soundChannel, soundShow, true);
		}
	}

	void OnDisable()
	{
		tweenalpha.Reset();
		tweenscale.Reset();

		if (string.IsNullOrEmpty(soundHide) == false)
		{
			AudioManager.instance.PlayOneShot(soundChannel, soundHide, true);
		}
	}

	public void UpdateInfo()
	{
		// A null hero clears the labels and icons and hides the slot; sprite_Frame keeps its last
		// sprite.
		if (m_heroInfo == null)
		{
            ClassIcon.SetActive(false);
            sprite_Item.spriteName = "000";
            TypeIcon.SetActive(false);
			label_LV.text = string.Empty;
			label_add.text = string.Empty;
			sprite_event.SetActive(false);

			gameObject.SetActive(false);
			return;
		}

        TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        ClassIcon.GetComponent<UIClassIcon>().SetHeroClass( m_heroInfo.recordHeroInfo, 0 );
        sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
        sprite_Frame.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
        label_LV.text = "Lv." + m_heroInfo.lv.ToString();
        // The level label is purple after any transcend step and yellow otherwise. Enchant level 3
        // shows as "+3", and 0 shows nothing.
        if ((int)m_heroInfo.transcend_Step > 0)
        {
            label_LV.color = Player_Info.color_pupple;
        }
        else
        {
            label_LV.color = Player_Info.color_yellow;
        }
        if ((int)m_heroInfo.enchant_lv > 0)
        {
            label_add.text = "+" + m_heroInfo.enchant_lv.ToString();
        }
        else
        {
            label_add.text = string.Empty;
        }

		Update_Item_EventState();
	}


	void Update_Item_EventState()
	{
		if (m_heroInfo == null)
		{
			return;
		}

		// If sprite_event is not assigned, the event marker update is skipped.
		if (null == sprite_event)
		{
			return;
		}

		if (m_heroInfo.event_skill != HeroInfo.eEventSkill.None)
		{
			this.sprite_event.SetActive(true);
		}
		else
		{
			this.sprite_event.SetActive(false);
		}
	}
}
