/*
 * Result popup for a skill that marks one slot. SkillNum's setter saves the slot and, depending on
 * horizontalMode, either shifts the panel to one of four fixed heights or enables the bubble for
 * that slot. PanelRoot gets the instance in Awake and hides it when the close button is clicked.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SkillDesc_SoulStone_Select_Result_Popup", "Anchor_Center")]
class UIPanel_SkillDesc_SoulStone_Select_Result_Popup:  MonoBehaviour {

	public UILabel	label_Name;
	public UILabel	label_Desc;

	public GameObject		bubble_Skill1;
	public GameObject		bubble_Skill2;
	public GameObject		bubble_Skill3;
	public GameObject		bubble_Skill_Right;
	public bool				horizontalMode = false;
	
	int skillNum;
	
	public int SkillNum
	{
		get { return skillNum; }
		// The value is stored even when neither layout path recognises it, so SkillNum still
		// returns it.
		set	{ 
			skillNum = value; 
			
			if( horizontalMode )
				UpdateHorizontalPostion();
			else
				Update_Bubble_Skill();
		}
	}

	void Awake()
	{	
		PanelRoot.Register<UIPanel_SkillDesc_SoulStone_Select_Result_Popup>(this);

	}

	void Start()
	{}

	void UpdateHorizontalPostion()
	{
		// The position is local, so the heights 75, -9, -88 and -172 are relative to the parent.
		if( skillNum == 1)
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 75f, gameObject.transform.localPosition.z);
		}
		else if( skillNum == 2)
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -9f, gameObject.transform.localPosition.z);
		}
		else if( skillNum == 3)
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -88f, gameObject.transform.localPosition.z);	
		}
		else if( skillNum == 4)
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -172f, gameObject.transform.localPosition.z);	
		}
	}
	
	public void Update_Bubble_Skill()
	{
		bubble_Skill1.SetActive(false);
		bubble_Skill2.SetActive(false);
		bubble_Skill3.SetActive(false);

		if( skillNum == 1 )
			bubble_Skill1.SetActive(true);
		else if( skillNum == 2 )
			bubble_Skill2.SetActive(true);
		else if( skillNum == 3 )
			bubble_Skill3.SetActive(true);
	}

	public void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
