/*
 * Follows a skill cast by the arena network player. Entry looks up the skill record from the
 * passed id. Update completes once the avatar's action finishes, starts transitioning or is no
 * longer Skill.
 */
using UnityEngine;

/*--------
  ACS_ArenaNetPlayer_Skill
 --------*/
public class ACS_ArenaNetPlayer_Skill : AvatarControllerState
{
    /// <summary>
    /// Skill row found in Table_Skill_Info during entry.
    /// </summary>
    private Record_Skill_Info m_recordSkillInfo;

    public ACS_ArenaNetPlayer_Skill(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_skill"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        ParamReader pr = new ParamReader(i_listParams);
        // Reads an int from the first parameter through ParamReader and looks it up in
        // Table_Skill_Info; a failed lookup ends the state at once.
        m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", pr.GetValue<int>(0, 0));

        if (null == m_recordSkillInfo)
        {
            m_isComplete = true;
            return;
        }
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    public override void Update()
    {

        if (null == m_avatarController.avatar.stateCurrent)
        {
            m_isComplete = true;
            return;
        }

        // Each of these four checks completes the state on its own; they differ only in which
        // avatar signal ends the cast.
        if (true == m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
            return;
        }
        
        if (true == m_avatarController.avatar.stateCurrent.isTransition)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.stateCurrent.ToString() != "Skill")
        {
            m_isComplete = true;
            return;
        }
    }
}
