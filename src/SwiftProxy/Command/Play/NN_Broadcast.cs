/*
 * Command bound to packet 0x00060012 (Code.Play.NN_Broadcast); Execute returns early when the
 * entity has no logic and reads nothing from the reader.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class NN_Broadcast : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060012; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }

    }
  }
}
