/*
 * Shows a store package's image and remaining purchase count. Taps are forwarded to the store
 * panel's BuyPremium unless the package is unset or sold out. UpdateInfo must be called after
 * packageItemInfo is assigned. A quantity of 0 means no purchase limit.
 */
using UnityEngine;

public class UIPremium_ShopItem : MonoBehaviour
{
	public	UITextureFromAssetBundle	shopTexture;
	public	UILabel						label_Quantity;
	public	GameObject					sprite_soldOut;
	bool isSoldOut;
	public PackageItemInfo packageItemInfo
	{
		get;
		set;
	}
	public bool IsSoldOut { get { return isSoldOut; } }

	// Use this for initialization
	void Start ()
	{		
		isSoldOut = false;
	}
	
	public void UpdateInfo()
	{
		if(packageItemInfo == null)
			return;

		shopTexture.spriteName = packageItemInfo.image_url;
		
		// 수량
		if (0 == packageItemInfo.quantity)
		{
			// 수량 무제한
			isSoldOut = false;
			label_Quantity.gameObject.SetActive(true);
			label_Quantity.text = LocaleString.Find("Shop.Premium.BuyQuantity.Unlimited");
		}
		else
		{
			// 수량 유무
			int buyableQuantity = packageItemInfo.quantity - packageItemInfo.purchase_cnt;
			if (buyableQuantity <=0)
			{
				isSoldOut = true;
				sprite_soldOut.SetActive(true);
				label_Quantity.gameObject.SetActive(false);
				GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				isSoldOut = false;
				sprite_soldOut.SetActive(false);
				GetComponent<UIButton>().isEnabled = true;
				label_Quantity.gameObject.SetActive(true);
				label_Quantity.text = string.Format(LocaleString.Find("Shop.Premium.BuyQuantity"), buyableQuantity);
			}
		}

		// 상품 ID가 없으면 적용이 안된 상태이다. 출력하지 않는다.
		if(!string.IsNullOrEmpty(packageItemInfo.product_id))
		{
			shopTexture.enabled = true;
		}
	}

	void OnClick_BuyPremium()
	{
		if(packageItemInfo == null)
			return;
		
		if (isSoldOut == true)
			return;

		PanelRoot.Get<UIPanel_Store>().BuyPremium(packageItemInfo);
	}
}
