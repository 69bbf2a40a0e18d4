/*
 * Arena network state whose open, packet and close handlers each return null without acting on the
 * entity or the packet. Packets that reach this state are therefore consumed without a trace.
 * GetName reports the same name as Lobby.
 */
namespace SwiftProxy.State
{
    public class Matching : IState<LevelArenaNetReceiver_Swift>
    {
        public Matching()
        {
        }

        public override string GetName()
        {
            return "Battle";
        }

        public override IState<LevelArenaNetReceiver_Swift> OnOpen(
            Entity<LevelArenaNetReceiver_Swift> entity,
            bool success)
        {
            return null;
        }

        public override IState<LevelArenaNetReceiver_Swift> OnPacket(
            Entity<LevelArenaNetReceiver_Swift> entity,
            Swift.Infra.Network.Packet.Reader reader)
        {
            LevelArenaNetReceiver_Swift logic = entity.Logic;

            return null;
        }

        public override IState<LevelArenaNetReceiver_Swift> OnClose(
            Entity<LevelArenaNetReceiver_Swift> entity)
        {
            return null;
        }
    }
}
