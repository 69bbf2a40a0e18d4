/*
 * Check box bound to GameOption.autoSupportersSpawn: a click flips the option, and Start and
 * OnEnable redraw so the box matches a value that changed while it was hidden. SetImageState
 * activates exactly one sprite of each checked/unchecked pair.
 */
using UnityEngine;

public class UICheckBox_Level_AutoSupportersSpawn : MonoBehaviour 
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
		GameOption.autoSupportersSpawn = !GameOption.autoSupportersSpawn;
		SetImageState();
	}

	void OnEnable()
	{
		SetImageState();
	}

	public void SetImageState()
	{
		if(GameOption.autoSupportersSpawn)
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

		// MarkAsChanged on all four sprites makes NGUI rebuild them after the active swaps.
		checkMarkImage.MarkAsChanged();
		uncheckMarkImage.MarkAsChanged();
		checkImage.MarkAsChanged();
		uncheckImage.MarkAsChanged();
		
	}	
	
}
