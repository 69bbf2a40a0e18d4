/*
 * Holds one shared instance of each incoming match command, typed as
 * ICommand<LevelArenaNetReceiver_Swift>. The eight fields carry the SA_ and SN_ names from
 * Code.Match; the CQ_ and CN_ codes, which Entity writes itself, have no entry here.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy.Command.Match
{
  static class Static
  {
    public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchCancel = new SA_MatchCancel();
    public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchStartNormal = new SA_MatchStartNormal();
    public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchStartFriend = new SA_MatchStartFriend();
    public static ICommand<LevelArenaNetReceiver_Swift> SA_MatchStartRanking = new SA_MatchStartRanking();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchComplete = new SN_MatchComplete();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchCompleteSyn = new SN_MatchCompleteSyn();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchStart = new SN_MatchStart();
    public static ICommand<LevelArenaNetReceiver_Swift> SN_MatchSyncTimeout = new SN_MatchSyncTimeout();
  }
}
