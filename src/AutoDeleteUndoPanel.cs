/*
 * Destruction removes the latest UndoRoot token for the panel type, unless UnlinkPanel ran during
 * undo.
 */
using UnityEngine;

public class AutoDeleteUndoPanel : MonoBehaviour 
{
    System.Type panelType;
    public void SetPanel(System.Type type, MonoBehaviour script)
    {
        panelType = type;
    }
    public void UnlinkPanel()
    {
        panelType = null;
    }
    void OnDestroy()
    {
        if (panelType == null)
            return;

        UndoRoot.RemovePanelFromStack(panelType);
    }
}
