/*
 * Loading overlay registered under a fixed object name. HideBG must be set before Start, which
 * decides once whether the background shows.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Panel_AssetsLoading", "Anchor_Center" )]	
public class UIPanel_AssetsLoading : MonoBehaviour
{
	public GameObject BG;

	private bool hideBG = false;
	public bool HideBG 	{ set { hideBG = value; } }

	void Awake()
	{
		gameObject.name = "Panel_AssetsLoading";
		PanelRoot.Register(this);
	}

	void Start ()
	{
		if (hideBG)
		{
			BG.SetActive(false);
		}
		else
		{
			BG.SetActive(true);
		}
	}
}
