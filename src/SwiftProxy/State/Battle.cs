/*
 * Connection state for LevelArenaNetReceiver_Swift whose OnOpen, OnPacket and OnClose all return
 * null, so Entity stays in Battle and incoming packets take no action here; OnPause and OnResume
 * fall through to IState and throw.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.State
{
  public class Battle : IState<LevelArenaNetReceiver_Swift>
  {
    public override string GetName()
    {
      return "Battle";
    }
    public override IState<LevelArenaNetReceiver_Swift> OnOpen(Entity<LevelArenaNetReceiver_Swift> entity, bool success)
    {
      return null;
    }
    public override IState<LevelArenaNetReceiver_Swift> OnPacket(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;

      return null;
    }
    public override IState<LevelArenaNetReceiver_Swift> OnClose(Entity<LevelArenaNetReceiver_Swift> entity)
    {
      return null;
    }
  }
}
