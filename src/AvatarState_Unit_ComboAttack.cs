/*
 * A skill state for combo attacks that ties animation speed to the attack-speed stat and reports
 * each applied hit to the formula.
 */
using System.Collections.Generic;

public class AvatarState_Unit_ComboAttack : AvatarState_Unit_Skill
{
    public AvatarState_Unit_ComboAttack() : base()
    {

    }

    public override string ToString() { return "ComboAttack"; }

    /// <summary>
    /// With an attack speed of 1.5, the combo animations play at 1.5 times normal speed.
    /// </summary>
    protected override float GetAnimationSpeed()
    {
        return m_avatar.formula.currentStatus.attackSpeed;
    }

    protected override void OnActivate_Skill( List<Avatar> i_targetAvatarList )
    {
        base.OnActivate_Skill( i_targetAvatarList );

        // Runs after the base has applied the skill to the targets.
        m_avatar.formula.OnComboAttack();
    }
}
