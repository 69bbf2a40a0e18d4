/*
 * Handles packet 0x0006000D by reading a long user ID followed by an int percent, in that order,
 * and passing both to the logic's OnLoading.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 로딩 퍼센토지
  public class SN_Loading : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006000D; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      long userID = 0;
      int percent = 0;
      // A failed read of either field drops the packet without calling OnLoading.
      if (reader.Read(out userID) == false)
      {
        return;
      }
      if (reader.Read(out percent) == false)
      {
        return;
      }
      logic.OnLoading(userID, percent);
    }
  }
}
