/*
 * Drives a remotely controlled unit in networked arena play. It decodes LZF-compressed command
 * packets and routes each one through a table of handlers indexed by a command byte. Handlers
 * either act on this avatar or look up another unit, marionette or the local player by user
 * number. Move requests are queued through MoveDestination and carried out once per frame in
 * Update, so a packet only records a target and the frame loop performs the movement. The table
 * must be filled by InitializeAvatar before NetReceive can dispatch anything, and netReady must be
 * set or every packet is discarded.
 */
using UnityEngine;
using System;
using System.IO;
using Swift;
using Swift.Infra;
using Swift.Gideon;
using Swift.Infra.Network.Packet;
using GameKernel;
using NetStreamExtensions.Writer;
using NetStreamExtensions.Reader;
using System.Collections.Generic;

public class Avatar_NetUnit : Avatar_Net
{
    /// <summary>
    /// NetReceive drops every packet unread while this is false, so nothing from the network
    /// reaches the avatar until it is set.
    /// </summary>
    public bool netReady = false; // hack: 멀티플레이 동기화 방식에 따른 조치

    /// <summary>
    /// Pending target for the next MoveProcess call. It is only meaningful while moveFlag is true.
    /// </summary>
    protected Vector3 moveDestination = Vector3.zero;

    protected NetUnitMoveComponent moveComponent = null;
    protected NetUnitComboAttckComponent comboAttackComponent = null;
    protected NetUnitSkillComponent skillComponent = null;

    /// <summary>
    /// Set by the MoveDestination setter and cleared by MoveProcess after one Move call, so several
    /// destinations arriving in one frame collapse into the last one.
    /// </summary>
    protected bool moveFlag = false;
    /// <summary>
    /// Holds the gap of the first combo command in the current packet. Zero means no combo has been
    /// handled yet, and NetReceive resets it for every packet.
    /// </summary>
    protected int firstComboAttackTickCount = 0;

    public bool readyToBattle = false;

    /// <summary>
    /// Static, so one threshold is shared by all net units. A sync position further than this from
    /// the current position is snapped to instead of walked to.
    /// </summary>
    protected static float correctPositionBaseDistance = 6.0f;

    /// <summary>
    /// Counts down by frame time in Update. While it is above zero, a Sync command may snap the
    /// position but does not queue a walk.
    /// </summary>
    public float interpolationThrustDelay = 0.0f;

    public const string idleAnimation = "IDLE001";
    public const string battleIdleAnimation = "IDLE002";

    /// <summary>
    /// Handler signature. Each handler reads its own payload from the shared reader, so it must
    /// consume exactly the bytes the sender wrote for that command, or every later command in the
    /// packet is misread.
    /// </summary>
    protected delegate bool NetCommand_Processor(int gap, BinaryReader reader);

    /// <summary>
    /// Indexed directly by the command type byte. Bytes of 24 or more, or slots left null, end
    /// packet processing.
    /// </summary>
    protected NetCommand_Processor[] netCommandProcessors = new NetCommand_Processor [24];

    public Avatar_NetUnit()
    {
        LocalControlNetUnit = false;
    }

    public Vector3 MoveDestination
    {
        get
        {
            return moveDestination;
        }
        set
        {
            moveDestination = value;
            moveFlag = true;
        }
    }

    /// <summary>
    /// Looks up the move, combo and skill components on the same GameObject, so all three must be
    /// present. It then fills the handler table; NetReceive depends on that table.
    /// </summary>
    public override void InitializeAvatar()
    {
		base.InitializeAvatar();

        moveComponent = gameObject.GetComponent<NetUnitMoveComponent>();
        moveComponent.Initialize(this);

        comboAttackComponent = gameObject.GetComponent<NetUnitComboAttckComponent>();
        comboAttackComponent.Initialize(this);

        skillComponent = gameObject.GetComponent<NetUnitSkillComponent>();
        skillComponent.Initialize(this);

        netCommandProcessors[(int)eType.sync] = OnNetCommand_Type_Sync;
        netCommandProcessors[(int)eType.move_to_position] = OnNetCommand_Type_MoveToPosition;
        netCommandProcessors[(int)eType.combo_attack_start] = OnNetCommand_Type_ComboAttackStart;
        netCommandProcessors[(int)eType.use_skill] = OnNetCommand_Type_UseSkill;
        netCommandProcessors[(int)eType.done_skill] = OnNetCommand_Type_DoneSkill;
        // A null slot makes NetReceive stop at this command type and ignore the rest of the
        // packet.
        netCommandProcessors[(int)eType.stun] = null;
        netCommandProcessors[(int)eType.knockback] = OnNetCommand_Type_Knockback;
        netCommandProcessors[(int)eType.tag] = OnNetCommand_Type_Tag;
        netCommandProcessors[(int)eType.player_formula_effect] = OnNetCommand_Type_PlayerFormula_Effect;
        netCommandProcessors[(int)eType.player_formula_event] = OnNetCommand_Type_PlayerFormula_Event;
        netCommandProcessors[(int)eType.unit_formula_effect] = OnNetCommand_Type_UnitFormula_Effect;
        netCommandProcessors[(int)eType.unit_formula_event] = OnNetCommand_Type_UnitFormula_Event;
        netCommandProcessors[(int)eType.net_spawn_marionette] = OnNetCommand_Type_NetSpawn_Marionette;
        netCommandProcessors[(int)eType.net_spawn_marionette_by_remote_spawn] = OnNetCommand_Type_NetSpawn_MarionetteByRemoteSpawn;
        netCommandProcessors[(int)eType.marionette_sync] = OnNetCommand_Type_MarionetteSync;
        netCommandProcessors[(int)eType.marionette_move_to_position] = OnNetCommand_Type_MarionetteMoveToPosition;
        netCommandProcessors[(int)eType.marionette_combo_attack_start] = OnNetCommand_Type_MarionetteComboAttackStart;
        netCommandProcessors[(int)eType.marionette_use_skill] = OnNetCommand_Type_MarionetteUseSkill;
        netCommandProcessors[(int)eType.marionette_done_skill] = OnNetCommand_Type_MarionetteDoneSkill;
        netCommandProcessors[(int)eType.marionette_formula_effect] = OnNetCommand_Type_MarionetteFormula_Effect;
        netCommandProcessors[(int)eType.marionette_formula_event] = OnNetCommand_Type_MarionetteFormula_Event;
        netCommandProcessors[(int)eType.raid_mode] = OnNetCommand_Type_RaidMode;

        formula.avatar.avatarHUD.ShowHpProgress(999999.0f);
    }

    /// <summary>
    /// Each frame runs the base update, then idle animation, then any queued move, then decays the
    /// thrust delay. The order lets a destination set earlier in the frame be applied in the same
    /// frame.
    /// </summary>
    public override void Update()
    {
        base.Update();

        IdleProcess();

        MoveProcess();

        if (interpolationThrustDelay > 0.0f)
        {
            interpolationThrustDelay -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Restarts an idle animation only when the unit is not actively moving, its current state
    /// prints as "Idle" in any letter case, and neither idle clip is already playing. The battle
    /// variant is chosen whenever Level.instance exists.
    /// </summary>
    protected void IdleProcess()
    {
        if (moveComponent.isMoveable == true && moveComponent.isMoving == true)
        {
            return;
        }

        if (stateCurrent == null || string.Equals(stateCurrent.ToString(), "Idle", StringComparison.OrdinalIgnoreCase) == false)
        {
            return;
        }

        if (figure.animation.IsPlaying(idleAnimation) || figure.animation.IsPlaying(battleIdleAnimation))
        {
            return;
        }

        if (Level.instance != null) // hack: 전투 에니메이션 판단의 조치
        {
            StartAction("Animation", null, battleIdleAnimation, 1.0f, 0.0f, 0.2f, false);
        }
        else
        {
            StartAction("Animation", null, idleAnimation, 1.0f, 0.0f, 0.2f, false);
        }
    }

    /// <summary>
    /// Decompresses the rest of the stream and writes the result back into the same stream, then
    /// reads commands until it runs out of bytes. The base stream must support reading, seeking,
    /// SetLength and writing. tickCountGap is not used here; the gap is taken from the packet
    /// itself.
    /// </summary>
    public void NetReceive(int tickCountGap, BinaryReader reader)
    {
        if (netReady == false) // hack: 멀티 플레이 동기화 방식에따른 조치
        {
            return;
        }

        // Any destination queued but not yet applied by Update is discarded when a new packet
        // arrives.
        moveFlag = false;
        moveDestination = Vector3.zero;

        firstComboAttackTickCount = 0;

        // The gap stays 0 until a type 0 command appears, and then carries over to every later
        // command in the same packet.
        ulong remoteTickCount = 0;
        int gap = 0;

        // Everything after the current position is taken as the compressed payload, so the reader
        // must sit at the start of that payload on entry.
        byte[] buffer = new byte[reader.BaseStream.Length - reader.BaseStream.Position];

        int readCount = (int)(reader.BaseStream.Length - reader.BaseStream.Position);

        reader.BaseStream.Read(buffer, 0, readCount);
        byte[] decompressedBuffer = CLZF2.Decompress(buffer);

        // Truncating and rewriting makes the reader see only the decompressed bytes from position
        // 0, while the reader object itself stays the same.
        reader.BaseStream.Seek(0, SeekOrigin.Begin);
        reader.BaseStream.SetLength(0);

        reader.BaseStream.Write(decompressedBuffer, 0, decompressedBuffer.Length);
        reader.BaseStream.Position = 0;

        while (reader.BaseStream.Length > reader.BaseStream.Position)
        {
            byte type = reader.ReadByte();

            // An unknown or unassigned type stops the whole loop, because the payload length of an
            // unknown command cannot be known and the following bytes cannot be located.
            if (type >= netCommandProcessors.Length || netCommandProcessors[type] == null)
            {
                break;
            }

            // Type 0 carries the sender's tick before its own handler payload. The gap is the
            // absolute difference from the local tick; for example, a local tick of 1050 and a
            // remote tick of 1000 give a gap of 50.
            if (type == 0)
            {
                remoteTickCount = reader.ReadUInt64();
                gap = Mathf.Abs((int)(Manager.INSTANCE.Entity.Tick - remoteTickCount));
            }

            // The handler's bool result is ignored, so returning false only ends that handler
            // early. It does not stop the loop.
            netCommandProcessors[(int)type](gap, reader);
        }
    }

    /// <summary>
    /// Applies at most one queued destination per frame and clears the flag, so the move component
    /// receives one MoveProcess call per new target.
    /// </summary>
    protected virtual void MoveProcess()
    {
        if (moveFlag == false)
        {
            return;
        }

        Move(moveDestination);

        moveFlag = false;
    }

    public override void Move(Vector3 destination)
    {
        moveComponent.MoveProcess(destination);
    }

    /// <summary>
    /// Damage is applied only when the caster is an Avatar_NetPlayer; any other caster, including
    /// null, is ignored.
    /// </summary>
    public override void Damage(string i_stringDamageType, int i_iSkillIndex, Avatar i_avatarCaster)
    {
        Avatar_NetPlayer caster = i_avatarCaster as Avatar_NetPlayer;

        if (caster == null)
        {
            return;
        }

        base.Damage(i_stringDamageType, i_iSkillIndex, i_avatarCaster);
    }

    public void SlightMove(Vector3 destination, Quaternion localRotation, float duration)
    {
        moveComponent.SlightThrust(destination, localRotation, duration);
    }

    public void CastComboAttack(int comboAttackIndex, long target_user_no, int startTickCount)
    {
        comboAttackComponent.PushData(comboAttackIndex, target_user_no, startTickCount);
    }

    public void CastComboAttackSetTarget(int comboAttackIndex, long target_user_no)
    {
        // The combo index wraps over the hero's combo list, so with a list of length 3, index 4
        // selects entry 1. The list must not be empty.
        ChangeState("ComboAttack", (int)formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[comboAttackIndex % formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length].SkillIndex, target_user_no, null);
    }

    public override void CastSkill(int i_iSkillIndex, Avatar i_avatarCaster)
    {
        base.CastSkill(i_iSkillIndex, i_avatarCaster);
    }

    /// <summary>
    /// Skill index 0 is treated as no skill and does nothing.
    /// </summary>
    public void LocalCastSkill(int skillIndex, Avatar avatarCaster)
    {
        if (skillIndex == 0)
        {
            return;
        }

        ChangeState("Skill", skillIndex, avatarCaster, true);
    }

    public void Moveable()
    {
        moveComponent.Moveable();
    }

    public void Immoveable()
    {
        moveComponent.Immoveable();
    }

    public bool IsMoveable()
    {
        return moveComponent.isMoveable;
    }

    public bool IsMoving()
    {
        return moveComponent.isMoving;
    }

    public void RegistCancelSkillInfo(Record_Skill_Info skillInfo)
    {
        skillComponent.RegistCanceledSkillInfo(skillInfo);
    }

    /// <summary>
    /// Payload: hp and mana as int32, a float quantity, then three floats for position. Hp and mana
    /// are always applied. Repositioning is skipped when a move is already queued or the unit is
    /// within 0.1 of the target.
    /// </summary>
    protected bool OnNetCommand_Type_Sync(int gap, BinaryReader reader)
    {
        int hp = reader.ReadInt32();
        int mana = reader.ReadInt32();

        float quantity = reader.ReadSingle();

        float destinationX = reader.ReadSingle();
        float destinationY = reader.ReadSingle();
        float destinationZ = reader.ReadSingle();

        Vector3 destination = new Vector3(destinationX, destinationY, destinationZ);

        netFormula.SyncHpNMana(hp, mana, quantity);

        if (moveFlag == true)
        {
            return false;
        }

        float distance = Vector3.Distance(destination, transform.position);

        if (Vector3.Distance(destination, transform.position) < 0.1f)
        {
            return false;
        }

        // Large drift is snapped first. With a 6.0 threshold, a unit 8 units away jumps to the
        // target, while one 3 units away is only walked there through MoveDestination below.
        if (distance > correctPositionBaseDistance)
        {
            transform.position = destination;
        }

        // During a thrust the position may still be snapped above, but no walk is queued that
        // could override the thrust movement.
        if (interpolationThrustDelay > 0.0f)
        {
            return true;
        }

        MoveDestination = destination;

        return true;
    }

    /// <summary>
    /// Payload is three floats. The target is only queued here and applied by MoveProcess on the
    /// next Update.
    /// </summary>
    protected bool OnNetCommand_Type_MoveToPosition(int gap, BinaryReader reader)
    {
        float destinationX = reader.ReadSingle();
        float destinationY = reader.ReadSingle();
        float destinationZ = reader.ReadSingle();

        MoveDestination = new Vector3(destinationX, destinationY, destinationZ);

        return true;
    }

    /// <summary>
    /// Payload: target user number, combo index, then position and rotation. The first combo in a
    /// packet starts at the current tick; later ones are offset by the packet gap.
    /// </summary>
    protected bool OnNetCommand_Type_ComboAttackStart(int gap, BinaryReader reader)
    {
        long target_user_no = reader.ReadInt64();
        int comboAttackIndex = reader.ReadInt32();

        // firstComboAttackTickCount is used only as a seen-first flag. If the gap is 0 it stays 0,
        // and the next combo takes this branch again, with the same start tick that the else
        // branch would give.
        if (firstComboAttackTickCount == 0)
        {
            CastComboAttack(comboAttackIndex, target_user_no, Environment.TickCount);

            firstComboAttackTickCount = gap;
        }
        else
        {
            CastComboAttack(comboAttackIndex, target_user_no, gap + Environment.TickCount);
        }

        Vector3 position = new Vector3();
        Quaternion quaternion = new Quaternion();

        Swift.Infra.Network.Packet.Reader.ReadVector3(reader, ref position);
        Swift.Infra.Network.Packet.Reader.ReadQuaternion(reader, ref quaternion);

        // Rotation is applied at once, while the position is reached by a short 0.2 second thrust
        // rather than a jump.
        gameObject.transform.localRotation = quaternion;

        SlightMove(position, quaternion, 0.2f);

        return true;
    }

    /// <summary>
    /// Payload: skill index, then a transform read straight into this object. The transform is set
    /// before the skill is cast, so the skill starts from the sender's pose.
    /// </summary>
    protected bool OnNetCommand_Type_UseSkill(int gap, BinaryReader reader)
    {
        int skillIndex = reader.ReadInt32();

        Swift.Infra.Network.Packet.Reader.ReadTransform(reader, gameObject.transform);

		CastSkill(skillIndex, this);

        return true;
    }

    /// <summary>
    /// Payload is the skill index only; ending the skill is left to the skill component.
    /// </summary>
    protected bool OnNetCommand_Type_DoneSkill(int gap, BinaryReader reader)
    {
        int skillIndex = reader.ReadInt32();

        skillComponent.DoneSkill(skillIndex);

        return true;
    }

    protected bool OnNetCommand_Type_Stun(int gap, BinaryReader reader)
    {
        return true;
    }

    /// <summary>
    /// Payload: target user number, direction byte, three floats, a bool, then a destination
    /// vector. The target may be the local player or any other unit, not just this avatar.
    /// </summary>
    protected bool OnNetCommand_Type_Knockback(int gap, BinaryReader reader)
    {
        long target_user_no = reader.ReadInt64();

        Action_Info.eDirection direction = (Action_Info.eDirection)reader.ReadByte();
        float totalDistanceOrVelocity = reader.ReadSingle();
        float output_duration = reader.ReadSingle();
        float maxHeight = reader.ReadSingle();
        bool safe_attack_push = reader.ReadBoolean();

        Vector3 destination = Vector3.zero;

        Reader.ReadVector3(reader, ref destination);

        if (Manager.INSTANCE.Entity.UserId == target_user_no)
        {
            // If the target can switch into the forced knockback state, that state takes every
            // parameter. Otherwise a thrust action moves it, and a damage animation plays unless a
            // stun animation is already running.
            if (AvatarManager.instance.avatarPlayer.isChangeState("forcenetknockback"))
            {
                AvatarManager.instance.avatarPlayer.SetState("forcenetknockback", direction, null, totalDistanceOrVelocity, output_duration, maxHeight, safe_attack_push, destination.x, destination.y, destination.z);
            }
            else
            {
                AvatarManager.instance.avatarPlayer.StartAction("NetThrustToPosition", null, direction, null, totalDistanceOrVelocity, output_duration, maxHeight, safe_attack_push, destination.x, destination.y, destination.z);

                if (AvatarManager.instance.avatarPlayer.figure.animation.IsPlaying("STUN001") == false)
                {
                    AvatarManager.instance.avatarPlayer.StartAction("Animation", null, "DAMAGE001", 1.0f, 0.0f, 0.3f, false);
                }
            }
        }
        else
        {
            Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(target_user_no);

            if (avatar == null)
            {
                // An unknown target returns after the whole payload has been read, so the stream
                // stays aligned for the next command.
                return false;
            }

            if (avatar.isChangeState("forcenetknockback"))
            {
                avatar.SetState("forcenetknockback", direction, null, totalDistanceOrVelocity, output_duration, maxHeight, safe_attack_push, destination.x, destination.y, destination.z);
            }
            else
            {
                avatar.StartAction("NetThrustToPosition", null, direction, null, totalDistanceOrVelocity, output_duration, maxHeight, safe_attack_push, destination.x, destination.y, destination.z);

                if (avatar.figure.animation.IsPlaying("STUN001") == false)
                {
                    avatar.StartAction("Animation", null, "DAMAGE001", 1.0f, 0.0f, 0.3f, false);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Payload: hero index and a HUD flag. It scans this avatar's formula statuses for the hero
    /// whose record index matches, and tags the first match. If none match, nothing changes and
    /// false is returned.
    /// </summary>
    protected bool OnNetCommand_Type_Tag(int gap, BinaryReader reader)
    {
        int heroType = reader.ReadInt32();
        bool updateHUD = reader.ReadBoolean();

        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = formula.statusEnumerator;

        while (statusEnumerator.MoveNext())
        {
            Play_Hero_Info playHeroInfo = statusEnumerator.Current.Value.playHeroInfo;

            if (playHeroInfo.recordHeroInfo.Index == heroType)
            {
                TagHero(statusEnumerator.Current.Value.playHeroInfo, updateHUD);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Payload: effect index, damage ratio, size ratio and a main-effect flag. The effect is
    /// created on this avatar's own net formula with this avatar as the source.
    /// </summary>
    protected bool OnNetCommand_Type_PlayerFormula_Effect(int gap, BinaryReader reader)
    {
        int effectIndex = reader.ReadInt32();
        float damageOutputRatio = reader.ReadSingle();
        float sizeOutputRatio = reader.ReadSingle();
        bool isMainFormulaEffect = reader.ReadBoolean();

        Effect_Info effectInfo = TableLoading.GetNetworkSyncEffectInfo(effectIndex);

        if (effectInfo == null)
        {
            return false;
        }

        netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, sizeOutputRatio, isMainFormulaEffect);

        return true;
    }

    /// <summary>
    /// Like the effect handler, but without a size ratio. Only active and dot effect types are run
    /// as events, and other types are dropped.
    /// </summary>
    protected bool OnNetCommand_Type_PlayerFormula_Event(int gap, BinaryReader reader)
    {
        int effectIndex = reader.ReadInt32();
        float damageOutputRatio = reader.ReadSingle();
        bool isMainFormulaEffect = reader.ReadBoolean();

        Effect_Info effectInfo = TableLoading.GetNetworkSyncEffectInfo(effectIndex);

        if (effectInfo == null)
        {
            return false;
        }
        else if (effectInfo.Type != Effect_Info.eType.active && effectInfo.Type != Effect_Info.eType.dot)
        {
            return false;
        }

        NetFormula_Effect.OnNetFormula_Event(formula, effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, isMainFormulaEffect);

        return true;
    }

    /// <summary>
    /// Applies an effect to the unit named by user number. It tries the local player first, then
    /// known units, then the local player's marionettes, and returns false if none match.
    /// </summary>
    protected bool OnNetCommand_Type_UnitFormula_Effect(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        int effectIndex = reader.ReadInt32();
        float damageOutputRatio = reader.ReadSingle();
        float sizeOutputRatio = reader.ReadSingle();
        bool isMainFormulaEffect = reader.ReadBoolean();

        Effect_Info effectInfo = TableLoading.GetNetworkSyncEffectInfo(effectIndex);

        if (effectInfo == null)
        {
            return false;
        }

        Avatar_NetPlayer playerAvatar = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;

        if (Manager.INSTANCE.Entity.UserId == user_no)
        {
            // For the local player, an active effect is dropped when the packet gap exceeds
            // ignoreGap. Other effect types are always applied.
            if (effectInfo.Type == Effect_Info.eType.active)
            {
                if (ignoreGap < gap)
                {
                    return false;
                }
            }

            playerAvatar.netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, sizeOutputRatio, isMainFormulaEffect);
        }
        else
        {
            Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

            if (avatar == null)
            {
                // A user number unknown to Logic may belong to one of the local player's
                // marionettes, so their dictionary is scanned by key.
                Dictionary<long, Avatar_NetMarionette>.Enumerator marionettes = playerAvatar.marionettesEnumerator;

                while (marionettes.MoveNext())
                {
                    if (marionettes.Current.Key == user_no)
                    {
                        marionettes.Current.Value.netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, sizeOutputRatio, isMainFormulaEffect);

                        return true;
                    }
                }

                return false;
            }

            avatar.netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, sizeOutputRatio, isMainFormulaEffect);
        }

        return true;
    }

    /// <summary>
    /// Event form of the unit effect handler, with the same target lookup order and the same
    /// restriction to active and dot types.
    /// </summary>
    protected bool OnNetCommand_Type_UnitFormula_Event(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        int effectIndex = reader.ReadInt32();
        float damageOutputRatio = reader.ReadSingle();
        bool isMainFormulaEffect = reader.ReadBoolean();

        Effect_Info effectInfo = TableLoading.GetNetworkSyncEffectInfo(effectIndex);

        if (effectInfo == null)
        {
            return false;
        }
        else if (effectInfo.Type != Effect_Info.eType.active && effectInfo.Type != Effect_Info.eType.dot)
        {
            return false;
        }

        if (Manager.INSTANCE.Entity.UserId == user_no)
        {
            // Unlike the effect version, gap filtering for the local player applies only while
            // ignoreGapDuration is above Epsilon.
            if (Avatar_Net.ignoreGapDuration > Utils.Epsilon)
            {
                if (effectInfo.Type == Effect_Info.eType.active)
                {
                    if (ignoreGap < gap)
                    {
                        return false;
                    }
                }
            }

            NetFormula_Effect.OnNetFormula_Event(AvatarManager.instance.avatarPlayer.formula, effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, isMainFormulaEffect);
        }
        else
        {
            Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

            if (avatar == null)
            {
                Avatar_NetPlayer playerAvatar = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;

                Dictionary<long, Avatar_NetMarionette>.Enumerator marionettes = playerAvatar.marionettesEnumerator;

                while (marionettes.MoveNext())
                {
                    if (marionettes.Current.Key == user_no)
                    {
                        NetFormula_Effect.OnNetFormula_Event(marionettes.Current.Value.netFormula, effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, isMainFormulaEffect);

                        return true;
                    }
                }

                return false;
            }

            NetFormula_Effect.OnNetFormula_Event(avatar.netFormula, effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, isMainFormulaEffect);
        }

        return true;
    }

    /// <summary>
    /// Payload: new user number, hero index, level, group byte, a count byte, then that many int32
    /// transcend skill indices, so at most 255, and then a transform. A remote unit is created at
    /// full hp and registered under the new user number.
    /// </summary>
    protected bool OnNetCommand_Type_NetSpawn_Marionette(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        int heroIndex = reader.ReadInt32();
        int heroLevel = reader.ReadInt32();

        Avatar.eGroup group = (Avatar.eGroup)reader.ReadByte();

        int appliedTranscendSkillCount = (int)reader.ReadByte();

        List<int> transcendSkillIndexList = new List<int>(10);

        for (int i = 0; i < appliedTranscendSkillCount; i++)
        {
            transcendSkillIndexList.Add(reader.ReadInt32());
        }

        // The hero record is fetched by index from the hero table and passed on as is. Level comes
        // from the packet, and the other hero fields keep their defaults.
        Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", heroIndex) as Record_Hero_Info;

        Play_Hero_Info playHeroInfo = new Play_Hero_Info();
        playHeroInfo.recordHeroInfo = heroInfo;
        playHeroInfo.char_no = 0;
        playHeroInfo.level = heroLevel;

        LevelArenaNetReceiver_Swift.Arena_User_Info arenaUserInfo = new LevelArenaNetReceiver_Swift.Arena_User_Info(AvatarManager.instance.CreateArenaNetUnit(playHeroInfo, group, new AvatarController_ArenaNetUnit(), null, true) as Avatar_NetUnit);
        arenaUserInfo.UserAvatar.formula.currentStatus.hp = arenaUserInfo.UserAvatar.formula.currentStatus.maxHp;

        arenaUserInfo.UserAvatar.user_no = user_no;

        // The transform comes last in the payload, so it is read only after the unit exists and
        // can receive it.
        Reader.ReadTransform(reader, arenaUserInfo.UserAvatar.transform);

        arenaUserInfo.UserAvatar.netFormula.Local_CreateSpawnSkillEffect(transcendSkillIndexList);

        Manager.INSTANCE.Entity.Logic.ArenaPlayers.Add(user_no, arenaUserInfo);

        return true;
    }

    /// <summary>
    /// Spawns a unit described by a preloaded object named in the payload. The unit inherits this
    /// avatar's level, upgrade level, transcend step and rune values, and is registered under the
    /// new user number like a marionette.
    /// </summary>
    protected bool OnNetCommand_Type_NetSpawn_MarionetteByRemoteSpawn(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        string spawnUnit = reader.ReadString();
        Avatar.eGroup group = (Avatar.eGroup)reader.ReadByte();

        Remote_Spawn spawnData = ResourceManager.instance.GetPreloadObject(spawnUnit).GetComponent<Remote_Spawn>();

        if (spawnData == null)
        {
            return false;
        }

        Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", spawnData.SpawnAvatarIndex) as Record_Hero_Info;

        Play_Hero_Info playHeroInfo = new Play_Hero_Info();
        playHeroInfo.recordHeroInfo = heroInfo;
        playHeroInfo.char_no = 0;
        playHeroInfo.level = formula.currentStatus.level;
        playHeroInfo.upgradeLevel = formula.currentStatus.playHeroInfo.upgradeLevel;
        playHeroInfo.transcendStep = formula.currentStatus.playHeroInfo.transcendStep;

        LevelArenaNetReceiver_Swift.Arena_User_Info arenaUserInfo = new LevelArenaNetReceiver_Swift.Arena_User_Info(AvatarManager.instance.CreateArenaNetUnit(playHeroInfo, group, new AvatarController_ArenaNetUnit(), null, true) as Avatar_NetUnit);

        // Runes are copied before Refresh so that the recalculated maxHp includes them; hp is then
        // filled to that maxHp.
        arenaUserInfo.UserAvatar.formula.currentStatus.formulaValueRune.CopyValue(formula.currentStatus.formulaValueRune);
        arenaUserInfo.UserAvatar.formula.currentStatus.Refresh();
        arenaUserInfo.UserAvatar.formula.currentStatus.hp = arenaUserInfo.UserAvatar.formula.currentStatus.maxHp;

        arenaUserInfo.UserAvatar.user_no = user_no;

        if (spawnData.AvatarFxOnDestroy != null)
        {
            arenaUserInfo.UserAvatar.fxOnDestroy = spawnData.AvatarFxOnDestroy;
        }

        Reader.ReadTransform(reader, arenaUserInfo.UserAvatar.transform);

        // A timer component is added only for a positive duration. Otherwise the spawned unit has
        // no lifetime set here.
        if (spawnData.AvatarDuration > Utils.Epsilon)
        {
            AvatarTimerComponent comp = arenaUserInfo.UserAvatar.gameObject.AddComponent("AvatarTimerComponent") as AvatarTimerComponent;

            comp.avatarDuration = spawnData.AvatarDuration;
        }

        arenaUserInfo.UserAvatar.netFormula.Local_CreateSpawnSkillEffect(null);

        Manager.INSTANCE.Entity.Logic.ArenaPlayers.Add(user_no, arenaUserInfo);

        return true;
    }

    /// <summary>
    /// Same as Sync, but for the unit named by user number. It never checks
    /// interpolationThrustDelay, so a walk is queued even during a thrust.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteSync(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        int hp = reader.ReadInt32();
        int mana = reader.ReadInt32();

        float quantity = reader.ReadSingle();

        float destinationX = reader.ReadSingle();
        float destinationY = reader.ReadSingle();
        float destinationZ = reader.ReadSingle();

        Vector3 destination = new Vector3(destinationX, destinationY, destinationZ);

        Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

        if (avatar == null)
        {
            return false;
        }

        avatar.netFormula.SyncHpNMana(hp, mana, quantity);

        if (avatar.moveFlag == true)
        {
            return false;
        }

        float distance = Vector3.Distance(destination, avatar.transform.position);

        if (Vector3.Distance(destination, avatar.transform.position) < 0.1f)
        {
            return false;
        }

        if (distance > correctPositionBaseDistance)
        {
            avatar.transform.position = destination;
        }

        avatar.MoveDestination = destination;

        return true;
    }

    /// <summary>
    /// Payload: user number and three floats. The named unit's destination is queued and applied by
    /// that unit's own Update.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteMoveToPosition(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        float destinationX = reader.ReadSingle();
        float destinationY = reader.ReadSingle();
        float destinationZ = reader.ReadSingle();

        Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

        if (avatar == null)
        {
            return false;
        }

        avatar.MoveDestination = new Vector3(destinationX, destinationY, destinationZ);

        return true;
    }

    /// <summary>
    /// Payload: unit, target, combo index, position and rotation. The rotation and position are
    /// read before the unit lookup, so an unknown unit still leaves the stream aligned.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteComboAttackStart(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();
        long target_user_no = reader.ReadInt64();

        int comboAttackIndex = reader.ReadInt32();

        Vector3 position = new Vector3();
        Quaternion quaternion = new Quaternion();

        Swift.Infra.Network.Packet.Reader.ReadVector3(reader, ref position);
        Swift.Infra.Network.Packet.Reader.ReadQuaternion(reader, ref quaternion);

        Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

        if (avatar == null)
        {
            return false;
        }

        // This reads and writes the combo flag of the named unit, not this avatar's. That flag is
        // reset only when the named unit receives its own packet.
        if (avatar.firstComboAttackTickCount == 0)
        {
            avatar.CastComboAttack(comboAttackIndex, target_user_no, Environment.TickCount);

            avatar.firstComboAttackTickCount = gap;
        }
        else
        {
            avatar.CastComboAttack(comboAttackIndex, target_user_no, gap + Environment.TickCount);
        }

        avatar.gameObject.transform.localRotation = quaternion;

        avatar.SlightMove(position, quaternion, 0.2f);

        return true;
    }

    /// <summary>
    /// Payload order is rotation before position, the reverse of the combo commands. Position and
    /// rotation are set directly, with no thrust, before the skill is cast with this avatar as
    /// caster.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteUseSkill(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        int skillIndex = reader.ReadInt32();

        Quaternion quaternion = new Quaternion();
        Vector3 position = new Vector3();

        Swift.Infra.Network.Packet.Reader.ReadQuaternion(reader, ref quaternion);
        Swift.Infra.Network.Packet.Reader.ReadVector3(reader, ref position);

        Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

        if (avatar == null)
        {
            return false;
        }

        avatar.transform.position = position;
        avatar.transform.localRotation = quaternion;

        avatar.CastSkill(skillIndex, this);

        return true;
    }

    /// <summary>
    /// Payload: user number and skill index. The named unit's skill component ends the skill.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteDoneSkill(int gap, BinaryReader reader)
    {
        long user_no = reader.ReadInt64();

        int skillIndex = reader.ReadInt32();

        Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(user_no);

        if (avatar == null)
        {
            return false;
        }

        avatar.skillComponent.DoneSkill(skillIndex);

        return true;
    }

    /// <summary>
    /// Payload: target user number, effect index, two ratios and a main-effect flag. The effect
    /// goes to the local player or a known unit, with this avatar as source and no gap filtering.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteFormula_Effect(int gap, BinaryReader reader)
    {
        long target_user_no = reader.ReadInt64();

        int effectIndex = reader.ReadInt32();
        float damageOutputRatio = reader.ReadSingle();
        float sizeOutputRatio = reader.ReadSingle();
        bool isMainFormulaEffect = reader.ReadBoolean();

        Effect_Info effectInfo = TableLoading.GetNetworkSyncEffectInfo(effectIndex);

        if (effectInfo == null)
        {
            return false;
        }

        if (Manager.INSTANCE.Entity.UserId == target_user_no)
        {
            Avatar_NetPlayer playerAvatar = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;

            playerAvatar.netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, sizeOutputRatio, isMainFormulaEffect);
        }
        else
        {
            Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(target_user_no);

            if (avatar == null)
            {
                return false;
            }

            avatar.netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, sizeOutputRatio, isMainFormulaEffect);
        }

        return true;
    }

    /// <summary>
    /// Event form of the marionette effect, limited to active and dot types, with the same target
    /// choice.
    /// </summary>
    protected bool OnNetCommand_Type_MarionetteFormula_Event(int gap, BinaryReader reader)
    {
        long target_user_no = reader.ReadInt64();

        int effectIndex = reader.ReadInt32();
        float damageOutputRatio = reader.ReadSingle();
        bool isMainFormulaEffect = reader.ReadBoolean();

        Effect_Info effectInfo = TableLoading.GetNetworkSyncEffectInfo(effectIndex);

        if (effectInfo == null)
        {
            return false;
        }
        else if (effectInfo.Type != Effect_Info.eType.active && effectInfo.Type != Effect_Info.eType.dot)
        {
            return false;
        }

        if (Manager.INSTANCE.Entity.UserId == target_user_no)
        {
            NetFormula_Effect.OnNetFormula_Event(AvatarManager.instance.avatarPlayer.formula, effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, isMainFormulaEffect);
        }
        else
        {
            Avatar_NetUnit avatar = Manager.INSTANCE.Entity.Logic.GetUnit(target_user_no);

            if (avatar == null)
            {
                return false;
            }

            NetFormula_Effect.OnNetFormula_Event(avatar.netFormula, effectInfo, Formula.DefaultDamageDeadSkillIndex, this, damageOutputRatio, isMainFormulaEffect);
        }

        return true;
    }

    /// <summary>
    /// Reads no payload. If an enemy leader exists, it is moved into the Party group; otherwise
    /// false is returned and nothing changes.
    /// </summary>
    protected bool OnNetCommand_Type_RaidMode(int gap, BinaryReader reader)
    {
        if (AvatarManager.instance.avatarEnemyLeader == null)
        {
            return false;
        }

        AvatarManager.instance.avatarEnemyLeader.Group = Avatar.eGroup.Party;

        return true;
    }
}
