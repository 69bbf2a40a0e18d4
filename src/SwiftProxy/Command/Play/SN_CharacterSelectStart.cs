/*
 * Handles packet 0x0006001A by calling the logic's OnCharacterSelect, which takes no reader, so
 * the payload is ignored; skipped when no logic is attached.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 전역에 캐릭터 선택 하세요 알림
  public class SN_CharacterSelectStart : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x0006001A; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
        return;
      logic.OnCharacterSelect();
    }
  }
}
