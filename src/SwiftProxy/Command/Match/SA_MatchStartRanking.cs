/*
 * Handles packet code 327688 by calling OnMatchStarting, as codes 327684 and 327686 also do; no
 * payload is read.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SA_MatchStartRanking : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327688u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // The packet is skipped when the entity has no logic.
            if (logic == null) return;
            logic.OnMatchStarting();
        }
    }
}
