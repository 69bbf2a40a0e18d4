/*
 * Shows a skill popup that marks one skill slot. Setting SkillNum stores the slot and, depending
 * on horizontalMode, either moves the panel vertically or lights one of three bubbles, never both.
 * Awake registers the panel with PanelRoot, and the close button hides it there.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_SkillDesc_Evolution_Result_Popup", "Anchor_Center")]
class UIPanel_SkillDesc_Evolution_Result_Popup:  MonoBehaviour {

	public UILabel	label_Name;
	public UILabel	label_Desc;

	public GameObject		bubble_Skill1;
	public GameObject		bubble_Skill2;
	public GameObject		bubble_Skill3;
	public GameObject		bubble_Skill_Right;
	/// <summary>
	/// This is read only when SkillNum is set, so set it first; changing it afterwards re-applies
	/// nothing.
	/// </summary>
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
		PanelRoot.Register<UIPanel_SkillDesc_Evolution_Result_Popup>(this);

	}

	void Start()
	{}

	void UpdateHorizontalPostion()
	{
		// Only y changes: slot 1 puts the panel at 75 and slot 4 at -172, while any other value
		// leaves it in place.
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
		// All three bubbles are hidden first, so slot 0 or 4 leaves none visible.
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
