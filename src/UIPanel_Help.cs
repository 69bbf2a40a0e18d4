/*
 * Shows a guide image for one help topic at a time and keeps the grid's topic items in step with
 * the current choice. On wake the panel calls PanelRoot.Register and UndoRoot.StackPanel, then
 * marks Random_LevelUp as the selected topic. Clicking an item changes the image's sprite and
 * sends the new topic to every active grid child. The close button hides the panel through
 * PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_Help", "Anchor_Center")]
public class UIPanel_Help : MonoBehaviour
{
    /// <summary>
    /// Topics map in declaration order to sprites guide_st01 through guide_st07 in OnClick_Item, so
    /// Rune, the sixth value, shows guide_st06.
    /// </summary>
    public enum eHelpType
    {
        Random_LevelUp,
        Enchant,
        Evolution,
        Random_Evolution,
        Transcendence,
        Rune,
        Supporters
    }

    [SerializeField]
    UITextureFromAssetBundle m_Contents;
    [SerializeField]
    GameObject m_Grid;

    //==============================================================================//

    #region [Init]

    void Awake()
    {
        PanelRoot.Register ( this, null );
        UndoRoot.StackPanel(this, false);

        // Inactive children are skipped. Each active child needs a SetActiveItem receiver, or
        // Unity's default SendMessage option logs an error.
        foreach(Transform go in m_Grid.transform)
        {
            if(!go.gameObject.activeInHierarchy)
                continue;

            go.SendMessage ( "SetActiveItem", eHelpType.Random_LevelUp );
        }
    }

    #endregion

    //==============================================================================//

    #region [Callback]

    public void OnClick_Item(eHelpType type)
    {
        // A value outside the listed cases leaves the current sprite unchanged, but it is still
        // sent to the grid below.
        switch(type)
        {
        case eHelpType.Random_LevelUp:
            m_Contents.spriteName = "guide_st01";
            break;
        case eHelpType.Enchant:
            m_Contents.spriteName = "guide_st02";
            break;
        case eHelpType.Evolution:
            m_Contents.spriteName = "guide_st03";
            break;
        case eHelpType.Random_Evolution:
            m_Contents.spriteName = "guide_st04";
            break;
        case eHelpType.Transcendence:
            m_Contents.spriteName = "guide_st05";
            break;
        case eHelpType.Rune:
            m_Contents.spriteName = "guide_st06";
            break;
        case eHelpType.Supporters:
            m_Contents.spriteName = "guide_st07";
            break;
        }

        foreach(Transform go in m_Grid.transform)
        {
            if(!go.gameObject.activeInHierarchy)
                continue;

            go.SendMessage ( "SetActiveItem", type );
        }
    }

    // Button
    public void OnClick_Button_Close()
    {
        PanelRoot.Hide ( this );
    }

    #endregion

    //==============================================================================//
}
