/*
 * A larger store tile that only shows the package image and forwards taps to the store panel's
 * BuyPremium once a package is assigned.
 */
using UnityEngine;

public class UIPremium_ShopItem_Big : MonoBehaviour 
{
	public	UITextureFromAssetBundle shopTexture;
	public PackageItemInfo packageItemInfo
	{
		get;
		set;
	}

	void Start() {}
	public void UpdateInfo()
	{
		if(packageItemInfo == null)
			return;

		shopTexture.spriteName = packageItemInfo.image_url;
	}

	void OnClick_BuyPremium()
	{
		if(packageItemInfo == null)
			return;
		
		PanelRoot.Get<UIPanel_Store>().BuyPremium(packageItemInfo);
	}
}
