/*
 * Handles packet code 327682 by calling the entity logic's OnMatchStart; the packet contents are
 * not consulted.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SN_MatchStart : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327682u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // Nothing is done when the entity lacks logic.
            if (logic == null) return;
            logic.OnMatchStart();
        }
    }
}
