/*
 * Registers the tutorial guide-dialog panel with PanelRoot, keeps its dialog hidden until Show
 * activates it, and flags isStarted after Start.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelTutorialGuideDialogPanel", "Anchor_Center")]
class UIPanel_LevelTutorialGuideDialog : MonoBehaviour
{
	public UIGuideDialog guideDialog;

    public bool isStarted { get; protected set; }

    void Awake()
    {
        PanelRoot.Register<UIPanel_LevelTutorialGuideDialog>(this);

        guideDialog.gameObject.SetActive(false);
    }

    void Start()
    {
        isStarted = true;
    }
}
