/*
 * Handles packet 0x0006000B by calling the logic's OnLoadingStart without passing the reader; does
 * nothing when the entity has no logic attached.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 로딩 스타트 알림
  public class SN_LoadingStart : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006000B; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnLoadingStart();
    }
  }
}
