/*
 * Combo attack state for a marionette, reusing the skill state's action coroutine but with its own
 * entry. It calls InitEnterState to reset the base flags without running the skill state's
 * OnEnterState. It reads the skill index (default 0) and looks it up in Table_Skill_Info; an
 * unknown index is logged and completes the state. Otherwise it takes the caster from the second
 * parameter, restarts the action coroutine over the skill's actions, and tells the marionette the
 * combo started with the target's user number, or 0 when the target is not an Avatar_Net.
 */
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

public class AvatarState_NetMarionette_ComboAttack : AvatarState_NetMarionette_Skill
{
    //-------------------------------------------------------------//
    //--- Skill.
    //-------------------------------------------------------------//
    public override string ToString()
    {
        return "ComboAttack";
    }

    protected override float GetAnimationSpeed()
    {
        // Animations play at the avatar's current attack speed.
        return m_avatar.formula.currentStatus.attackSpeed;
    }
        
    //-------------------------------------------------------------//
    //-- State
    //-------------------------------------------------------------//
    public override void OnEnterState(params object[] i_listParams)
    {
        base.InitEnterState();

        ParamReader readerParams = new ParamReader(i_listParams);
        int iSkillIndex = readerParams.GetValue<int>(0, 0);
        m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", iSkillIndex) as Record_Skill_Info;
        //... Skill is invalid.
        if (m_recordSkillInfo == null) {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
            m_isComplete = true;
            return;
        }       
        m_avatarCaster = i_listParams.GetValue(1) as Avatar;
                
        StopAllCoroutines();
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));

        GameKernel.SecureLong target_user_no = 0;
        if (this.AvatarTarget != null && this.AvatarTarget is Avatar_Net)
            target_user_no = (this.AvatarTarget as Avatar_Net).user_no;
        
        master.ComboAttackStart(iSkillIndex, target_user_no);
    }

    public override void OnExitState()
    {
        // The same cleanup as AvatarState.OnExitState, done directly without calling the skill
        // state's exit.
        StopAllCoroutines();
        m_avatar.StopActionAll();
    }

    protected override void OnActivate_Skill(List<Avatar> i_targetAvatarList)
    {
        base.OnActivate_Skill(i_targetAvatarList);
    }
}
