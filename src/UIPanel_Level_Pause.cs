/*
 * A pause overlay that registers with PanelRoot and the undo stack, freezes scaled time on Start
 * and sets it back to 1 on destroy. Its buttons, each gated by the touch lock, resume, open exit
 * or open settings.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelPausePanel", "Anchor_Center")]
public class UIPanel_Level_Pause : MonoBehaviour
{
    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Pause>(this);
        UndoRoot.StackPanel<UIPanel_Level_Pause>(this, true);
    }

    void Start()
    {
        Time.timeScale = 0f;
    }

    void OnDestroy()
    {
        // Time resumes only when this object is destroyed, not merely when it is hidden.
        Time.timeScale = 1f;
    }

    void OnButtonClick_Resume()
    {
        if (false == UITouchBlocker.TryLock())
        {
            return;
        }

        PanelRoot.Hide<UIPanel_Level_Pause>();
    }

    void OnButtonClick_Exit()
    {
        if (false == UITouchBlocker.TryLock())
        {
            return;
        }

        PanelRoot.Show<UIPanel_Level_Exit>();
    }

    void OnButtonClick_Setting()
    {
        if (false == UITouchBlocker.TryLock())
        {
            return;
        }

        PanelRoot.Show<UIPanel_Setting>();
    }
}
