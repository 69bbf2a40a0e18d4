/*
 * Handles packet 0x00060003 (Code.Play.NN_EnterRoom) by passing the reader to the logic's
 * OnEnterRoom, which does the parsing; skipped when no logic is attached.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 룸 진입 알림
  public class NN_EnterRoom : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060003; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnEnterRoom(reader);
    }
  }
}
