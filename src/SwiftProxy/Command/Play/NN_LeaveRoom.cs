/*
 * Handles incoming packet 0x0006000A, the same code Entity.SendLeaveRoom writes, by giving the
 * reader to the logic's OnLeaveRoom; skipped without logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 룸 이탈 알림.
  public class NN_LeaveRoom : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006000A; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
        return;
      logic.OnLeaveRoom(reader);
    }
  }
}
