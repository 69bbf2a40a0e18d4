/*
 * Keeps one network channel alive for a logic object. Connect opens it and enters the lobby state;
 * Update, called repeatedly, drains the channel, handles link codes 128, 129, 192 and 0x00010004
 * itself and hands every other packet to the current IState, adopting any non-null state it
 * returns. Post numbers and queues each outgoing packet until acknowledged, so a reconnect can
 * resend the rest. After a drop, Coroutine_Reconnect retries up to 20 times before the state hears
 * OnOpen(false) or OnClose.
 */
using Swift.Infra;
using Swift.Infra.Network;
using Swift.Infra.Network.Packet;
using System.Collections;
using System.Collections.Generic;
using SwiftProxy.Protocol;
using UnityEngine;
namespace SwiftProxy
{
  /// <summary>
  /// Logic is set only by the second constructor; the parameterless one leaves it null, which every
  /// command checks.
  /// </summary>
  public class Entity<TLogic>
    where TLogic : class, new()
  {
    public Entity()
    {
    }

    public Entity(TLogic logic)
    {
      Logic = logic;
    }

    public TLogic Logic { get; private set; }

    public uint ReconnectSuccessCount
    {
      get
      {
        // Counts opens after the first: three 128 packets since Disconnect give 2, zero or one
        // give 0. Connect does not reset this counter.
        return _connectionSuccessCount > 1 ? _connectionSuccessCount - 1 : 0;
      }
    }
    /// <summary>
    /// Clearing the queue and serials before TryConnect keeps packets from an earlier session from
    /// being resent on this channel's first 128.
    /// </summary>
    public void Connect(string ip, ushort port, ulong userID, uint startPacketCode)
    {
      _ip = ip;
      _port = port;
      _userID = userID;
      _startPacketCode = startPacketCode;
      _forceDisconnect = false;
      _applicationPaused = false;
      _reconnectCount = 0;
      _recvPacketSerial = 0;
      _sendPacketSerial = 0;
      _sendingQueue.Clear();
      _channel = ManualFacade.INSTANCE.TryConnect(ip, port, userID, startPacketCode);
      // Casting through object lets this compile for any TLogic; as yields null if LOBBY is not an
      // IState<TLogic>.
      _state = (object)State.Static.LOBBY as IState<TLogic>;
    }
    public bool Disconnect()
    {
      // Makes later drop codes in Update and the reconnect loop give up instead of retrying.
      _forceDisconnect = true;
      _applicationPaused = false;
      _recvPacketSerial = 0;
      _sendPacketSerial = 0;
      _sendingQueue.Clear();
      _connectionSuccessCount = 0;
      if (_channel == null)
      {
        return false;
      }
      _channel.TryClose("Entity");
      return true;
    }
    public void ApplicationPause()
    {
      // While set, drop codes read in Update return without starting a reconnect.
      _applicationPaused = true;
      RootScript.StopRootCoroutine(_reconnectCoroutine);
      if (_channel == null)
      {
        return;
      }
      _channel.TryClose("Entity");
    }
    /// <summary>
    /// Once a disconnect was forced or 20 attempts have been made, the state is resumed
    /// without reconnecting. Otherwise it pauses and reconnects as if the link had closed.
    /// </summary>
    public void ApplicationResume()
    {
      _applicationPaused = false;
      if (_forceDisconnect || _reconnectCount >= 20)
      {
        _state.OnResume(this);
        return;
      }
      _state.OnPause(this);
      // Code 129 means exhausted attempts end in OnClose rather than OnOpen(false).
      _reconnectCoroutine = RootScript.StartRootCoroutine(Coroutine_Reconnect(129));
    }
    public bool Post(Writer writer)
    {
      // Wraps from uint.MaxValue to 1, skipping 0.
      _sendPacketSerial = _sendPacketSerial != uint.MaxValue ? _sendPacketSerial + 1 : 1;
      var sending = new Sending();
      sending.Serial = _sendPacketSerial;
      sending.Writer = writer;
      // Queued even with no channel or a channel not ready for logic packets; the resend on 128
      // delivers it, and the method always returns true.
      _sendingQueue.Enqueue(sending);
      if (_channel == null)
      {
        return true;
      }
      if (!_channel.CanPostLogicPacket())
      {
        return true;
      }
      _channel.Post(writer);
      return true;
    }
    public int GetQueuedCount()
    {
      if (_channel == null)
      {
        return 0;
      }
      // The channel's own send pump, not _sendingQueue, so unacknowledged packets waiting for
      // resend are not counted.
      return _channel.GetSendPumpCount();
    }

    /// <summary>
    /// Separate from the ulong _userID given to Connect; this is the value the match and leave-room
    /// packets carry.
    /// </summary>
    public long UserId { get; set; }

    public int StartPosition { get; set; }

    public ulong Tick
    {
      get
      {
        if (_channel == null)
        {
          return 0;
        }
        return _channel.Tick;
      }
    }

    public void Update()
    {
      if (_channel == null)
      {
        return;
      }
      var reader = _channel.Read();
      while (reader != null)
      {
        IState<TLogic> state = null;
        switch (reader.Code)
        {
          case 128:
            {
              uint serial = 0;
              reader.Read(out serial);
              if (_reconnectCount == 0)
              {
                // OnOpen(true) runs only on the first open after Connect; a 128 after a reconnect
                // just resumes.
                state = _state.OnOpen(this, true);
              }
              _reconnectCount = 0;
              // Drops entries before serial + 1, then resends the rest: queue 5, 6, 7 with serial
              // 5 resends 6 and 7; with no match the queue empties.
              var count = _sendingQueue.Count;
              for (var i = 0; i < count; i++)
              {
                var sending = _sendingQueue.Peek();
                if (sending.Serial == serial + 1)
                {
                  break;
                }
                _sendingQueue.Dequeue();
              }
              var e = _sendingQueue.GetEnumerator();
              while (e.MoveNext())
              {
                var sending = e.Current;
                _channel.Post(sending.Writer);
              }
              _connectionSuccessCount++;
              // OnResume goes to the state current before any OnOpen result is adopted below.
              _state.OnResume(this);
              Trace.WriteLine("Entity.OnMessage(0x" + reader.Code.ToString("X8") + ")OnOpen(true)");
              break;
            }
          case 192:
            {
              int reason = 0;
              reader.Read(out reason);
              switch (reason)
              {
                // Reason 5 ends the session at once, whatever attempts remain.
                case 5:
                  _forceDisconnect = true;
                  _state.OnResume(this);
                  state = _state.OnOpen(this, false);
                  _channel = null;
                  Trace.WriteLine("Entity.OnMessage(0x" + reader.Code.ToString("X8") + ")OnOpen(false)");
                  break;
                default:
                  if (!_forceDisconnect && _reconnectCount < 20)
                  {
                    if (!_applicationPaused)
                    {
                      _state.OnPause(this);
                      _reconnectCoroutine = RootScript.StartRootCoroutine(Coroutine_Reconnect(192));
                    }
                    // Ends this Update; the started coroutine has already cleared _channel. When
                    // paused nothing starts here and ApplicationResume reconnects instead.
                    return;
                  }
                  _state.OnResume(this);
                  state = _state.OnOpen(this, false);
                  _channel = null;
                  Trace.WriteLine("Entity.OnMessage(0x" + reader.Code.ToString("X8") + ")OnOpen(false)");
                  break;
              }
              break;
            }
          case 129:
            {
              // Same retry rule as 192, but giving up reports OnClose.
              if (!_forceDisconnect && _reconnectCount < 20)
              {
                if (!_applicationPaused)
                {
                  _state.OnPause(this);
                  _reconnectCoroutine = RootScript.StartRootCoroutine(Coroutine_Reconnect(129));
                }
                return;
              }
              _state.OnResume(this);
              state = _state.OnClose(this);
              _channel = null;
              Trace.WriteLine("Entity.OnMessage(0x" + reader.Code.ToString("X8") + ")OnClose()");
              break;
            }
          case 0x00010004:
            {
              // The peer's acknowledgement: trims the queue by the rule used on 128, without
              // resending.
              var recvSerial = 0u;
              reader.Read(out recvSerial);
              var count = _sendingQueue.Count;
              for (var i = 0; i < count; i++)
              {
                var sending = _sendingQueue.Peek();
                if (sending.Serial == recvSerial + 1)
                {
                  break;
                }
                _sendingQueue.Dequeue();
              }
              break;
            }
          default:
            // Counts non-link packets, wrapping to 1. Every tenth, e.g. 10 or 20, is acknowledged
            // with the count via _channel.Post, bypassing the numbered queue.
            _recvPacketSerial = _recvPacketSerial != uint.MaxValue ? _recvPacketSerial + 1 : 1;
            if (_recvPacketSerial % 10 == 0)
            {
              var sendWriter = new Writer(0x00010004);
              sendWriter.Write(_recvPacketSerial);
              _channel.Post(sendWriter);
            }
            state = _state.OnPacket(this, reader);
            break;
        }
        if (state != null)
        {
          _state = state;
        }
        // A handler may have dropped the channel; stop reading from it.
        if (_channel == null)
        {
          break;
        }
        reader = _channel.Read();
      }
    }

    IEnumerator Coroutine_Reconnect(uint code)
    {
      PanelRoot.Show<UIPanel_SyncLoading>();

      IChannel channel = null;
      _channel = null;

      var startTime = 0;
      // Runs while not forced and under 20 attempts; the count survives across runs until a 128
      // packet resets it.
      while (_forceDisconnect == false && _reconnectCount < 20)
      {
        _reconnectCount++;

        // Truncation sets the wait: started at 12.7 s it waits until past 13, about 0.3 s.
        startTime = (int)(Time.realtimeSinceStartup);
        while (startTime + 1 > Time.realtimeSinceStartup)
        {
          yield return new WaitForEndOfFrame();
        }

        try
        {
          // Passes _recvPacketSerial to the new connection; any exception counts as a failed
          // attempt.
          channel = ManualFacade.INSTANCE.TryConnect(_ip, _port, true, _recvPacketSerial, _userID, _startPacketCode);
        }
        catch
        {
          channel = null;
        }
        finally
        {
          PanelRoot.Hide<UIPanel_SyncLoading>();
        }

        if (channel == null)
        {
          yield return new WaitForEndOfFrame();
        }
        else
        {
          // _reconnectCount stays nonzero, so the next 128 resends and resumes without OnOpen.
          _channel = channel;
          yield break;
        }
      }

      // Attempts ran out or a disconnect was forced: OnResume undoes the earlier OnPause, then 192
      // reports OnOpen(false) and 129 OnClose.
      if (_channel == null)
      {
        switch (code)
        {
          case 192:
            {
              _state.OnResume(this);
              var state2 = _state.OnOpen(this, false);
              if (state2 != null)
              {
                _state = state2;
              }
              break;
            }
          case 129:
            {
              _state.OnResume(this);
              var state3 = _state.OnClose(this);
              if (state3 != null)
              {
                _state = state3;
              }
              break;
            }
        }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    private IChannel _channel;
    /// <summary>
    /// Posted packets not yet acknowledged, in serial order.
    /// </summary>
    private Queue<Sending> _sendingQueue = new Queue<Sending>();
    private IState<TLogic> _state;
    private string _ip = string.Empty;
    private ushort _port = 0;
    private ulong _userID = 0L;
    private uint _startPacketCode = 0;
    private bool _forceDisconnect = false;
    private bool _applicationPaused = false;
    /// <summary>
    /// Attempts since the last 128 packet; 20 is the limit at every check.
    /// </summary>
    private uint _reconnectCount = 0;
    private UnityEngine.Coroutine _reconnectCoroutine;
    private uint _recvPacketSerial = 0;
    private uint _sendPacketSerial = 0;
    private uint _connectionSuccessCount = 0;

    /// <summary>
    /// Keeps a Post serial with its writer so the writer can be posted again after a reconnect.
    /// </summary>
    class Sending
    {
      public uint Serial;
      public Writer Writer;
    }

    /// <summary>
    /// Normal and ranking send UserId, the rank point as uint and an empty string; friend sends
    /// FriendUserNo instead of the rank point. Other modes send nothing.
    /// </summary>
    public void SendMatchStart()
    {
      switch (ArenaNetManager.instance.Mode)
      {
        case ArenaNetManager.eMode.ArenaNet:
          switch (ArenaNetManager.instance.ArenaNetMode)
          {
            case ArenaNetManager.eArenaNetMode.Normal:
              Writer _Writer = new Writer(Code.Match.CQ_MatchStartNormal);
              _Writer.Write(UserId);
              _Writer.Write((uint)Player_Info.instance.Pvp_League_Rank_Point.Value);
              _Writer.Write(string.Empty);		// MTF 사용하지 않기로했으나 서버에서 혹시 몰라 그냥 놔둠
              Post(_Writer);
              break;

            case ArenaNetManager.eArenaNetMode.Friend:
              Writer _FriendWriter = new Writer(Code.Match.CQ_MatchStartFriend);
              _FriendWriter.Write(UserId);
              _FriendWriter.Write(ArenaNetManager.instance.FriendUserNo);
              _FriendWriter.Write(string.Empty);     // MTF 사용하지 않기로했으나 서버에서 혹시 몰라 그냥 놔둠
              Post(_FriendWriter);
              break;
          }
          break;

        case ArenaNetManager.eMode.ArenaNetLeague:
          Writer _RankingWriter = new Writer(Code.Match.CQ_MatchStartRanking);
          _RankingWriter.Write(UserId);
          _RankingWriter.Write((uint)Player_Info.instance.Pvp_League_Rank_Point.Value);
          _RankingWriter.Write(string.Empty);		// MTF 사용하지 않기로했으나 서버에서 혹시 몰라 그냥 놔둠
          Post(_RankingWriter);
          break;
      }
    }

    public void SendMatchCancel()
    {
      Writer _Writer = new Writer(Code.Match.CQ_MatchCancel);
      Post(_Writer);
    }

    public void SendEnterRoom()
    {
      // Only these three mode combinations send anything; the second argument is 1, 2 or 3
      // respectively.
      if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet && ArenaNetManager.instance.ArenaNetMode == ArenaNetManager.eArenaNetMode.Normal)
      {
        ArenaNetManager.instance.PACKET_ENTER_ROOM(true, 1);  // 정상적인 일반 매치. 명예점수 차이 때문에 우리 유닛의 수량만 보낸다.
      }
      else if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet && ArenaNetManager.instance.ArenaNetMode == ArenaNetManager.eArenaNetMode.Friend)
      {
        ArenaNetManager.instance.PACKET_ENTER_ROOM(true, 2);  // 정상적인 친구 대전. 명예점수 차이 때문에 우리 유닛의 수량만 보낸다.
      }
      else if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague)
      {
        ArenaNetManager.instance.PACKET_ENTER_ROOM(false, 3); // 정상적인 랭킹 매치의 경우는 우리가 유닛의 정보를 보내지 않는다.
      }
    }

    public void SendCharacterInfos()
    {
      ArenaNetManager.instance.PACKET_SYN_SELECTED_HEROINFO();
    }

    public void SendMatchCompleteAck(bool isOK)
    {
      Writer _Writer = new Writer(Code.Match.CN_MatchCompleteAck);
      // One byte: 1 for true, 0 for false.
      byte is_ok = (isOK == false) ? (byte)0 : (byte)1;
      _Writer.Write(is_ok);
      Post(_Writer);
    }

    /// <summary>
    /// NN_LeaveRoom is also the code of the incoming leave notice handled by the NN_LeaveRoom
    /// command.
    /// </summary>
    public void SendLeaveRoom()
    {
      Writer _Writer = new Writer(Code.Play.NN_LeaveRoom);
      _Writer.Write(UserId);
      Post(_Writer);
    }

    /// <summary>
    /// Like the other senders here, goes through Post and is held for resend until acknowledged.
    /// </summary>
    public void SendLoading(int percent)
    {
      Writer _Writer = new Writer(Code.Play.CN_Loading);
      _Writer.Write(percent);
      Post(_Writer);
    }

    public void SendMotionComplete()
    {
      Writer _Writer = new Writer(Code.Play.CN_MotionComplete);
      Post(_Writer);
    }

    public void SendLose()
    {
      Writer _Writer = new Writer(Code.Play.CN_Lose);
      Post(_Writer);
    }

    public void SendDamage(long damage)
    {
      Writer _Writer = new Writer(Code.Play.CN_GameEndDamage);
      _Writer.Write(damage);
      Post(_Writer);
    }
  }
}
