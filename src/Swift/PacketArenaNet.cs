/// <summary>Low words of the relayed room packets that ArenaNetManager writes; OR'd with Writer.PACKET_TYPE_BASE | PACKET_TYPE_CLIENT they are Code.Play's NN_EnterRoom, NN_BanPick and NN_CharacterInfos.</summary>
public enum PacketArenaNet : uint
{
    PACKET_ENTER_ROOM = 0x0003,
    PACKET_SELECTED_BAN_PICK = 0x0005,
    PACKET_SELECTED_HEROINFO = 0x0009,
}
