/*
 * Holds one shared instance of each arena network state, created when the class is first used, so
 * every caller that reads these fields gets the same objects.
 */
namespace SwiftProxy.State
{
    internal static class Static
    {
        public static IState<LevelArenaNetReceiver_Swift> MATCHING = new Matching();
        public static IState<LevelArenaNetReceiver_Swift> LOBBY = new Lobby();
        public static IState<LevelArenaNetReceiver_Swift> BATTLE = new Battle();
    }
}
