/*
 * Forwards touch presses and drags on the main level panel to the scene's input manager, and fades
 * the in-level UI panels as one group. Start gathers the UIPanels under five of the referenced
 * child panels into one list; the story panel is not among them. SetAlpha_GameUI works on that
 * list, so it only has an effect after Start has run. It also shows, hides or marks battle-panel
 * buttons, depending on whether the running level is a monster arena level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스킬버튼을 빼면 그냥 하위폴더로 넣어도 될 듯 정도이므로, 스킬버튼을 넣음.
/// 다른 패널 보일 때 스킬버튼이 안보이면 정리해야 함.
/// </summary>
public class UIPanel_Level_Main : MonoBehaviour
{
    public UIPanel_Level_Notice levelNoticePanel;
    public UIPanel_Level_Player playerPanel;
    public UIPanel_Level_Skill skillPanel;
    public UIPanel_Level_Battle battlePanel;
    public UIPanel_Level_HeroDeck heroDeckPanel;
    public UIPanel_Story storylPanel;

    /// <summary>
    /// Filled once in Start. GetComponentsInChildren without arguments skips inactive objects, so
    /// panels that are inactive at Start are never faded.
    /// </summary>
    List<UIPanel> listGameUIPanel = new List<UIPanel>();

	// Use this for initialization
	void Start () 
    {
        listGameUIPanel.AddRange(playerPanel.GetComponentsInChildren<UIPanel>());
        listGameUIPanel.AddRange(skillPanel.GetComponentsInChildren<UIPanel>());
        listGameUIPanel.AddRange(battlePanel.GetComponentsInChildren<UIPanel>());
        listGameUIPanel.AddRange(heroDeckPanel.GetComponentsInChildren<UIPanel>());
        listGameUIPanel.AddRange(levelNoticePanel.GetComponentsInChildren<UIPanel>());
    }	

    void OnPress(bool i_isPress)
    {
        // Without a current touch there is no position to report, so the press is dropped.
        if (UICamera.currentTouch == null)
        {
            return;
        }

        SceneState_Level.instance.inputManager.OnTouchFromDevice(UICamera.currentTouchID, i_isPress, UICamera.currentTouch.pos);
    }

    void OnDrag(Vector2 i_vDelta)
    {
        // Only the delta is sent, tagged with the same touch ID that the press used.
        SceneState_Level.instance.inputManager.OnDragFromDevice(UICamera.currentTouchID, i_vDelta);
    }

    void OnBoubleClick_MainPanel()
    {

    }

    /// <summary>
    /// Only panels active on their own object are changed; inactive ones keep their old alpha. An
    /// alpha below 1 counts as faded for the button marks: 0.5 hides them, and 1 shows them.
    /// </summary>
    public void SetAlpha_GameUI(float i_alpha)
    {
        foreach (var panel in listGameUIPanel)
        {
            if (true == panel.gameObject.activeSelf)
            {
                panel.alpha = i_alpha;
            }
        }

        //몬스터 아레나는 Arena 들어가기 전 연출용으로 일부러 Level을 불러와서 실행한다.
        if (null != Level.instance && Level.instance is Level_MonsterArena)
        {
            // A new controller is assigned on every call, not only on the first one.
            if (null != AvatarManager.instance.avatarPlayer)
                AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();

            //자동 공격은 강제적으로 활성화 시킨다.
            if (null != battlePanel)
            {
                // In the monster arena the auto-battle and auto-skill buttons are unchecked and
                // hidden, and only the AI button's mark follows the alpha.
                battlePanel.autoBattleButton.SetActiveCheckBoxButton(false);
                battlePanel.autoBattleButton.gameObject.SetActive(false);
                battlePanel.autoSkillButton.gameObject.SetActive(false);
                if (null != battlePanel.musterButton)
                {
                    battlePanel.musterButton.gameObject.SetActive(false);
                }

                //AI 아이콘은 표시
                if (i_alpha < 1f)
                {
                    battlePanel.aiAutoBattleButton.ShowMark(false);
                }
                else
                {
                    battlePanel.aiAutoBattleButton.ShowMark(true);
                }

                // Nothing in this class turns the skill panel back on.
                skillPanel.gameObject.SetActive(false);
            }

        }
        else
        {
            if (null != battlePanel)
            {
                if(null != battlePanel.aiAutoBattleButton)
                {
                    // Outside the monster arena the AI button is always hidden.
                    battlePanel.aiAutoBattleButton.gameObject.SetActive(false);
                }

                // When faded, the muster button is also deactivated, and this method never
                // reactivates it.
                if (i_alpha < 1f)
                {
                    battlePanel.autoBattleButton.ShowMark(false);
                    battlePanel.autoSkillButton.ShowMark(false);
                    if (null != battlePanel.musterButton)
                    {
                        battlePanel.musterButton.ShowMark(false);
                        battlePanel.musterButton.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // At full alpha the marks mirror the saved auto-battle and auto-skill options.
                    battlePanel.autoBattleButton.ShowMark(GameOption.autoBattle);
                    battlePanel.autoSkillButton.ShowMark(GameOption.autoSkill);
                }
            }
        }
    }
}
