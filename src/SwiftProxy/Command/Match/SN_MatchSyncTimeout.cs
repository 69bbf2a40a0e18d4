/*
 * Handles packet code 327694 by calling the entity logic's OnMatchSyncTimeout, ignoring whatever
 * the reader holds.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SN_MatchSyncTimeout : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327694u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // A missing logic object means the packet has no effect.
            if (logic == null) return;
            logic.OnMatchSyncTimeout();
        }
    }
}
