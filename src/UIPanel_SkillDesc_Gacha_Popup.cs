/*
 * Skill description popup whose SkillNum setter stores a slot number, then either moves the panel
 * on the y axis (horizontalMode) or activates the matching bubble. Awake registers the panel with
 * PanelRoot, and OnClick_Button_Close hides it through PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_SkillDesc_Gacha_Popup", "Anchor_Center")]
class UIPanel_SkillDesc_Gacha_Popup:  MonoBehaviour {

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
		// Every assignment re-runs the layout, even when the value is unchanged. The bubble path
		// leaves the panel position alone, and the horizontal path leaves the bubbles alone.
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
		PanelRoot.Register<UIPanel_SkillDesc_Gacha_Popup>(this);

	}

	void Start()
	{}
	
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
		bubble_Skill1.SetActive(false);
		bubble_Skill2.SetActive(false);
		bubble_Skill3.SetActive(false);

		// Only 1, 2 and 3 map to a bubble, and the reset above keeps at most one active.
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
