/*
 * Adds a random amount of cooldown to the active skills of every hero status in the target formula
 * each time the effect activates.
 */
using System.Collections.Generic;
using UnityEngine;

public class Formula_Effect_SkillCoolTimeAdd : Formula_Effect_Active
{
    public Formula_Effect_SkillCoolTimeAdd(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD) :
        base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
    }

    #region Implement Formula_Effect_Active abstract function.

    protected override void Activate()
    {
        // 產生持續特效物件
        m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, formula.avatar.transform, Vector3.zero);

        // `Random.Range` for floats includes both ends. A `SrcValue` of 2 with a rate range of
        // 0.5–1.5 adds between 1 and 3 seconds.
        float coolTimeAdd = (float)effectInfo.SrcValue * UnityEngine.Random.Range((float)effectInfo.SrcValue_Min_Rate, (float)effectInfo.SrcValue_Max_Rate);
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator itorState = formula.statusEnumerator;
        while (itorState.MoveNext())
        {
            Dictionary<Avatar.eSkillSlot, Formula_Skill>.Enumerator itorSkill = itorState.Current.Value.heroSkillsEnumerator;
            while (itorSkill.MoveNext())
            {
                // Slots numbered at or above `Passive` are skipped, so only the slots enumerated
                // before it receive the added cooldown.
                if ((int)itorSkill.Current.Key >= (int)Avatar.eSkillSlot.Passive)
                    continue;
                // The same rolled amount goes to every qualifying skill of every hero.
                itorSkill.Current.Value.coolTime += coolTimeAdd;
            }
        }
    }

    #endregion
}
