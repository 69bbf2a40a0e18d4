/*
 * Handles packet 0x00060005 (Code.Play.NN_BanPick) by handing the unread reader to the logic's
 * OnBanPick; skipped when no logic is attached.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class NN_BanPick : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060005; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
        return;
      logic.OnBanPick(reader);
    }
  }
}
