/*
 * Handles packet code 327691 by calling the entity logic's OnMatchSync, without reading anything
 * from the packet.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SN_MatchCompleteSyn : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327691u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // With no logic attached, the notification is lost without error.
            if (logic == null) return;
            logic.OnMatchSync();
        }
    }
}
