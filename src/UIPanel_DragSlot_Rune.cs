/*
 * Shows a dragged rune, using the same show and hide lifecycle as UIPanel_DragSlot: hidden in
 * Start, tweens and sound on enable, reset on disable. Gold runes are drawn with the big rune
 * objects, and all other types with the small ones.
 */
using UnityEngine;

public class UIPanel_DragSlot_Rune : MonoBehaviour
{
	public GameObject rune;
	public GameObject rune_big;

	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_BigRune;
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;

	private RuneInfo m_runeInfo;
	private TweenAlpha tweenalpha;
	private TweenScale tweenscale;


	[SerializeField]
	private string soundShow = string.Empty;
	[SerializeField]
	private int soundChannel = 2;
	[SerializeField]
	private string soundHide = string.Empty;
	public RuneInfo runeInfo
	{
		set
		{
			m_runeInfo = value;
		}
		get
		{
			return m_runeInfo;
		}
	}

	void Awake()
	{
		tweenalpha = GetComponent<TweenAlpha>();
		tweenscale = GetComponent<TweenScale>();
	}

	void Start()
	{
		this.gameObject.SetActive(false);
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

	public void ShowDragImage(RuneInfo input_runeInfo)
	{
		if (this.gameObject.activeSelf == false)
		{
			this.gameObject.SetActive(true);
		}

		runeInfo = input_runeInfo;
		UpdateInfo();
	}

	public void UpdateInfo()
	{
		// A null rune hides both sprite objects but leaves the slot itself active, unlike the hero
		// slot.
		if (m_runeInfo == null)
		{
			sprite_Rune.gameObject.SetActive(false);
			sprite_BigRune.gameObject.SetActive (false);
			return;
		}

		// After an update, only the variant that matches the rune type is turned on. The
		// activeSelf checks skip SetActive calls when the state is already correct.
		if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
		{
			if (rune.activeSelf == true)
			{
				rune.SetActive(false);
			}
			sprite_BigRune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			// The class maximum is set before the current class on the icon of the variant in use.
			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

			if (rune_big.activeSelf == false)
			{
				rune_big.SetActive(true);
			}
		}		
		else
		{
			if (rune_big.activeSelf == true)
			{
				rune_big.SetActive(false);
			}

			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;

			if (rune.activeSelf == false)
			{
				rune.SetActive(true);
			}
		}
	}
}
