/*
 * Buffers combo attacks received over the network and fires each one when its scheduled tick count
 * is reached. PushData adds entries in arrival order and keeps at most maxQueueSize, dropping the
 * oldest. Update looks only at the head, so at most one attack fires per frame, and an entry that
 * is not yet due holds back the entries behind it. Initialize must set the owning unit before a
 * due entry reaches Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataDatabase;

public class NetUnitComboAttckComponent : MonoBehaviour
{
    /// <summary>
    /// An immutable record of one buffered attack: the combo index, the target's user number, and
    /// the Environment.TickCount value at which it becomes due.
    /// </summary>
    public struct ComboAttackInfo
    {
        private int comboAttackIndex;
        private long target_user_no;
        private int comboAttackStartTickCount;

        public ComboAttackInfo( int comboAttackIndex, long target_user_no, int startTickCount )
        {
            this.comboAttackIndex = comboAttackIndex;
            this.target_user_no = target_user_no;
            this.comboAttackStartTickCount = startTickCount;
        }

        public int ComboAttackIndex
        {
            get { return comboAttackIndex; }
        }

        public long TargetUserNo
        {
            get { return target_user_no; }
        }

        public int ComboAttackStartTickCount
        {
            get { return comboAttackStartTickCount; }
        }
    }

    /// <summary>
    /// With 10 entries buffered, an 11th push dequeues the oldest one first, so the newest commands
    /// win.
    /// </summary>
    public const int maxQueueSize = 10;

    protected Avatar_NetUnit    master;

    protected Queue<ComboAttackInfo> comboAttackInfos = new Queue<ComboAttackInfo>( maxQueueSize );

    public void Initialize( Avatar_NetUnit avatar )
    {
        master = avatar;
    }

    public void PushData( int comboAttackIndex, long target_user_no, int startTickCount )
    {
        if( comboAttackInfos.Count >= maxQueueSize )
        {
            comboAttackInfos.Dequeue();
        }
        comboAttackInfos.Enqueue( new ComboAttackInfo( comboAttackIndex, target_user_no, startTickCount ) );
    }

    public void ClearData()
    {
        comboAttackInfos.Clear();
    }

    void Update()
    {
        if( comboAttackInfos.Count == 0 )
        {
            return;
        }

        ComboAttackInfo info = comboAttackInfos.Peek();
        // Environment.TickCount counts milliseconds, so an entry scheduled for 1200 fires in the
        // first frame at or after tick 1200.
        if( info.ComboAttackStartTickCount <= System.Environment.TickCount )
        {
            comboAttackInfos.Dequeue();
            master.CastComboAttackSetTarget( info.ComboAttackIndex, info.TargetUserNo );
        }
    }
}
