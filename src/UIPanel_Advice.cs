/*
 * Shows a random advice popup and can send the player to the matching screen. Start picks an index
 * from a range that depends on the player's level. It shows either the single OK button (index 0)
 * or the button pair, casts the index to the advice kind and fills the labels from locale keys.
 * Yes calls GoState to open the target screen and then hides the panel. No only hides it, and
 * blockClick lets only the first click act.
 */
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_Advice", "Anchor_Center")]	
public class UIPanel_Advice : MonoBehaviour
{
	public UILabel Label_messageTxt;
    public UILabel Label_BtnTxt;
    public GameObject Buttons;
    public GameObject Button_OK;

	private bool blockClick = false;
	/// <summary>
	/// Random.Range with int bounds excludes the maximum. Players below level 6 therefore draw 0..2
	/// (eAdvice, eGachaHero, eTeamSetting), and everyone else draws 0..4, which covers every kind
	/// except eMax.
	/// </summary>
	private int lv5_rangeMAx = 3;
	private int rangeMAx = 5;

	private enum eTypeAdvice
	{
		eAdvice,
		eGachaHero,
		eTeamSetting,
		eGachaRune,
		eRuneSetting,
		eMax,
	}

	/// <summary>
	/// Start overwrites this from the random index before UpdateInfo or GoState read it.
	/// </summary>
	private eTypeAdvice currentType = eTypeAdvice.eRuneSetting;

	private void Awake()
	{
		PanelRoot.Register(this);

		UndoRoot.StackPanel(this);
	}

	// Use this for initialization
	void Start () 
	{
		int index = 0;
		if (Player_Info.instance.Lv < 6)
		{
			index = UnityEngine.Random.Range(0, lv5_rangeMAx);
		}
		else
		{
			index = UnityEngine.Random.Range(0, rangeMAx);
		}

		// Index 0 is eAdvice, which GoState has no destination for, so it gets only the OK button.
		if (index == 0)
		{
			Button_OK.SetActive(true);
		}
		else
		{
			Buttons.SetActive(true);
		}

		// The cast relies on the enum members being numbered from 0 in declaration order.
		currentType = (eTypeAdvice)index;

		UpdateInfo();
	}

	private void OnClick_Yes()
	{
		if (blockClick)
		{
			return;
		}
		// blockClick is never reset here, so the panel reacts to one click only.
		blockClick = true;

		GoState();

		PanelRoot.Hide(this);
	}

	private void OnClick_No()
	{
		if (blockClick)
		{
			return;
		}
		blockClick = true;

		PanelRoot.Hide(this);
	}

	private void UpdateInfo()
	{
		switch (currentType)
		{
			// eAdvice fills only the message label; Label_BtnTxt keeps whatever text the prefab
			// has.
			case eTypeAdvice.eAdvice:
			{
				Label_messageTxt.text = LocaleString.Find("Lobby.Advice.Advice.Message");
				break;
			}
			case eTypeAdvice.eGachaHero:
			{
				Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.GachaHero");
				Label_messageTxt.text = LocaleString.Find("Lobby.Advice.GachaHero.Message");
                break;
			}
			case eTypeAdvice.eTeamSetting:
			{
				Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.TeamSetting");
				Label_messageTxt.text = LocaleString.Find("Lobby.Advice.TeamSetting.Message");
				break;
			}
			case eTypeAdvice.eGachaRune:
			{
				Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.GachaRune");
                Label_messageTxt.text = LocaleString.Find("Lobby.Advice.GachaRune.Message");
                break;
			}
			case eTypeAdvice.eRuneSetting:
			{
				Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.RuneSetting");
                Label_messageTxt.text = LocaleString.Find("Lobby.Advice.RuneSetting.Message");
                break;
			}
			default:
			{
				break;
			}
		}
	}

	private void GoState()
	{
		// eAdvice and eMax reach default, so Yes only hides the panel for them.
		switch (currentType)
		{
			case eTypeAdvice.eGachaHero:
			{
				PanelRoot.Show<UIPanel_Store>().hero_Gacha_Tab_stand = true;
				break;
			}
			case eTypeAdvice.eTeamSetting:
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
				break;
			}
			case eTypeAdvice.eGachaRune:
			{
				PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eRune;
				break;
			}
			case eTypeAdvice.eRuneSetting:
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenRuneConvert();
				break;
			}
			default:
			{
				break;
			}
		}
	}
}
