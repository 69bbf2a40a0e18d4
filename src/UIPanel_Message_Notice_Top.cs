/// <summary>
/// The notice shown at the top of the screen; it works as UIPanel_Message_Notice.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Notice_Top", "Anchor_Center")]
public class UIPanel_Message_Notice_Top : UIPanel_Message_Notice
{
}
