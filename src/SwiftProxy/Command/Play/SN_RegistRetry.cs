/*
 * Handles packet 0x00060004 by calling the logic's OnRegistRetry without the reader; does nothing
 * when the entity has no logic attached.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 룸 생성 에러
  public class SN_RegistRetry : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060004; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
        return;
      logic.OnRegistRetry();
    }
  }
}
