/*
 * Handles packet 0x00060020 by passing the reader to the logic's OnDamage, which does the parsing;
 * skipped when the entity has no logic attached.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class SN_GameEndDamage : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060020; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnDamage(reader);
    }
  }
}
