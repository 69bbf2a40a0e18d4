/*
 * Keeps skills that were cancelled locally for one second so that a late confirmation can still
 * apply them. RegistCanceledSkillInfo stores each skill by its index with a deadline. DoneSkill
 * removes a stored skill and replays every action at once, turning the unit and activating the
 * action's hits. Update drops entries past their deadline, but only while the unit is alive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataDatabase;

public class NetUnitSkillComponent : MonoBehaviour
{
    protected struct CanceledSkillInfo
    {
        /// <summary>
        /// The interpolation window is in milliseconds, so a skill registered at tick 50000 can be
        /// replayed until tick 51000.
        /// </summary>
        public const int interpolationDurationTick = 1000;
        public int interpolationLimitTickCount;
        public Record_Skill_Info canceldSkillInfo;

        public CanceledSkillInfo( Record_Skill_Info skillInfo )
        {
            this.interpolationLimitTickCount = System.Environment.TickCount + interpolationDurationTick;
            this.canceldSkillInfo = skillInfo;
        }
    }

    protected Avatar_NetUnit master;

    protected Dictionary<int, CanceledSkillInfo> canceledSkillInfos = new Dictionary<int, CanceledSkillInfo>( 10 );
    /// <summary>
    /// Keys are collected here first and removed afterward, because removing entries from a
    /// Dictionary while enumerating it throws; the list is reused every frame.
    /// </summary>
    protected List<int> removeCancelSkill = new List<int>( 10 );

    public void Initialize( Avatar_NetUnit avatar )
    {
        master = avatar;
    }

    public void RegistCanceledSkillInfo( Record_Skill_Info skillInfo )
    {
        if( skillInfo == null )
        {
            return;
        }

        // A second registration of the same index is ignored, so the first deadline stays in
        // place.
        if( canceledSkillInfos.ContainsKey( skillInfo.Index.Value ) )
        {
            return;
        }

        canceledSkillInfos.Add( skillInfo.Index.Value, new CanceledSkillInfo(skillInfo) );
    }

    public void DoneSkill( int skillIndex )
    {
        CanceledSkillInfo canceledSkillInfo;
        bool isExist = canceledSkillInfos.TryGetValue( skillIndex, out canceledSkillInfo );
        if( isExist == false )
        {
            return;
        }

        // The entry is removed before the replay, so a skill is replayed at most once per
        // registration.
        canceledSkillInfos.Remove( skillIndex );

        // 보간
        InterpolationSkill( canceledSkillInfo );
    }

    void Update()
    {
        if( master.formula.isDead )
        {
            return;
        }

        removeCancelSkill.Clear();

        int currentTickCount = System.Environment.TickCount;
        var iter = canceledSkillInfos.GetEnumerator();
        while( iter.MoveNext() )
        {
            var pair = iter.Current;
            // The comparison is strict, so an entry expires only after its deadline tick has
            // passed.
            if( pair.Value.interpolationLimitTickCount < currentTickCount )
            {
                removeCancelSkill.Add( iter.Current.Key );
            }
        }

        for( int i = 0 ; i < removeCancelSkill.Count ; ++i )
        {
            canceledSkillInfos.Remove( removeCancelSkill[ i ] );
        }
    }

    protected void InterpolationSkill( CanceledSkillInfo canceledSkillInfo )
    {
        if( canceledSkillInfo.canceldSkillInfo.ActionList.Length == 0 )
        {
            return;
        }

        // Actions are replayed back to back, in list order, within a single call.
        for( int i = 0; i < canceledSkillInfo.canceldSkillInfo.ActionList.Length; i++ )
        {
            Action_Info actionInfo = canceledSkillInfo.canceldSkillInfo.ActionList[ i ];
            InterpolationCanceledSkill( actionInfo );
        }
    }

    protected void LookAt( Action_Info actionInfo )
    {
        Avatar selectTargetAvatar = null;

        // 일단 디폴트 설정
        master.skillTouchPosition = master.transform.position + master.transform.forward.normalized * 2.0f;

        switch( actionInfo.LookAt )
        {
            case Action_Info.eLookAt.comboattacktarget:
                // Combo-attack targeting always looks for enemies, whatever group the action
                // names.
                selectTargetAvatar = master.SelectTargetAvatar( (float)actionInfo.TargetSelectRadius, Action_Info.eGroup.enemy );
                break;

            case Action_Info.eLookAt.nearest:
                selectTargetAvatar = master.SelectTargetAvatar( (float)actionInfo.TargetSelectRadius, actionInfo.TargetSelectGroup );
                break;

            case Action_Info.eLookAt.caster:
                master.LookAt( master );
                break;

                // 거꾸로
            case Action_Info.eLookAt.invtouchposition:
                // Turns the unit around by 180 degrees and selects no target.
                master.transform.forward = -master.transform.forward;
                break;
        }

        if( null != selectTargetAvatar )
        {
            master.LookAt( selectTargetAvatar );
            master.skillTouchPosition = selectTargetAvatar.transform.position;
        }
    }

    protected void InterpolationCanceledSkill( Action_Info actionInfo )
    {
        // 1. 케릭터 방향 돌리기 : 바라보고 싶은 타겟있으면 타겟 보기
        LookAt( actionInfo );

        // 2. 스킬 데미지 적용
        // 시전자, 스킬 타겟, 스킬 정보
        FormulaManager.Action_Activate( master, actionInfo );
    }
}
