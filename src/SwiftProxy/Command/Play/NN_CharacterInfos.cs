/*
 * Handles packet 0x00060009 (Code.Play.NN_CharacterInfos): the logic's OnCharacterInfos receives
 * the reader and does all the parsing; nothing happens when the entity has no logic.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  // 캐릭터 정보 패킷
  public class NN_CharacterInfos : ICommand<LevelArenaNetReceiver_Swift>
  {
    public uint Code
    {
      get { return 0x00060009; }
    }
    public void Execute(Entity<LevelArenaNetReceiver_Swift> entity, Reader reader)
    {
      var logic = entity.Logic;
      if (logic == null)
      {
        return;
      }
      logic.OnCharacterInfos(reader);
    }
  }
}
