/*
 * Packet codes for the proxy: the high 16 bits name a group from HiCode and the low 16 bits a
 * message within it. Every SN_ and SA_ name has a same-named shared command instance, CQ_ and CN_
 * codes are written by Entity, and NN_LeaveRoom is both written and handled.
 */
namespace SwiftProxy.Protocol
{
  /// <summary>
  /// Entity also handles codes outside both groups, 128, 129, 192 and 0x00010004, directly in its
  /// Update switch.
  /// </summary>
  public class Code
  {
    /*<--------<cs-export>--------*/
    public class HiCode
    {
      /// <summary>
      /// For example CQ_MatchCancel, 0x00050009, is this group value plus message 0x0009.
      /// </summary>
      public const uint Match = 0x00050000;
      public const uint Play = 0x00060000;
    }

    public class Match
    {
      public const uint SN_MatchStart = 0x00050002;
      /// <summary>
      /// Each CQ_ request code is one below its SA_ code, e.g. CQ_MatchStartFriend 0x00050005 and
      /// SA_MatchStartFriend 0x00050006.
      /// </summary>
      public const uint CQ_MatchStartNormal = 0x00050003;
      public const uint SA_MatchStartNormal = 0x00050004;
      public const uint CQ_MatchStartFriend = 0x00050005;
      public const uint SA_MatchStartFriend = 0x00050006;
      public const uint CQ_MatchStartRanking = 0x00050007;
      public const uint SA_MatchStartRanking = 0x00050008;
      public const uint CQ_MatchCancel = 0x00050009;
      public const uint SA_MatchCancel = 0x0005000A;
      public const uint SN_MatchCompleteSyn = 0x0005000B;
      public const uint CN_MatchCompleteAck = 0x0005000C;
      public const uint SN_MatchComplete = 0x0005000D;
      public const uint SN_MatchSyncTimeout = 0x0005000E;
    }

    public class Play
    {
      public const uint NN_EnterRoom = 0x00060003;
      public const uint SN_RegistRetry = 0x00060004;
      public const uint NN_CharacterInfos = 0x00060009;
      public const uint NN_LeaveRoom = 0x0006000A;
      public const uint SN_LoadingStart = 0x0006000B;
      public const uint CN_Loading = 0x0006000C;
      public const uint SN_Loading = 0x0006000D;
      public const uint SN_MotionStart = 0x0006000E;
      public const uint CN_MotionComplete = 0x0006000F;
      public const uint SN_BattleStart = 0x00060010;
      public const uint NN_BroadcastExceptMe = 0x00060011;
      public const uint NN_Broadcast = 0x00060012;
      public const uint CN_Lose = 0x00060013;
      public const uint SN_Win = 0x00060015;
      public const uint SN_Draw = 0x00060016;
      public const uint SN_Lose = 0x00060017;
      public const uint SN_CharacterSelectStart = 0x0006001A;
      public const uint SN_CharacterSelectComplete = 0x0006001B;
      public const uint SN_Paused = 0x0006001C;
      public const uint SN_Resumed = 0x0006001D;
      public const uint SN_BattleSyncTime = 0x0006001E;
      /// <summary>
      /// Listed out of numeric order; 0x00060005 falls between SN_RegistRetry and
      /// NN_CharacterInfos.
      /// </summary>
      public const uint NN_BanPick = 0x00060005;
      public const uint CN_GameEndDamage = 0x0006001F;
      public const uint SN_GameEndDamage = 0x00060020;
    }
    /*-------->cs-export<--------*/
  }
}
