using UnityEngine;

/// <summary>
/// Stage-result notices that slide in over the result screen and leave by themselves like
/// UIPanel_Message_Notice; the point panels show the amount gained.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Notice_Slide", "Anchor_Center")]
public class UIPanel_Message_Notice_Slide : UIPanel_Message_Notice
{
}

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_GuildPoint_Slide", "Anchor_Center")]
public class UIPanel_Message_GuildPoint_Slide : UIPanel_Message_Notice
{
	public void ShowMessage(int i_iGuildPoint, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage("+" + i_iGuildPoint.ToString("#,0"), onFinishedCallBack, i_collider);
	}
}

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_ServicePoint_Slide", "Anchor_Center")]
public class UIPanel_Message_ServicePoint_Slide : UIPanel_Message_Notice
{
	public void ShowMessage(int i_iServicePoint, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage("+" + i_iServicePoint.ToString("#,0"), onFinishedCallBack, i_collider);
	}
}

/// <summary>
/// The icon of the point's colour is the typeIcons entry at the type's index.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_UserLvExtension_Slide", "Anchor_Center")]
public class UIPanel_Message_UserLvExtension_Slide : UIPanel_Message_Notice
{
	public GameObject[] typeIcons;

	public void ShowMessage(Record_UserLv_Extension_Info.eType i_type, int i_iPoint, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowIcon(typeIcons, (int)i_type);
		ShowMessage("+" + i_iPoint.ToString("#,0"), onFinishedCallBack, i_collider);
	}

	public static void ShowIcon(GameObject[] i_icons, int i_index)
	{
		if (i_icons == null)
			return;
		for (int i = 0; i < i_icons.Length; ++i)
		{
			if (i_icons[i] != null)
				i_icons[i].SetActive(i == i_index);
		}
	}
}

/// <summary>
/// The icon of the material is the materialIcons entry at the material's index.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Material_Slide", "Anchor_Center")]
public class UIPanel_Message_Material_Slide : UIPanel_Message_Notice
{
	public GameObject[] materialIcons;

	public void ShowMessage(Player_Info.eMaterial i_material, int i_iAmount, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		UIPanel_Message_UserLvExtension_Slide.ShowIcon(materialIcons, (int)i_material);
		ShowMessage("+" + i_iAmount.ToString("#,0"), onFinishedCallBack, i_collider);
	}
}

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_QuestCompleteNotice", "Anchor_Center")]
public class UIPanel_Message_QuestCompleteNotice : UIPanel_Message_Notice
{
}

/// <summary>
/// A notice sent by the operators over the chat server.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_ServerNotice", "Anchor_Top")]
public class UIPanel_Message_ServerNotice : UIPanel_Message_Notice
{
}
