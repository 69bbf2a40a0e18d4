/*
 * The local player avatar buffers its network actions as byte records and sends them in timed,
 * compressed packets. Action methods call CheckLimitNQueuing, then append a NetCommand_Type byte
 * and that command's fields to netWriteStream. NetUpdate waits netLatency seconds between sends,
 * posts any overflow packets from packetQueue and then a fresh packet from CreatePacketForLevel.
 * That packet starts with Sync records for the player and each registered marionette, appends the
 * buffered actions, compresses everything with CLZF2 and empties the buffer. Static helpers hand
 * out marionette numbers that no known player, marionette or arena avatar uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Swift.Infra;

public class Avatar_NetPlayer : Avatar_Net
{
    #region Variable
    /// <summary>
    /// Each member's value is the first byte of a record, so inserting or reordering members
    /// changes the byte written for every later command.
    /// </summary>
    public enum NetCommand_Type : byte
    {
        Sync,
        MoveToPosition,
        ComboAttackStart,
        ComboAttackEnd,
        UseSkill,
        DoneSkill,
        Stun,
        Knockback,
        Tag,
        PlayerFormula_Effect,
        PlayerFormula_Event,
        UnitFormula_Effect,
        UnitFormula_Event,
        NetSpawn_Marionette,
        NetSpawn_MarionetteByRemoteSpawn,

        MarionetteSync,
        MarionetteMoveToPosition,
        MarionetteComboAttackStart,
        MarionetteUseSkill,
        MarionetteDoneSkill,
        MarionetteKnockback,

        MarionetteFormula_Effect,
        MarionetteFormula_Event,

        RaidMode,

        NetCommand_Type_Max
    }

    public const int MaxStackedStreamSize = 1024;
    /// <summary>
    /// Once the buffered action stream has reached 920 bytes, CheckLimitNQueuing cuts it into a
    /// queued packet before the next command is written.
    /// </summary>
    public const int AllowStackMaxStreamSize = 920;

    //##### protected, private
    protected float netUpdateTime = 0.0f;
    /// <summary>
    /// Seconds between regular sends; the constructor replaces the 0.2 default with a table value
    /// in arena network levels.
    /// </summary>
    protected float netLatency = 0.2f;
    /// <summary>
    /// Commands appended since the last packet; CreatePacketForLevel copies it into the payload and
    /// then truncates it.
    /// </summary>
    protected MemoryStream netWriteStream = null;
    protected BinaryWriter netWriter = null;
    /// <summary>
    /// Packets cut early when the buffer filled; NetUpdate posts them before the regular packet, so
    /// commands keep their order.
    /// </summary>
    protected Queue<Swift.Infra.Network.Packet.Writer> packetQueue = new Queue<Swift.Infra.Network.Packet.Writer>(5);

    /// <summary>
    /// Set by MoveReservation and consumed by the next packet as one MoveToPosition record.
    /// </summary>
    protected bool reservationFlag = false;
    protected Vector3 reservationDestination = Vector3.zero;

    /// <summary>
    /// Keyed by user_no cast to long; each entry gets a MarionetteSync record in every packet.
    /// </summary>
    protected Dictionary<long, Avatar_NetMarionette> marionettes = new Dictionary<long, Avatar_NetMarionette>();
    /// <summary>
    /// Returns a new enumerator on each read; changing the dictionary while iterating makes
    /// MoveNext throw.
    /// </summary>
    public Dictionary<long, Avatar_NetMarionette>.Enumerator marionettesEnumerator { get { return marionettes.GetEnumerator(); } }
    #endregion// Variable

    #region Property
    protected readonly int compressionBaseSize = 60;
    #endregion// Property

    #region Method
    public Avatar_NetPlayer()
    {
        netWriteStream = new MemoryStream();
        netWriter = new BinaryWriter(netWriteStream);

        var networkTable = GameKernel.GameDatabase.FindTable("Table_Networkplay_Environment_Info");
        // The table value is used only in a Level_ArenaNet level and only if record 1 exists;
        // otherwise netLatency stays 0.2.
        if (networkTable != null && Level.instance != null && Level.instance is Level_ArenaNet)
        {
            var rec = networkTable.Find(1) as Record_Networkplay_Environment_Info;
            if (rec != null)
                netLatency = rec.NetPlayerSendLatency.Value;
        }

        // The first send waits one full interval after construction.
        netUpdateTime = netLatency;

        LocalControlNetUnit = true;
    }

    /* ----------------------------------- marionette auto increaset number start ----------------------------------- */
    public static long uniqueMarionetteNo = 0;

    /// <summary>
    /// Returns 0 without touching the counter when Manager or its Entity is missing, so a 0 result
    /// can also mean no number was issued.
    /// </summary>
    public static long GetUniqueMarionetteNo()
    {
        if (Manager.INSTANCE == null || Manager.INSTANCE.Entity == null)
            return 0;

        // Each pass tests the pre-increment value and advances the counter. For example, with the
        // counter at 5 and the player's user_no 5: 5 is rejected (counter 6), 6 passes (counter
        // 7), and 7 - 1 = 6 is returned.
        do
        {
            long ret = uniqueMarionetteNo;
            ++uniqueMarionetteNo;

            if (CheckValid(ret))
            {
                break;
            }
        } while (true);

        return uniqueMarionetteNo - 1;
    }

    /// <summary>
    /// A number is rejected if it equals the local player's user_no, any of that player's
    /// marionettes, or any arena player's UserAvatar user_no.
    /// </summary>
    protected static bool CheckValid(long no)
    {
        if (AvatarManager.instance.avatarPlayer != null)
        {
            Avatar_NetPlayer player = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
            if (no == (long)player.user_no)
                return false;

            var itr = player.marionettesEnumerator;
            while (itr.MoveNext())
            {
                if (no == (long)itr.Current.Value.user_no)
                    return false;
            }
        }

        var receiver = Manager.INSTANCE.Entity.Logic.ArenaPlayers.GetEnumerator();
        while (receiver.MoveNext())
        {
            if (no == (long)receiver.Current.Value.UserAvatar.user_no)
                return false;
        }

        return true;
    }
    /* ----------------------------------- marionette auto increaset number  end ----------------------------------- */

    public override void InitializeAvatar()
    {
        base.InitializeAvatar();
    }

    public override void Update()
    {
        base.Update();

        NetUpdate();
    }

    /// <summary>
    /// While netUpdateTime is positive it only counts down, so a send happens on the first frame
    /// after it reaches zero or below. With 0.2 seconds and 0.05-second frames, four frames count
    /// down and the fifth sends.
    /// </summary>
    protected virtual void NetUpdate()
    {
        if (netUpdateTime > 0f)
        {
            netUpdateTime -= Time.deltaTime;
            return;
        }
        else if (Manager.INSTANCE.Entity == null)
            return;
        else if (Manager.INSTANCE.Entity.GetQueuedCount() > 1)
        {
            return;
        }
        netUpdateTime = netLatency;

        // The shared Avatar_Net.ignoreGapDuration counts down here, only on send frames and only
        // while time is not paused.
        if (Time.timeScale > Utils.Epsilon && Avatar_Net.ignoreGapDuration > Utils.Epsilon)
            Avatar_Net.ignoreGapDuration -= Time.deltaTime;

        // Overflow packets go out before the current buffer so the receiver sees commands in the
        // order they were written.
        while (packetQueue.Count > 0)
        {
            Manager.INSTANCE.Entity.Post(packetQueue.Dequeue());
        }

        Manager.INSTANCE.Entity.Post(CreatePacketForLevel());
    }

    /// <summary>
    /// The hero is tagged locally only after the limit check passes, so a dropped command also
    /// skips the local tag.
    /// </summary>
    public override void TagHero(Play_Hero_Info i_playHeroInfo, bool i_isCastTagSkill)
    {
        // CheckLimitNQueuing returns false only when the buffer is full and there is no entity to
        // build a packet for; the action is then dropped.
        if (!CheckLimitNQueuing())
            return;

        base.TagHero(i_playHeroInfo, i_isCastTagSkill);

        netWriter.Write((byte)NetCommand_Type.Tag);
        netWriter.Write((int)i_playHeroInfo.recordHeroInfo.Index);
        netWriter.Write(i_isCastTagSkill);
    }

    /// <summary>
    /// Only the latest destination survives until the next packet; earlier calls are overwritten.
    /// </summary>
    public void MoveReservation(Vector3 destination)
    {
        reservationDestination = destination;
        reservationFlag = true;
    }

    public void ComboAttackStart(int comboAttackIndex, long target_user_no)   // Avatar_NetRemote 랑 맞추기 위해 int로 넘기자
    {
        if (!CheckLimitNQueuing())
            return;

        // The field order is target user_no, combo index, position, then local rotation; any
        // decoder must read them in that order.
        netWriter.Write((byte)NetCommand_Type.ComboAttackStart);
        netWriter.Write(target_user_no);
        netWriter.Write(comboAttackIndex);
        Swift.Infra.Network.Packet.Writer.WriteVector3(netWriter, gameObject.transform.position);
        Swift.Infra.Network.Packet.Writer.WriteQuaternion(netWriter, gameObject.transform.localRotation);
    }

    public void CastSkillStart(int skillIndex)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.UseSkill);
        netWriter.Write(skillIndex);
        // Unlike ComboAttackStart, this writes the whole transform through WriteTransform.
        Swift.Infra.Network.Packet.Writer.WriteTransform(netWriter, gameObject.transform);
    }

    public void DoneSkill(int skillIndex)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.DoneSkill);
        netWriter.Write(skillIndex);
    }


    /// <summary>
    /// Writes the same record layout as RestartPlayerFormulaEffect, so a create and a restart look
    /// identical once serialized.
    /// </summary>
    public void CreatePlayerFormulaEffect(NetFormula_Effect effect)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.PlayerFormula_Effect);

        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.lifeTime);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    public void RestartPlayerFormulaEffect(NetFormula_Effect effect)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.PlayerFormula_Effect);

        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.lifeTime);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    /// <summary>
    /// Same layout as the player effect, with the affected unit's user_no added first.
    /// </summary>
    public void CreateUnitFormulaEffect(NetFormula_Effect effect, long user_no)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.UnitFormula_Effect);

        netWriter.Write(user_no);
        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.lifeTime);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    public void RestartUnitFormulaEffect(NetFormula_Effect effect, long user_no)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.UnitFormula_Effect);

        netWriter.Write(user_no);
        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.lifeTime);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    /// <summary>
    /// Event records carry no lifeTime, only the sync id, event value and critical flag.
    /// </summary>
    public void PlayerFormulaEvent(NetFormula_Effect effect)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.PlayerFormula_Event);

        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    public void UnitFormulaEvent(NetFormula_Effect effect, long user_no)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.UnitFormula_Event);

        netWriter.Write(user_no);
        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    /// <summary>
    /// MoveDirection is narrowed to one byte, followed by the move time, length, factor, pass-unit
    /// flag and the predicted landing position.
    /// </summary>
    public void UnitKnockback(long user_no, Action_Info knockbackInfo, Vector3 predictedPosition)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.Knockback);

        netWriter.Write(user_no);
        netWriter.Write((byte)knockbackInfo.MoveDirection);
        netWriter.Write(knockbackInfo.MoveTime.Value);
        netWriter.Write(knockbackInfo.MoveLength.Value);
        netWriter.Write(knockbackInfo.MoveFactor.Value);
        netWriter.Write(knockbackInfo.MovePassUnit);
        Swift.Infra.Network.Packet.Writer.WriteVector3(netWriter, predictedPosition);
    }

    public void NetSpawn_Marionette(long user_no, int heroIndex, int level, Avatar.eGroup group, Transform tr, List<int> spawnSkillList)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.NetSpawn_Marionette);

        netWriter.Write(user_no);
        netWriter.Write(heroIndex);
        netWriter.Write(level);
        netWriter.Write((byte)group);
        // A null list is sent as a count of 0; otherwise a one-byte count comes before the skill
        // ints.
        if (spawnSkillList == null)
            netWriter.Write((byte)0);
        else
        {
            netWriter.Write((byte)spawnSkillList.Count);
            for (int i = 0; i < spawnSkillList.Count; ++i)
                netWriter.Write(spawnSkillList[i]);
        }
        Swift.Infra.Network.Packet.Writer.WriteTransform(netWriter, tr);
    }

    public void NetSpawn_MarionetteByRemoteSpawn(long user_no, string remoteName, Avatar.eGroup group, Transform tr)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.NetSpawn_MarionetteByRemoteSpawn);

        netWriter.Write(user_no);
        // BinaryWriter writes the string as a length prefix followed by UTF-8 bytes.
        netWriter.Write(remoteName);
        netWriter.Write((byte)group);
        Swift.Infra.Network.Packet.Writer.WriteTransform(netWriter, tr);
    }

    /// <summary>
    /// Same layout as ComboAttackStart, with the marionette's user_no placed before the target.
    /// </summary>
    public void MarionetteComboAttackStart(long marionette_user_no, long target_user_no, Transform marionetteTransform, int comboAttackIndex)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.MarionetteComboAttackStart);

        netWriter.Write(marionette_user_no);
        netWriter.Write(target_user_no);
        netWriter.Write(comboAttackIndex);
        Swift.Infra.Network.Packet.Writer.WriteVector3(netWriter, marionetteTransform.position);
        Swift.Infra.Network.Packet.Writer.WriteQuaternion(netWriter, marionetteTransform.localRotation);
    }

    public void MarionetteCastSkillStart(long marionette_user_no, Transform marionetteTransform, int skillIndex)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.MarionetteUseSkill);

        netWriter.Write(marionette_user_no);
        netWriter.Write(skillIndex);
        Swift.Infra.Network.Packet.Writer.WriteTransform(netWriter, marionetteTransform);
    }

    public void MarionetteDoneSkill(long marionette_user_no, int skillIndex)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.MarionetteDoneSkill);

        netWriter.Write(marionette_user_no);
        netWriter.Write(skillIndex);
    }

    public void CreateMarionetteFormulaEffect(long marionette_user_no, NetFormula_Effect effect)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.MarionetteFormula_Effect);

        netWriter.Write(marionette_user_no);
        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.lifeTime);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    public void RestartMarionetteFormulaEffect(long marionette_user_no, NetFormula_Effect effect)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.MarionetteFormula_Effect);

        netWriter.Write(marionette_user_no);
        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.lifeTime);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    public void MarionetteFormulaEvent(long marionette_user_no, NetFormula_Effect effect)
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.MarionetteFormula_Event);

        netWriter.Write(marionette_user_no);
        netWriter.Write(effect.effectInfo.NetworkSyncID.Value);
        netWriter.Write(effect.eventValue);
        netWriter.Write(effect.isCritical);
    }

    /// <summary>
    /// A bare command byte with no fields.
    /// </summary>
    public void RaidMode()
    {
        if (!CheckLimitNQueuing())
            return;

        netWriter.Write((byte)NetCommand_Type.RaidMode);
    }


    /// <summary>
    /// Index 0 is treated as no skill; otherwise the skill state is entered locally and nothing is
    /// written to the network stream.
    /// </summary>
    public void LocalCastSkill(int skillIndex, Avatar avatarCaster)
    {
        if (skillIndex == 0)
            return;

        ChangeState("Skill", skillIndex, avatarCaster, true);
    }

    /// <summary>
    /// The size is checked before the caller writes, so the last record can push the stream past
    /// 920 bytes. At a length of 950, a packet is enqueued, the stream drops to 0 and the call
    /// returns true.
    /// </summary>
    protected bool CheckLimitNQueuing()
    {
        if (netWriteStream.Length < AllowStackMaxStreamSize)
            return true;

        if (Manager.INSTANCE.Entity == null)
            return false;

        packetQueue.Enqueue(CreatePacketForLevel());
        return true;
    }

    /// <summary>
    /// Builds the payload header: opcode 393233u, the entity's UserId, a byte 2, then the
    /// compressed body.
    /// </summary>
    protected Swift.Infra.Network.Packet.Writer CreatePacketForLevel()
    {
        Swift.Infra.Network.Packet.Writer writer = new Swift.Infra.Network.Packet.Writer(393233u);

        writer.Write(Manager.INSTANCE.Entity.UserId);
        writer.Write((byte)2);

        // The buffered commands are copied out first, and the Sync records written below are
        // placed ahead of them in the body.
        var caches = netWriteStream.ToArray();

        // 이 다음에 sync 를 추가하자 flag
        Vector3 position = gameObject.transform.position;
        using (MemoryStream actions = new MemoryStream())
        {
            using (BinaryWriter sw = new BinaryWriter(actions))
            {
                sw.Write((byte)NetCommand_Type.Sync);
                sw.Write(Manager.INSTANCE.Entity.Tick);
                sw.Write(formula.currentStatus.playHeroInfo.recordHeroInfo.Index.Value);
                sw.Write(formula.currentStatus.hp);
                // The mp ratio is rounded to one decimal place before being sent as a float.
                sw.Write((float)System.Math.Round((double)(formula.mp / formula.maxMp), 1));
                Swift.Infra.Network.Packet.Writer.WriteVector3(sw, position);

                // The reservation is cleared as soon as it is written, so each MoveReservation
                // call yields at most one MoveToPosition record.
                if (reservationFlag)
                {
                    reservationFlag = false;

                    sw.Write((byte)NetCommand_Type.MoveToPosition);
                    Swift.Infra.Network.Packet.Writer.WriteVector3(sw, reservationDestination);
                }

                var itr = marionettes.GetEnumerator();
                Avatar_NetMarionette marionette = null;
                Vector3 marionettePosition = Vector3.zero;
                while (itr.MoveNext())
                {
                    marionette = itr.Current.Value;
                    marionettePosition = marionette.transform.position;

                    sw.Write((byte)NetCommand_Type.MarionetteSync);
                    sw.Write((long)marionette.user_no);
                    sw.Write(marionette.formula.currentStatus.playHeroInfo.recordHeroInfo.Index.Value);
                    sw.Write(marionette.formula.currentStatus.hp);
                    sw.Write((float)System.Math.Round((double)(marionette.formula.mp / marionette.formula.maxMp), 1));
                    Swift.Infra.Network.Packet.Writer.WriteVector3(sw, marionettePosition);
                    // A marionette's pending destination is written once, then cleared through
                    // ResetReservateionPosition.
                    if (marionette.reservationFlag)
                    {
                        sw.Write((byte)NetCommand_Type.MarionetteMoveToPosition);
                        sw.Write((long)marionette.user_no);
                        Swift.Infra.Network.Packet.Writer.WriteVector3(sw, marionette.reservationDestination);

                        marionette.ResetReservateionPosition();
                    }
                }

                // Write(byte[]) adds the raw bytes with no length prefix, so buffered commands
                // directly follow the sync records.
                sw.Write(caches);
            }
            var combined = actions.ToArray();
            var compressed = CLZF2.Compress(combined);
            // The body is attached only when compression returns bytes; otherwise the packet
            // carries just the header.
            if (null != compressed && compressed.Length > 0)
            {
                writer.write(compressed);
            }
        }

        // Both calls are needed: seeking alone would overwrite old bytes in place, while
        // SetLength(0) discards them so Length restarts at 0 for the next size check.
        netWriteStream.Seek(0, SeekOrigin.Begin);
        netWriteStream.SetLength(0);

        return writer;
    }

    /// <summary>
    /// A duplicate user_no is logged and ignored, so the first registered marionette stays in the
    /// dictionary.
    /// </summary>
    public virtual void RegistMarionette(Avatar_NetMarionette marionette)
    {
        bool contain = marionettes.ContainsKey((long)marionette.user_no);
        if (contain)
        {
            Debug.Log("already regist marionette");
            return;
        }

        marionettes.Add((long)marionette.user_no, marionette);
    }

    public virtual void UnregisterMarionette(long user_no)
    {
        // Unknown numbers are ignored.
        bool contain = marionettes.ContainsKey(user_no);
        if (!contain)
            return;

        marionettes.Remove(user_no);
    }
    #endregion// Method
}
