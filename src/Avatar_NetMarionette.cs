/*
 * Networked unit driven locally and owned by an Avatar_NetPlayer master. Spawn, knockback, combo,
 * skill and formula-effect events are forwarded to the master with this unit's user_no, and are
 * dropped while the master is missing or its object is destroyed. Each Update destroys the unit
 * once Master is null. Destroying the unit outside application quit spawns its destroy effect and
 * unregisters it from the master. A reserved destination can be set with MoveReservation and
 * cleared with ResetReservateionPosition.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;

public class Avatar_NetMarionette : Avatar_Net
{
    public bool reservationFlag
    {
        get;
        protected set;
    }

    public Vector3 reservationDestination
    {
        get;
        protected set;
    }

    public Avatar_NetPlayer Master
    {
        get;
        set;
    }
    
    public override void InitializeAvatar()
    {
        base.InitializeAvatar();
        LocalControlNetUnit = true;

        // Starts at the current position, but with reservationFlag left false.
        reservationDestination = gameObject.transform.position;
    }

    public override void InitializeAvatar(Vector3 i_vPosition, Quaternion i_qLocalRotation)
    {
        base.InitializeAvatar(i_vPosition, i_qLocalRotation);
        LocalControlNetUnit = true;

        reservationDestination = gameObject.transform.position;
    }

    private void OnApplicationQuit()
    {
        // Unity calls this before objects are torn down on quit, so OnDestroy skips its effect and
        // unregistering.
        applicationQuitEvent = true;
    }

    private void OnDestroy()
    {
        if (applicationQuitEvent == true)
            return;

        if (null != fxOnDestroy && null != Level.instance && null != Level.instance.levelObjectRoot)
        {
            // fxOnDestroy now holds the spawned instance, which is parented under the level root
            // at the unit's pose.
            fxOnDestroy = Instantiate(fxOnDestroy) as GameObject;
            fxOnDestroy.gameObject.transform.parent = Level.instance.levelObjectRoot.transform;
            fxOnDestroy.transform.position = gameObject.transform.position;
            fxOnDestroy.transform.rotation = gameObject.transform.rotation;
        }

        if (Master != null)
            Master.UnregisterMarionette((long)user_no);
    }

    public override void Update()
    {
        base.Update();
        CheckValidMarionette();
    }

    public void CompleteSpawn(eGroup group, List<int> spawnSkillList)
    {
        // This call has no Master check, so Master must already be set.
        Master.NetSpawn_Marionette((long)user_no, (int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index, formula.currentStatus.level, group, transform, spawnSkillList);
    }

    public void CompleteSpawnByRemoteSpawn(eGroup group, string remoteName)
    {
        Master.NetSpawn_MarionetteByRemoteSpawn((long)user_no, remoteName, group, transform);
    }

    private void CheckValidMarionette()
    {
        if(Master == null)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }

    public void ResetReservateionPosition()
    {
        reservationFlag = false;
        // Reset clears the destination to the origin, not to the current position.
        reservationDestination = Vector3.zero;
    }

    public void MoveReservation(Vector3 destination)
    {
        reservationFlag = true;
        reservationDestination = destination;
    }

    public void UnitKnockback(Action_Info knockbackInfo, Vector3 predictedPosition)
    {
        // Each forwarder below drops the call when Master is missing or destroyed.
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.UnitKnockback((long)user_no, knockbackInfo, predictedPosition);
    }

    public void ComboAttackStart(int comboAttackIndex, long target_user_no)
    {
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.MarionetteComboAttackStart((long)user_no, target_user_no, gameObject.transform, comboAttackIndex);
    }

    public void CastSkillStart(int skillIndex)
    {
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.MarionetteCastSkillStart((long)user_no, gameObject.transform, skillIndex);
    }

    public void DoneSkill(int skillIndex)
    {
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.MarionetteDoneSkill((long)user_no, skillIndex);
    }

    public void CreateMarionetteFormulaEffect(NetFormula_Effect effect)
    {
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.CreateMarionetteFormulaEffect((long)user_no, effect);
    }

    public void RestartMarionetteFormulaEffect(NetFormula_Effect effect)
    {
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.RestartMarionetteFormulaEffect((long)user_no, effect);
    }

    public void MarionetteFormulaEvent(NetFormula_Effect effect)
    {
        if (Master == null || Master.gameObject.IsDestroyed())
            return;

        Master.MarionetteFormulaEvent((long)user_no, effect);
    }
}
