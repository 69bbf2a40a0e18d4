/*
 * Player skill watcher. Entry looks up the skill record in Table_Skill_Info by the integer id in
 * the first parameter and completes at once if no record is found. Update then ends the state as
 * soon as the avatar's state is missing, complete, in transition, or no longer named "Skill".
 */
using UnityEngine;
using GameKernel;

public class ACS_Player_Skill : AvatarControllerState
{
    private Record_Skill_Info m_recordSkillInfo;

    public ACS_Player_Skill(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_skill"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        ParamReader param = new ParamReader(i_listParams);
        // The first parameter is read as an int skill id; the record is kept in m_recordSkillInfo
        // for this state.
        m_recordSkillInfo = (Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", param.GetValue<int>(0));
        if (null == m_recordSkillInfo)
        {
            m_isComplete = true;
            return;
        }

        if (string.IsNullOrEmpty(m_recordSkillInfo.CastingUI))
            return;
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    public override void Update()
    {
        // The null check comes first so the later checks can read stateCurrent safely.
        if (null == m_avatarController.avatar.stateCurrent)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.stateCurrent.isTransition)
        {
            m_isComplete = true;
            return;
        }

        // Ends if another avatar state replaced the skill without finishing it.
        if (m_avatarController.avatar.stateCurrent.ToString() != "Skill")
        {
            m_isComplete = true;
            return;
        }
    }
}
