/*
 * Handles packet code 327684 by calling the entity logic's OnMatchStarting, shared with codes
 * 327686 and 327688; the reader goes unused.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SA_MatchStartNormal : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327684u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // A null logic silently discards the packet.
            if (logic == null) return;
            logic.OnMatchStarting();
        }
    }
}
