using UnityEngine;

/// <summary>
/// Shown when the VIP grade went up: the new grade, closed by its button.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Confirm_VIP", "Anchor_Center")]
public class UIPanel_Message_Confirm_VIP : MonoBehaviour
{
	public UILabel Label_Grade;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Confirm_VIP>(this);
		UndoRoot.StackPanel<UIPanel_Message_Confirm_VIP>(this);
	}

	void OnEnable()
	{
		if (Label_Grade != null)
			Label_Grade.text = ((int)VIPManager.instance.Vip_grade).ToString();
	}

	void OnClick_Confirm()
	{
		PanelRoot.Hide(this);
	}
}
