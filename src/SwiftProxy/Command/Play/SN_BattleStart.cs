/*
 * Handles packet 0x00060010 by calling the logic's OnBattleStart with no arguments, so any payload
 * in the reader stays unread; skipped without logic.
 */
using Swift.Infra.Network.Packet;

namespace SwiftProxy.Command.Play
{
  // 진짜 게임 시작
  public class SN_BattleStart : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060010; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnBattleStart();
    }
  }
}
