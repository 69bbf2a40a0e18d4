/*
 * Registers the tutorial guide-comment panel with PanelRoot and hides its comment until used.
 * isStarted becomes true once Start has run.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelTutorialGuideCommentPanel", "Anchor_Center")]
class UIPanel_LevelTutorialGuideComment : MonoBehaviour
{
	public UIGuideComment guideComment;

    /// <summary>
    /// Lets callers wait until Start has run before using the panel.
    /// </summary>
    public bool isStarted { get; protected set; }

    void Awake()
    {
        PanelRoot.Register<UIPanel_LevelTutorialGuideComment>(this);

        guideComment.gameObject.SetActive(false);
    }

    void Start()
    {
        isStarted = true;
    }
}
