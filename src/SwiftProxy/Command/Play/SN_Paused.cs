/*
 * Handles packet 0x0006001C by passing the reader to the logic's OnPause; the call reads
 * entity.Logic again, the same object as the checked local.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 정지 되었음.
  public class SN_Paused : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006001C; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      entity.Logic.OnPause(reader);
    }
  }
}
