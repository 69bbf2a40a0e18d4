/*
 * Shows one rune's sprite, class and text in a popup, and setting runeInfo redraws it. Gold-type
 * runes use the large rune widgets and hide the normal ones, and every other type does the
 * opposite. Both paths then write the rune's name and description into the labels.
 */
using UnityEngine;
using System;

//! Rune리스트
[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitRuneInfo_Popup", "Anchor_Center")]
public class UIPanel_VisitRuneInfo_Popup : MonoBehaviour {
    public UILabel Label_Name = null;
    public UILabel Label_Stat = null;

    public GameObject rune = null;
    public GameObject rune_big = null;

    public UITextureFromAssetBundle sprite_Rune = null;
    public UITextureFromAssetBundle sprite_RuneBig = null;

    public UIClassIcon_Rune runeClass = null;
    public UIClassIcon_Rune runeClass_big = null;

    RuneInfo m_runeInfo = null;
    public RuneInfo runeInfo {
        get {
            return m_runeInfo;
        }
        set {
            m_runeInfo = value;
            UpdateRuneInfo();
        }
    }

    void Awake() {
        PanelRoot.Register(this);
        UndoRoot.StackPanel(this);
    }

    /// <summary>
    /// A null rune leaves the popup showing whatever it last drew.
    /// </summary>
    void UpdateRuneInfo() {
        if (m_runeInfo == null)
            return;

        if (m_runeInfo.recordRuneInfo.Type == GameData.Record_Rune_Info.eType.gold) {
            // Only one of the two rune groups is visible at a time; activeSelf is checked so that
            // SetActive runs only when the state actually changes.
            if (rune.activeSelf == true)
                rune.SetActive(false);

            sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
            runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
            runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;
            if (rune_big.activeSelf == false)
                rune_big.SetActive(true);

        }
        else {
            if (rune_big.activeSelf == true)
                rune_big.SetActive(false);

            sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
            runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
            runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;
            if (rune.activeSelf == false)
                rune.SetActive(true);

        }
       

        Label_Name.text = m_runeInfo.recordRuneInfo.Name;
        Label_Stat.text = m_runeInfo.recordRuneInfo.desc;
    }

    /// <summary>
    /// Hides this popup instance directly rather than looking it up by type.
    /// </summary>
    void OnClick_Exit() {
        PanelRoot.Hide(this);
    }
}
