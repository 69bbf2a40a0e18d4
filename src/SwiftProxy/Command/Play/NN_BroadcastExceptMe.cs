/*
 * Handles packet 0x00060011 by passing the still unread reader to the logic's
 * OnRoomBroadcastExceptMe; does nothing when the entity has no logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class NN_BroadcastExceptMe : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060011; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      if (entity.Logic == null)
        return;
      entity.Logic.OnRoomBroadcastExceptMe(reader);
    }
  }
}
