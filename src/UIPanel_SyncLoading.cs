/*
 * A loading overlay whose sprite spins continuously. HideBG is read only in Start, so it must be
 * set before the first frame.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_SyncLoading", "Anchor_Center")]
public class UIPanel_SyncLoading : MonoBehaviour
{
	public GameObject BG;
	public UISprite loadingSprite;

	private bool hideBG = false;

	public bool HideBG
	{
		set{ hideBG = value; }
	}

	void Awake()
	{
		name = "Panel_SyncLoading";
		PanelRoot.Register<UIPanel_SyncLoading>(this);
	}


	void Start()
	{
		if(hideBG == true)
		{
			BG.SetActive(false);
		}
		else
		{
			BG.SetActive(true);
		}
	}

	void Update()
	{
		// Turns by a negative angle around the forward axis, which is clockwise on screen. At 120
		// degrees per second, one full turn takes three seconds.
		loadingSprite.gameObject.transform.Rotate(Vector3.forward, -120.0f * Time.deltaTime);
	}
	
}
