/*
 * Shows a skill's name and description; setting SkillNum either moves the whole panel to that
 * skill's row when horizontalMode is on or turns on the matching bubble otherwise, so
 * horizontalMode must be set before SkillNum.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/HeroBook/Panel_SkillDesc", UIPanelPrefabAttribute.eAnchor.Center)]
public class UIPanel_SkillDesc : MonoBehaviour
{
	public UILabel	label_Name;
	public UILabel	label_Desc;
	
	public GameObject bubble_Skill1;
	public GameObject bubble_Skill2;
	public GameObject bubble_Skill3;

	public GameObject bubble_Skill_Right;

	private int			skillNum;
	public int SkillNum
	{
		get { return skillNum; }
		set { 
			skillNum = value;
			if(horizontalMode)
				UpdateHorizontalPostion();
			else
				Update_Bubble_Skill();
		}
	}

	public bool horizontalMode = false;

	void Awake()
	{ 
		PanelRoot.Register<UIPanel_SkillDesc>(this);
	}
		
	void Start()
	{
	}

	/// <summary>
	/// Skills 1 to 4 set local y to 75, -9, -88 and -172, keeping x and z; any other number leaves
	/// the position unchanged.
	/// </summary>
	void UpdateHorizontalPostion()
	{
		if(skillNum == 1)
		{
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, 75.0f, gameObject.transform.localPosition.z);
		}
		else if(skillNum == 2)
		{
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, -9.0f, gameObject.transform.localPosition.z);
		}
		else if(skillNum == 3)
		{
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, -88.0f, gameObject.transform.localPosition.z);
		} // for 궁
		else if(skillNum == 4)
		{
			gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, -172.0f, gameObject.transform.localPosition.z);
		}
	}
	/// <summary>
	/// All three bubbles are hidden first, so a number outside 1 to 3, such as 4, leaves none
	/// visible.
	/// </summary>
	public void Update_Bubble_Skill()
	{
		bubble_Skill1.SetActive(false);
		bubble_Skill2.SetActive(false);
		bubble_Skill3.SetActive(false);
		
		if(skillNum == 1)
		{
			bubble_Skill1.SetActive(true);
			return;
		}
		else if(skillNum == 2)
		{
			bubble_Skill2.SetActive(true);
			return;
		}
		else if(skillNum == 3)
		{
			bubble_Skill3.SetActive(true);
			return;
		}
	}

	public void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
