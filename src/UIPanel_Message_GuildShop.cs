using UnityEngine;

/// <summary>
/// Asks before a guild shop purchase: the item's name, description and price, in guild points when
/// the master stocks the shop, in loyalty when a member buys. Yes hides the panel, then runs the
/// callback.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_GuildShop", "Anchor_Center")]
public class UIPanel_Message_GuildShop : MonoBehaviour
{
	public UILabel Label_Name;
	public UILabel Label_Desc;
	public UILabel Label_Price;
	public GameObject Icon_GuildPoint;
	public GameObject Icon_Loyalty;

	public delegate void on_Callback();
	private on_Callback _onYesCallBack;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_GuildShop>(this);
		UndoRoot.StackPanel<UIPanel_Message_GuildShop>(this, false);
	}

	public void SettingDatas(bool i_isMaster, GuildShopItem i_shopItem, on_Callback onYesCallBack)
	{
		_onYesCallBack = onYesCallBack;
		Label_Name.text = LocaleString.Find(i_shopItem.NameKey);
		Label_Desc.text = LocaleString.Find(i_shopItem.DescKey);
		Label_Price.text = ((int)(i_isMaster ? i_shopItem.ArrangeGuildPoint : i_shopItem.Price)).ToString("#,0");
		if (Icon_GuildPoint != null)
			Icon_GuildPoint.SetActive(i_isMaster);
		if (Icon_Loyalty != null)
			Icon_Loyalty.SetActive(!i_isMaster);
	}

	void OnClick_Yes()
	{
		if (UITouchBlocker.TryLock() == false)
			return;

		PanelRoot.Hide(this);
		if (_onYesCallBack != null)
			_onYesCallBack();
	}

	void OnClick_No()
	{
		if (UITouchBlocker.TryLock() == false)
			return;

		PanelRoot.Hide(this);
	}
}
