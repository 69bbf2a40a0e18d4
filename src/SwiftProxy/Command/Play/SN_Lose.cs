/*
 * Handles packet 0x00060017 (Code.Play.SN_Lose) by calling the logic's OnLose; distinct from
 * CN_Lose, which Entity.SendLose writes. Skipped without logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  public class SN_Lose : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060017; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnLose();
    }
  }
}
