/*
 * Shows one free-gem shop entry as a localized title followed by the entry's Index, plus a
 * localized description, and passes the entry to the store panel when clicked.
 */
using UnityEngine;


public class UIFreeGem_ShopItem : MonoBehaviour {
    public UILabel label_Title;
    public UILabel label_Desc;

    public ShopItemInfo shopItemInfo { get; set; }

    void Start()
    {
    }

    public void UpdateInfo()
    {
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;

        Update_GemInfo();
    }

    void Update_GemInfo()
    {
        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey) + " " + shopItemInfo.Index.ToString();
        label_Desc.text = LocaleString.Find(shopItemInfo.DescKey);
    }
    /// <summary>
    /// Hands the stored entry unchanged to the store panel's GemFreeGem.
    /// </summary>
    void OnClick_GetFreeGem()
    {
        PanelRoot.Get<UIPanel_Store>().GemFreeGem(shopItemInfo);
    }
}
