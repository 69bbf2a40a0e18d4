/*
 * Handles packet code 327686 by calling OnMatchStarting, the same call made for codes 327684 and
 * 327688; the payload is ignored.
 */
using Swift;
using UnityEngine;

namespace SwiftProxy.Command.Match
{
    public class SA_MatchStartFriend : ICommand<LevelArenaNetReceiver_Swift>
    {
        public uint Code { get { return 327686u; } }

        public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Swift.Infra.Network.Packet.Reader reader)
        {
            var logic = entity.Logic;
            // If no logic is attached yet, nothing happens.
            if (logic == null) return;
            logic.OnMatchStarting();
        }
    }
}
