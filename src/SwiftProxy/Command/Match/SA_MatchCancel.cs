/*
 * Handles packet code 327690 by calling the entity logic's OnMatchCancel; the reader's payload is
 * never read.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SA_MatchCancel : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327690u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // Without attached logic, the packet is dropped with no effect.
            if (logic == null) return;
            logic.OnMatchCancel();
        }
    }
}
