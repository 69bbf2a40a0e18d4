/*
 * Runs the idle AI for an arena unit in tag mode. Each fixed step it does three things in order:
 * it keeps the enemy reserve hero filled, runs the tag check chosen for the hero's job, and then
 * picks one action (a random skill, a combo attack, or tracking an enemy within 1000 units). One
 * of the OnEnterState overloads must run before FixedUpdate, because _unitType_AIProcess is only
 * assigned there. A tag swaps the active hero for a benched one when the active hero's HP rate is
 * low and enough MP is stored, and benched heroes with a heal skill are preferred.
 */
using UnityEngine;
using GameKernel;

public class ACS_ArenaUnitTagMode_Idle : AvatarControllerState
{
    /// <summary>
    /// Seconds written into tagCool after every successful tag.
    /// </summary>
    protected const float TagCoolTime = 1.0f;
    /// <summary>
    /// Remaining cooldown in seconds; _CommonType_AIProcess counts it down by the fixed delta while
    /// it is positive.
    /// </summary>
    protected float tagCool;
    protected delegate void _UnitType_AIProcess();
    /// <summary>
    /// Holds the job-specific tag routine picked on entry; FixedUpdate calls it every step.
    /// </summary>
    protected _UnitType_AIProcess _unitType_AIProcess;

    protected bool usedHeal = false;

    /// <summary>
    /// Level playtime of the last tag. Because it starts at 0, the first tag is allowed only once
    /// playtime reaches the routine's gap, e.g. 5 s for attack units.
    /// </summary>
    protected float tagedTime = 0.0f;
    protected float tagedHpRate;

    public ACS_ArenaUnitTagMode_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        // Maps the current hero's job to a routine; any job not listed falls back to the attack
        // routine.
        switch (m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Job)
        {
            case Hero_Formula_Info.eJob.Attack: _unitType_AIProcess = this._AttackType_AIProcess; break;
            case Hero_Formula_Info.eJob.Skill: _unitType_AIProcess = this._SkillType_AIProcess; break;
            case Hero_Formula_Info.eJob.Support: _unitType_AIProcess = this._SupportType_AIProcess; break;
            default: _unitType_AIProcess = this._AttackType_AIProcess; break;
        }
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        // Same job mapping for the parameterless entry, so both entry paths leave the delegate
        // set.
        switch (m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Job)
        {
            case Hero_Formula_Info.eJob.Attack: _unitType_AIProcess = this._AttackType_AIProcess; break;
            case Hero_Formula_Info.eJob.Skill: _unitType_AIProcess = this._SkillType_AIProcess; break;
            case Hero_Formula_Info.eJob.Support: _unitType_AIProcess = this._SupportType_AIProcess; break;
            default: _unitType_AIProcess = this._AttackType_AIProcess; break;
        }
    }

    /// <summary>
    /// Left empty because all decisions for this state run in FixedUpdate.
    /// </summary>
    public override void Update()
    {
    }

    public override void FixedUpdate()
    {
        // The reserve upkeep and tag check run every step, before the action choice and whichever
        // action is chosen.
        _CommonType_AIProcess();
        _unitType_AIProcess();

        Debug.Log(string.Format("enemy avatar mp = {0}", m_avatarController.avatar.formula.mp));

        // Skills are tried at most once per second of skillCastTimeAI. The timer is reset before
        // selection, so a step that finds no skill still restarts the wait and falls through to
        // the combo check.
        if (m_avatarController.skillCastTimeAI >= 1.0f)
        {
            m_avatarController.skillCastTimeAI = 0.0f;
            Avatar.eSkillSlot i_eSkillSlot = m_avatarController.avatar.SelectHeroSkill((int)AvatarController.eSkillTargetType.randomSkill);
            // HeroSkill_Max is the value SelectHeroSkill returns when no skill slot was chosen.
            if (Avatar.eSkillSlot.HeroSkill_Max != i_eSkillSlot)
            {
                m_avatarController.CastSkill(i_eSkillSlot);
                return;
            }
        }
        // Combo step 0 is the entry test for starting a chain; if a target qualifies, tracking is
        // skipped.
        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack(0);
        if (null != targetAvatar)
        {
            m_avatarController.StartComboAttack();
            return;
        }

        // Last resort: chase any enemy within 1000 units; if none is found the unit does nothing
        // this step.
        targetAvatar = m_avatarController.avatar.SelectTargetAvatar(1000.0f, Action_Info.eGroup.enemy);
        if (null != targetAvatar)
            m_avatarController.Tracking_Target(targetAvatar);
    }

    /// <summary>
    /// Attack units: at least 5 s between tags, own HP rate at or below 0.5, healer candidates need
    /// a rate of 0.2 or more, others 0.3 or more.
    /// </summary>
    protected virtual void _AttackType_AIProcess()
    {
        _CheckTag(5.0f, 0.5f, 0.2f, 0.3f);
    }

    /// <summary>
    /// Support units may tag after only 2 s and need a healer candidate at a rate of 0.22 or more.
    /// </summary>
    protected virtual void _SupportType_AIProcess()
    {
        _CheckTag(2.0f, 0.5f, 0.22f, 0.3f);
    }

    protected virtual void _SkillType_AIProcess()
    {
        _CheckTag(5.0f, 0.5f, 0.2f, 0.3f);
    }

    protected virtual void _CommonType_AIProcess()
    {
        // Stops decrementing once at or below zero, so it can end slightly negative after the last
        // step.
        if (0.0f < tagCool)
            tagCool -= Time.fixedDeltaTime;

        // Without a living enemy leader there is no anchor to place a reserve hero at, so upkeep
        // is skipped.
        if (null == AvatarManager.instance.avatarEnemyLeader || AvatarManager.instance.avatarEnemyLeader.formula.isDead)
            return;

        // Clears a reserve reference whose object was destroyed or whose hero died, which lets the
        // block below spawn the next one.
        if (null != AvatarManager.instance.avatarEnemyDeckHero)
        {
            if (AvatarManager.instance.avatarEnemyDeckHero.gameObject.IsDestroyed())
                AvatarManager.instance.avatarEnemyDeckHero = null;

            else if (AvatarManager.instance.avatarEnemyDeckHero.formula.isDead)
                AvatarManager.instance.avatarEnemyDeckHero = null;
        }

        if (SceneState_Level.instance.enemyDeckHeroList.Count != 0 && null == AvatarManager.instance.avatarEnemyDeckHero)
        {
            // Spawns the first queued enemy deck hero with a tag-mode controller.
            AvatarManager.instance.avatarEnemyDeckHero = AvatarManager.instance.CreateArenaUnit(SceneState_Level.instance.enemyDeckHeroList[0], Avatar.eGroup.Enemy, new AvatarController_ArenaUnitTagMode(), Level.instance.levelObjectRoot.transform, true);
            if (null != AvatarManager.instance.avatarEnemyDeckHero)
            {
                // The queue entry is removed only when creation succeeded, so a failed spawn is
                // retried on the next step.
                SceneState_Level.instance.enemyDeckHeroList.Remove(SceneState_Level.instance.enemyDeckHeroList[0]);

                // Placed one unit in front of the leader, facing the same way, and it immediately
                // casts its tag skill.
                AvatarManager.instance.avatarEnemyDeckHero.transform.position = AvatarManager.instance.avatarEnemyLeader.transform.position + AvatarManager.instance.avatarEnemyLeader.transform.forward;
                AvatarManager.instance.avatarEnemyDeckHero.transform.rotation = AvatarManager.instance.avatarEnemyLeader.transform.rotation;
                AvatarManager.instance.avatarEnemyDeckHero.CastSkill(Avatar.eSkillSlot.TagSkill);
            }
        }
    }

    /// <summary>
    /// Returns true only when a tag was performed. It requires the gap since tagedTime, a low own
    /// HP rate and at least Formula.TagMp, then picks a benched hero. Example with attack values:
    /// at playtime 12, tagedTime 6, HP rate 0.4 and enough MP, all three gates pass.
    /// </summary>
    protected virtual bool _CheckTag(float i_fAllowTagGapTime, float i_fAllowCurrehtHpRate, float i_fAllowHealUnitHpRate, float i_fAllowNotHealUnitHpRate)
    {
        // Gap gate: with a 5 s gap and a last tag at 6.0, tags are refused until playtime reaches
        // 11.0.
        if (Level.instance.playtime - tagedTime < i_fAllowTagGapTime)
            return false;

        // Only a unit at or below the allowed HP rate tags out; 0.51 against 0.5 is refused.
        if (m_avatarController.avatar.formula.currentStatus.hpRate > i_fAllowCurrehtHpRate)
            return false;

        // Tagging costs Formula.TagMp, so too little MP refuses the tag before any search.
        if (m_avatarController.avatar.formula.mp < Formula.TagMp)
            return false;

        Formula_Status statusHealUnit = null;
        Formula_Status statusNotHealUnit = null;

        foreach (Formula_Status status in m_avatarController.avatar.formula.statuses)
        {
            // The active status is skipped so the unit never tags into itself.
            if (m_avatarController.avatar.formula.currentStatus == status)
                continue;

            bool isHaveHealSkill = false;

            // A hero counts as a healer if any entry in its skill list is a heal skill.
            foreach (Hero_Skill_Info heroSkillInfo in status.playHeroInfo.recordHeroInfo.HeroSkillList)
                if (heroSkillInfo.isHealSkill)
                {
                    isHaveHealSkill = true;
                    break;
                }

            if (isHaveHealSkill)
            {
                // Healers under the threshold are ignored. Among the rest, the one with the
                // highest absolute HP wins, and on a tie the first one found is kept.
                if (status.hpRate < i_fAllowHealUnitHpRate)
                    continue;

                if (null != statusHealUnit)
                {
                    if (statusHealUnit.hp < status.hp)
                        statusHealUnit = status;
                }
                else
                    statusHealUnit = status;
                continue;
            }
            else
            {
                // Non-healers use their own threshold and the same highest-HP rule.
                if (status.hpRate < i_fAllowNotHealUnitHpRate)
                    continue;

                if (null != statusNotHealUnit)
                {
                    if (statusNotHealUnit.hp < status.hp)
                        statusNotHealUnit = status;
                }
                else
                    statusNotHealUnit = status;
            }
        }

        // Any qualifying healer beats any non-healer. For example, a healer with 300 HP at rate
        // 0.25 is chosen over a non-healer with 900 HP.
        if (null != statusHealUnit)
        {
            // MP is deducted before TagHero, and both tag branches stamp the cooldown and
            // tagedTime the same way.
            m_avatarController.avatar.formula.mp -= Formula.TagMp;
            m_avatarController.avatar.TagHero(statusHealUnit.playHeroInfo, true);

            tagCool = TagCoolTime;
            tagedTime = Level.instance.playtime;
        }
        else if (null != statusNotHealUnit)
        {
            m_avatarController.avatar.formula.mp -= Formula.TagMp;
            m_avatarController.avatar.TagHero(statusNotHealUnit.playHeroInfo, true);

            tagCool = TagCoolTime;
            tagedTime = Level.instance.playtime;
        }
        else
        {
            // No eligible benched hero: nothing is spent and tagedTime stays unchanged, so the
            // check repeats next step.
            return false;
        }

        return true;
    }
}
