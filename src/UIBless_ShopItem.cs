/*
 * Shows a shop entry's image, sold-out state and remaining days, and passes clicks to
 * UIPanel_BlessShop.BuyBless.
 */
using UnityEngine;

public class UIBless_ShopItem : MonoBehaviour
{
	public PackageItemInfo info;

	public UITextureFromAssetBundle shopTexture;

	public GameObject sprite_soldOut;

	public UILabel remaindDay;

	public bool IsSoldOut;

	private void Start()
	{
	}

	public void UpdateInfo()
	{
		shopTexture.spriteName = info.image_url;
		if (IsSoldOut)
		{
			sprite_soldOut.SetActive(value: true);
			GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			sprite_soldOut.SetActive(value: false);
			GetComponent<UIButton>().isEnabled = true;
		}
		// Remaining days are read from PlayerPrefs under a key built from shop number and user
		// number; a value of 0 or a missing key leaves the label text unchanged.
		string key = "RebateRemindDays" + info.shop_no + "_" + Player_Info.instance.User_no;
		int remainDays = PlayerPrefs.GetInt(key, 0);
		if (remainDays != 0)
		{
			remaindDay.text = string.Format(LocaleString.Find("Shop.Bless.RemainDays"), remainDays);
		}
	}

	private void OnClick_BuyBless()
	{
		// A sold-out entry never buys, even if the click handler is reached.
		if (!IsSoldOut)
		{
			PanelRoot.Get<UIPanel_BlessShop>().BuyBless((int)info.shop_no);
		}
	}
}
