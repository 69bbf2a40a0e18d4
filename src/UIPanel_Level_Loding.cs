/*
 * Shows the level loading panel with a progress bar and brings up a shared loading panel next to
 * it, hiding that panel again when this one is destroyed.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelLodingPanel", "Anchor_Center")]
public class UIPanel_Level_Loding : MonoBehaviour
{
	public UILabel tipLabel;
	public UISlider lodingProgressBar;

	public float loadingValue
	{
		set
		{
			lodingProgressBar.sliderValue = value;
		}
	}


	private void Awake()
	{
		PanelRoot.Register(this);
		UIPanel_Loading loading = PanelRoot.Show<UIPanel_Loading>();
		Vector3 position = loading.transform.localPosition;
		// Offsets the shared loading panel's z by 10 from this panel's, so the two panels sit at
		// different depths.
		position.z = transform.localPosition.z + 10f;
		loading.transform.localPosition = position;
		loading.Show();
	}

	private void OnDestroy()
	{
		PanelRoot.Hide<UIPanel_Loading>();
	}

}
