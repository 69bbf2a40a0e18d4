/*
 * Check box bound to GameOption.autoTag. Clicking flips the option and redraws, and Start and
 * OnEnable redraw too, so a value changed elsewhere shows up whenever the box appears.
 * SetImageState shows either the checked or the unchecked sprite of each pair.
 */
using UnityEngine;

public class UICheckBox_Level_AutoTag : MonoBehaviour 
{
	[SerializeField]
	private UISprite				checkMarkImage = null;
	
	[SerializeField]
	private UISprite				uncheckMarkImage = null;		 

	[SerializeField]
	private UISprite				checkImage = null;
	
	[SerializeField]
	private UISprite				uncheckImage = null;				
	
	private void Awake()
	{	

	}
	
	// Use this for initialization
	void Start ()
	{
		SetImageState();
	}

	private void OnClick()
	{
		GameOption.autoTag = !GameOption.autoTag;
		SetImageState();
	}

	void OnEnable()
	{
		SetImageState();
	}

	public void SetImageState()
	{
		if(GameOption.autoTag)
		{
			checkMarkImage.gameObject.SetActive(true);
			uncheckMarkImage.gameObject.SetActive(false);

			checkImage.gameObject.SetActive(true);
			uncheckImage.gameObject.SetActive(false);

		}
		else
		{
			checkMarkImage.gameObject.SetActive(false);
			uncheckMarkImage.gameObject.SetActive(true);

			checkImage.gameObject.SetActive(false);
			uncheckImage.gameObject.SetActive(true);			
		
		}

		// All four sprites are flagged as changed so NGUI redraws them after the swap.
		checkMarkImage.MarkAsChanged();
		uncheckMarkImage.MarkAsChanged();
		checkImage.MarkAsChanged();
		uncheckImage.MarkAsChanged();
		
	}	
	
}
