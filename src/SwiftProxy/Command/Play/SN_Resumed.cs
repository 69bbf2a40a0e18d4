/*
 * Handles packet 0x0006001D by passing the reader to the logic's OnResume, which parses it;
 * returns early when the entity has no logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 재개 되었음.
  public class SN_Resumed : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006001D; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      entity.Logic.OnResume(reader);
    }
  }
}
