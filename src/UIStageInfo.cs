/*
 * Displays one stage's name and its enabled or cleared sprite, refreshed only when the object is
 * enabled.
 */
using UnityEngine;

public class UIStageInfo : MonoBehaviour
{
	public UILabel		label_StageName		= null;
	public GameObject	sprite_Enable		= null;
	public GameObject	sprite_Clear		= null;
	public GameObject	sprite_Lock			= null;
	public UIButton		Button_Enter		= null;

	private	StageManager.Stage			m_StageInfo		= null;	

	public StageManager.Stage StageInfo
	{
		get
		{
			return(m_StageInfo);
		}

		set
		{
			m_StageInfo	= value;
		}
	}

	void Awake()
	{	
		GameObject	tmepObject	= GameObject.Find("Panel_StageList");

		if(null != tmepObject)
		{
		}
	}

	void OnEnable()
	{
		// Changing StageInfo while the object is active does not update the display; it updates on
		// the next enable.
		UpdateInfo();
	}

	/// <summary>
	/// With no stage assigned, nothing changes. Otherwise the lock sprite is always hidden and the
	/// enter button is enabled. A cleared stage shows the clear sprite in place of the enable
	/// sprite.
	/// </summary>
	void UpdateInfo()
	{
		if(null != m_StageInfo)
		{
			sprite_Enable.SetActive(true);
			sprite_Clear.SetActive(false);
			sprite_Lock.SetActive(false);
			Button_Enter.isEnabled = true;

			if(true == m_StageInfo.isClear)
			{
				sprite_Clear.SetActive(true);
				sprite_Enable.SetActive(false);
			}

			label_StageName.text	= m_StageInfo.stageInfo.Name;
		}
	}


	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnRelease_Button_Enter()
	{
	}
}
