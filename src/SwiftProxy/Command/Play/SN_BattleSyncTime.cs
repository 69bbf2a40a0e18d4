/*
 * Handles packet 0x0006001E (Code.Play.SN_BattleSyncTime) by passing the reader to the logic's
 * OnSyncTime, which reads the payload; does nothing without logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 시간 동기화
  public class SN_BattleSyncTime : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006001E; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnSyncTime(reader);
    }
  }
}
