/*
 * Handles packet code 327693, and is the only match command here that passes the reader on,
 * leaving the payload to OnMatchComplete.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SN_MatchComplete : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327693u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // When logic is null, the reader is left unconsumed and the packet is ignored.
            if (logic == null) return;
            logic.OnMatchComplete(reader);
        }
    }
}
