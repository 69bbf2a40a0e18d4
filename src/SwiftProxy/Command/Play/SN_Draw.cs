/*
 * Handles packet 0x00060016 (Code.Play.SN_Draw) by calling the logic's parameterless OnDraw; the
 * reader is not read, and nothing happens without logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class SN_Draw : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060016; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnDraw();
    }
  }
}
