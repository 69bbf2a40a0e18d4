/*
 * Handles packet 0x0006001B by calling the logic's parameterless OnCharacterSelectComplete,
 * leaving the reader unread; nothing happens when the entity has no logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class SN_CharacterSelectComplete : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006001B; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
        return;
      logic.OnCharacterSelectComplete();
    }
  }
}
