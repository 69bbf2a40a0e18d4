/*
 * Simple skill description popup. Assigning SkillNum records the slot and updates the layout at
 * once: in horizontalMode the panel's local y comes from four fixed offsets, otherwise one of
 * three bubbles is shown. Awake registers the panel with PanelRoot, and the close handler hides it
 * through PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_SkillDesc_Simple_Popup", "Anchor_Center")]
class UIPanel_SkillDesc_Simple_Popup:  MonoBehaviour {

	public UILabel	label_Name;
	public UILabel	label_Desc;

	public GameObject		bubble_Skill1;
	public GameObject		bubble_Skill2;
	public GameObject		bubble_Skill3;
	public GameObject		bubble_Skill_Right;
	/// <summary>
	/// The flag is checked on each SkillNum assignment, not when the flag itself changes.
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
		PanelRoot.Register<UIPanel_SkillDesc_Simple_Popup>(this);

	}

	void Start()
	{}
	
	void UpdateHorizontalPostion()
	{
		// Slot 3 gives y = -88. Values below 1 or above 4 match no branch and keep the current
		// position.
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

		// With slot 0 or 4, all bubbles stay hidden after the reset above.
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
