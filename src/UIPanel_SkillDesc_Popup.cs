/*
 * Popup describing a skill, laid out by slot number. The SkillNum setter keeps the value and picks
 * one of two layouts from horizontalMode: a fixed vertical offset for slots 1 to 4, or one visible
 * bubble for slots 1 to 3. PanelRoot registers the panel in Awake and hides it on close.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_SkillDesc_Popup", "Anchor_Center")]
class UIPanel_SkillDesc_Popup:  MonoBehaviour {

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
		PanelRoot.Register<UIPanel_SkillDesc_Popup>(this);

	}

	void Start()
	{}
	
	/// <summary>
	/// For example, slot 2 moves the panel to y = -9 while its x and z stay the same, and a slot
	/// such as 5 changes nothing.
	/// </summary>
	void UpdateHorizontalPostion()
	{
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
		// Resetting before the checks means a new slot never leaves the previous bubble on.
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
