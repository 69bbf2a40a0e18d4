/*
 * Holds one shared instance of each incoming play command, typed as
 * ICommand<LevelArenaNetReceiver_Swift>. The 20 fields cover every Code.Play constant except the
 * four CN_ codes, which Entity writes rather than handles. The command classes keep no fields, so
 * sharing one instance per code carries no state between calls.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Play
{
  static class Static
  {
    /// <summary>
    /// Each field's command returns from Code the value of the Code.Play constant with the same
    /// name, e.g. NN_EnterRoom gives 0x00060003.
    /// </summary>
    public static ICommand<LevelArenaNetReceiver_Swift> NN_EnterRoom = new NN_EnterRoom();
    public static ICommand<LevelArenaNetReceiver_Swift> NN_LeaveRoom = new NN_LeaveRoom();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_RegistRetry = new SN_RegistRetry();
    public static ICommand<LevelArenaNetReceiver_Swift> NN_Broadcast = new NN_Broadcast();
    public static ICommand<LevelArenaNetReceiver_Swift> NN_BroadcastExceptMe = new NN_BroadcastExceptMe();
    public static ICommand<LevelArenaNetReceiver_Swift> NN_CharacterInfos = new NN_CharacterInfos();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_BattleStart = new SN_BattleStart();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_BattleSyncTime = new SN_BattleSyncTime();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_CharacterSelectComplete = new SN_CharacterSelectComplete();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_CharacterSelectStart = new SN_CharacterSelectStart();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_Draw = new SN_Draw();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_Loading = new SN_Loading();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_LoadingStart = new SN_LoadingStart();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_Lose = new SN_Lose();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_MotionStart = new SN_MotionStart();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_Paused = new SN_Paused();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_Resumed = new SN_Resumed();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_Win = new SN_Win();
    /// <summary>
    /// NN_BanPick comes last here although its code, 0x00060005, is among the lowest; field order
    /// does not follow code order.
    /// </summary>
    public static ICommand<LevelArenaNetReceiver_Swift> NN_BanPick = new NN_BanPick();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_GameEndDamage = new SN_GameEndDamage();
  }
}
