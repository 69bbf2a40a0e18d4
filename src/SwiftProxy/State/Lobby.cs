/*
 * Handles packets and connection events for the arena network session. The constructor fills a
 * table that maps each packet code to its command object. OnPacket looks up the code of each
 * incoming packet and runs the matching command against the entity. Open, close, pause and resume
 * events are passed to the entity's Logic object. Every handler returns null rather than a next
 * state. The table is written only during construction and only read afterwards, so one instance
 * can be shared between entities.
 */
using System.Collections.Generic;

namespace SwiftProxy.State
{
    public class Lobby : IState<LevelArenaNetReceiver_Swift>
    {
        /// <summary>
        /// Keyed by each command's Code. It is filled only by insert from the constructor and
        /// afterwards only read by OnPacket.
        /// </summary>
        private Dictionary<uint, ICommand<LevelArenaNetReceiver_Swift>> commands
            = new Dictionary<uint, ICommand<LevelArenaNetReceiver_Swift>>();

        public Lobby()
        {
            // The match and play commands registered here decide which packet codes this state
            // answers. Any code not listed falls through to the unhandled-packet trace in
            // OnPacket.
            insert(Command.Match.Static.SA_MatchCancel);
            insert(Command.Match.Static.SA_MatchStartNormal);
            insert(Command.Match.Static.SA_MatchStartFriend);
            insert(Command.Match.Static.SA_MatchStartRanking);

            insert(Command.Match.Static.SN_MatchComplete);
            insert(Command.Match.Static.SN_MatchCompleteSyn);
            insert(Command.Match.Static.SN_MatchStart);
            insert(Command.Match.Static.SN_MatchSyncTimeout);

            insert(Command.Play.Static.NN_Broadcast);
            insert(Command.Play.Static.NN_BroadcastExceptMe);
            insert(Command.Play.Static.NN_CharacterInfos);
            insert(Command.Play.Static.NN_EnterRoom);
            insert(Command.Play.Static.NN_LeaveRoom);
            insert(Command.Play.Static.NN_BanPick);

            insert(Command.Play.Static.SN_BattleStart);
            insert(Command.Play.Static.SN_BattleSyncTime);
            insert(Command.Play.Static.SN_CharacterSelectComplete);
            insert(Command.Play.Static.SN_CharacterSelectStart);
            insert(Command.Play.Static.SN_RegistRetry);
            insert(Command.Play.Static.SN_Loading);
            insert(Command.Play.Static.SN_LoadingStart);
            insert(Command.Play.Static.SN_MotionStart);
            insert(Command.Play.Static.SN_Paused);
            insert(Command.Play.Static.SN_Resumed);
            insert(Command.Play.Static.SN_Win);
            insert(Command.Play.Static.SN_Draw);
            insert(Command.Play.Static.SN_Lose);
            insert(Command.Play.Static.SN_GameEndDamage);
        }

        /// <summary>
        /// Registers a command under its Code. A second command whose code is already present is
        /// reported through Trace.Fail and, if that call returns, is not added, so the first
        /// registration stays in place.
        /// </summary>
        private void insert(ICommand<LevelArenaNetReceiver_Swift> command)
        {
            if (commands.ContainsKey(command.Code))
            {
                // ToString("X") prints the code in hexadecimal, so a code of 0x1A2B appears as
                // 1A2B.
                Swift.Infra.Trace.Fail("Exist Packet Code : " + command.Code.ToString("X"));
                return;
            }
            commands.Add(command.Code, command);
        }

        public override string GetName()
        {
            return "Battle";
        }

        /// <summary>
        /// The success flag picks between the logic's open and disconnect callbacks, so a failed
        /// connection attempt ends in the same callback as a close.
        /// </summary>
        public override IState<LevelArenaNetReceiver_Swift> OnOpen(
            Entity<LevelArenaNetReceiver_Swift> entity,
            bool success)
        {
            if (success)
            {
                entity.Logic.OnOpen();
            }
            else
            {
                entity.Logic.OnDisconnect();
            }
            return null;
        }

        public override IState<LevelArenaNetReceiver_Swift> OnPacket(
            Entity<LevelArenaNetReceiver_Swift> entity,
            Swift.Infra.Network.Packet.Reader reader)
        {
            ICommand<LevelArenaNetReceiver_Swift> command;
            // A single TryGetValue does the lookup. An unknown code does not throw; it is reported
            // instead.
            bool exist = commands.TryGetValue(reader.Code, out command);

            if (exist)
            {
                command.Execute(entity, reader);
            }
            else
            {
                Swift.Infra.Trace.Fail("UnHandled Packet Code : " + reader.Code.ToString("X"));
            }
            return null;
        }

        public override IState<LevelArenaNetReceiver_Swift> OnClose(
            Entity<LevelArenaNetReceiver_Swift> entity)
        {
            entity.Logic.OnDisconnect();
            return null;
        }

        /// <summary>
        /// Pause and resume are passed straight to the logic object, and the handler returns null.
        /// </summary>
        public override IState<LevelArenaNetReceiver_Swift> OnPause(
            Entity<LevelArenaNetReceiver_Swift> entity)
        {
            entity.Logic.OnPause();
            return null;
        }

        public override IState<LevelArenaNetReceiver_Swift> OnResume(
            Entity<LevelArenaNetReceiver_Swift> entity)
        {
            entity.Logic.OnResume();
            return null;
        }
    }
}
