/*
 * Handles packet 0x0006000E by calling the logic's parameterless OnMotionStart, ignoring any
 * payload; nothing happens when the entity has no logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 동작 시작 하세요
  public class SN_MotionStart : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006000E; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnMotionStart();
    }
  }
}
