// Stand-in for the Swift real-time PvP servers: a match server that pairs two clients and a play server that runs their room and relays the NN_* packets, in the client's Swift frame layout.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Swift.Infra.Network;
using Swift.Infra.Network.Packet;
using SwiftProxy.Protocol;

/// <summary>
/// Runs two loopback TCP servers under one lock: a match server that queues clients by match kind,
/// pairs two, waits for both acks, then makes a room and sends each the play port and room index;
/// and a play server that admits the room's two users and steps them through pick, loading, motion
/// and battle while relaying their packets. Each connection opens with a hello (user, reconnect
/// flag, last count received), and sent logic packets stay queued until acknowledged so a reconnect
/// resends them. A one-second timer expires pairs, abandons half-empty rooms, ends rooms a player
/// left, and sends battle time left.
/// </summary>
public static class SwiftServer
{
    const float BattleSeconds = 180f;
    const int AckWaitMs = 10000, ReconnectWaitMs = 30000;

    /// <summary>One client of one server (match or play), kept by user across reconnects.</summary>
    class Session
    {
        public long User;
        public Socket Socket;
        public uint Received, Sent;
        public readonly List<KeyValuePair<uint, byte[]>> Unacked = new List<KeyValuePair<uint, byte[]>>();
        public long DroppedAt = -1;
        // match server
        public uint Kind; public long Friend; public Pair Pair; public bool Acked;
        // play server
        public Room Room; public byte[] EnterRoom; public bool Infos, Loaded, Motion; public long Damage = -1; public int Relayed;
    }

    class Pair { public Session A, B; public long Since; }

    class Room
    {
        public uint Index;
        public long[] Users;
        public List<Session> Entered = new List<Session>();
        public long Created, BattleStart = -1;
        public bool Loading, Ended;
    }

    static readonly object gate = new object();
    static readonly List<Socket> sockets = new List<Socket>();
    static readonly Dictionary<long, Session> matchSessions = new Dictionary<long, Session>();
    static readonly Dictionary<long, Session> playSessions = new Dictionary<long, Session>();
    static readonly List<Session> waiting = new List<Session>();
    static readonly List<Pair> pairs = new List<Pair>();
    static readonly Dictionary<uint, Room> rooms = new Dictionary<uint, Room>();
    static readonly Stopwatch clock = new Stopwatch();
    static Timer timer;
    static uint nextRoom;
    static int playPort;

    public static int MatchPort { get; private set; }

    public static void Start(int matchPort, int playPort)
    {
        lock (gate)
        {
            if (timer != null) return;
            SwiftServer.playPort = playPort;
            MatchPort = matchPort;
            clock.Restart();
            Listen(matchPort, matchSessions, Code.Match.CQ_MatchStartNormal, OnMatchPacket);
            Listen(playPort, playSessions, Code.Play.NN_EnterRoom, OnPlayPacket);
            timer = new Timer(_ => Tick(), null, 1000, 1000);
        }
    }

    public static void Stop()
    {
        lock (gate)
        {
            if (timer != null) timer.Dispose();
            timer = null;
            foreach (var s in sockets) s.Close();
            sockets.Clear();
            matchSessions.Clear(); playSessions.Clear(); waiting.Clear(); pairs.Clear(); rooms.Clear();
        }
    }

    static void Listen(int port, Dictionary<long, Session> sessions, uint startCode, Action<Session, Reader, byte[]> onPacket)
    {
        var listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listener.Bind(new IPEndPoint(IPAddress.Loopback, port));
        listener.Listen(16);
        sockets.Add(listener);
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var socket = listener.Accept();
                    socket.NoDelay = true;
                    lock (gate) sockets.Add(socket);
                    new Thread(() => Serve(socket, sessions, startCode, onPacket)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }) { IsBackground = true }.Start();
    }

    /// <summary>Reads one frame (int32 length, uint32 code, payload); null at the end of the stream.</summary>
    static byte[] ReadFrame(Stream stream, out uint code)
    {
        code = 0;
        var head = ReadExactly(stream, 4);
        if (head == null) return null;
        int length = BitConverter.ToInt32(head, 0);
        var body = length >= 4 && length <= 1 << 20 ? ReadExactly(stream, length) : null;
        if (body == null) return null;
        code = BitConverter.ToUInt32(body, 0);
        var payload = new byte[length - 4];
        Buffer.BlockCopy(body, 4, payload, 0, payload.Length);
        return payload;
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        var data = new byte[count];
        for (int read = 0, n; read < count; read += n)
            if ((n = stream.Read(data, read, count - read)) <= 0) return null;
        return data;
    }

    static void Serve(Socket socket, Dictionary<long, Session> sessions, uint startCode, Action<Session, Reader, byte[]> onPacket)
    {
        Session session = null;
        try
        {
            var stream = new NetworkStream(socket);
            uint code;
            var hello = ReadFrame(stream, out code);
            if (hello == null) return;
            var helloReader = new Reader(code, hello, 0, hello.Length);
            ulong user; byte reconnect; uint lastReceived;
            helloReader.Read(out user); helloReader.Read(out reconnect); helloReader.Read(out lastReceived);
            lock (gate)
            {
                sessions.TryGetValue((long)user, out session);
                if (code != startCode || (reconnect == 1 && session == null))
                {
                    var refuse = new Writer(Channel.OPEN_FAILED);
                    refuse.Write((int)SWIFT_ERROR.REJECTED);
                    socket.Send(refuse.ToFrame());
                    session = null;
                    return;
                }
                if (reconnect == 0)
                {
                    if (session != null) Drop(session);
                    session = new Session { User = (long)user };
                    sessions[(long)user] = session;
                }
                if (session.Socket != null) session.Socket.Close();
                // The battle clock stands still while a player is away (both clients are paused).
                if (session.DroppedAt >= 0 && InBattle(session.Room)) session.Room.BattleStart += clock.ElapsedMilliseconds - session.DroppedAt;
                session.Socket = socket;
                session.DroppedAt = -1;
                var open = new Writer(Channel.OPEN);
                open.Write(session.Received);
                open.Write((ulong)clock.ElapsedMilliseconds);
                socket.Send(open.ToFrame());
                session.Unacked.RemoveAll(p => p.Key <= lastReceived);
                foreach (var p in session.Unacked) socket.Send(p.Value);
                if (reconnect == 1 && InBattle(session.Room)) SendUser(Other(session), Code.Play.SN_Resumed, session.User);
            }
            byte[] payload;
            while ((payload = ReadFrame(stream, out code)) != null)
            {
                var reader = new Reader(code, payload, 0, payload.Length);
                lock (gate)
                {
                    if (session.Socket != socket) return;
                    if (code == Channel.ACK)
                    {
                        uint count; reader.Read(out count);
                        session.Unacked.RemoveAll(p => p.Key <= count);
                        continue;
                    }
                    if (++session.Received % 10 == 0)
                    {
                        var ack = new Writer(Channel.ACK);
                        ack.Write(session.Received);
                        Write(session, ack.ToFrame());
                    }
                    onPacket(session, reader, payload);
                }
            }
        }
        catch (Exception) { }
        finally
        {
            socket.Close();
            lock (gate)
            {
                sockets.Remove(socket);
                if (session != null && session.Socket == socket)
                {
                    session.Socket = null;
                    session.DroppedAt = clock.ElapsedMilliseconds;
                    if (InBattle(session.Room)) SendUser(Other(session), Code.Play.SN_Paused, session.User);
                }
            }
        }
    }

    static void Write(Session session, byte[] frame)
    {
        try
        {
            if (session.Socket != null) session.Socket.Send(frame);
        }
        catch (Exception)
        {
            session.Socket.Close();
        }
    }

    /// <summary>Sends a logic packet: numbered and kept until the client acknowledges it, so a reconnect can resend it.</summary>
    static void Send(Session session, Writer writer)
    {
        if (session == null) return;
        var frame = writer.ToFrame();
        session.Unacked.Add(new KeyValuePair<uint, byte[]>(++session.Sent, frame));
        Write(session, frame);
    }

    static void Send(Session session, uint code)
    {
        Send(session, new Writer(code));
    }

    static void SendUser(Session session, uint code, long user)
    {
        var writer = new Writer(code);
        writer.Write((ulong)user);
        Send(session, writer);
    }

    static Writer Relay(uint code, byte[] payload)
    {
        var writer = new Writer(code);
        writer.write(payload);
        return writer;
    }

    /// <summary>Forgets a session that a fresh connect replaces: it leaves the queue, its pending pair and its room.</summary>
    static void Drop(Session session)
    {
        if (session.Socket != null) session.Socket.Close();
        session.Socket = null;
        waiting.Remove(session);
        if (session.Pair != null) Unpair(session.Pair, session);
        if (session.Room != null) session.Room.Entered.Remove(session);
    }

    // ---------------------------------------------------------------- match server

    static void OnMatchPacket(Session session, Reader reader, byte[] payload)
    {
        long user;
        uint point;
        switch (reader.Code)
        {
            case Code.Match.CQ_MatchStartNormal:
            case Code.Match.CQ_MatchStartRanking:
                reader.Read(out user); reader.Read(out point);
                Queue(session, reader.Code, 0);
                break;
            case Code.Match.CQ_MatchStartFriend:
                long friend;
                reader.Read(out user); reader.Read(out friend);
                Queue(session, reader.Code, friend);
                break;
            case Code.Match.CN_MatchCompleteAck:
                byte ok;
                reader.Read(out ok);
                var pair = session.Pair;
                if (pair == null) break;
                if (ok != 1)
                {
                    Unpair(pair, session);
                    break;
                }
                session.Acked = true;
                if (pair.A.Acked && pair.B.Acked) Complete(pair);
                break;
            case Code.Match.CQ_MatchCancel:
                waiting.Remove(session);
                if (session.Pair != null) Unpair(session.Pair, session);
                Send(session, Code.Match.SA_MatchCancel);
                break;
        }
    }

    static void Queue(Session session, uint kind, long friend)
    {
        session.Kind = kind;
        session.Friend = friend;
        Send(session, kind + 1);   // SA_MatchStart* follows its CQ_ code
        Send(session, Code.Match.SN_MatchStart);
        var other = waiting.FirstOrDefault(w => w.Kind == kind && w.Socket != null
            && (kind != Code.Match.CQ_MatchStartFriend || w.Friend == session.User || friend == w.User));
        if (other == null)
        {
            if (!waiting.Contains(session)) waiting.Add(session);
            return;
        }
        waiting.Remove(other);
        var pair = new Pair { A = other, B = session, Since = clock.ElapsedMilliseconds };
        pairs.Add(pair);
        foreach (var s in new[] { other, session })
        {
            s.Pair = pair;
            s.Acked = false;
            Send(s, Code.Match.SN_MatchCompleteSyn);
        }
    }

    /// <summary>Breaks a pending pair; the side that did not leave goes back to the queue.</summary>
    static void Unpair(Pair pair, Session leaving)
    {
        pairs.Remove(pair);
        pair.A.Pair = pair.B.Pair = null;
        var stay = pair.A == leaving ? pair.B : pair.A;
        if (stay.Socket != null && !waiting.Contains(stay)) waiting.Add(stay);
    }

    static void Complete(Pair pair)
    {
        pairs.Remove(pair);
        var room = new Room { Index = ++nextRoom, Users = new[] { pair.A.User, pair.B.User }, Created = clock.ElapsedMilliseconds };
        rooms[room.Index] = room;
        foreach (var s in new[] { pair.A, pair.B })
        {
            s.Pair = null;
            var writer = new Writer(Code.Match.SN_MatchComplete);
            writer.Write("127.0.0.1");
            writer.Write((ushort)playPort);
            writer.Write(room.Index);
            Send(s, writer);
        }
    }

    // ---------------------------------------------------------------- play server

    static Session Other(Session session)
    {
        var room = session.Room;
        return room == null ? null : room.Entered.FirstOrDefault(s => s != session);
    }

    static bool InBattle(Room room)
    {
        return room != null && room.BattleStart >= 0 && !room.Ended;
    }

    static void ToRoom(Session session, Writer writer, bool exceptMe)
    {
        foreach (var s in session.Room.Entered)
            if (!exceptMe || s != session) Send(s, writer);
    }

    static void OnPlayPacket(Session session, Reader reader, byte[] payload)
    {
        if (reader.Code == Code.Play.NN_EnterRoom)
        {
            long user; uint index;
            reader.Read(out user); reader.Read(out index);
            Room room;
            if (!rooms.TryGetValue(index, out room) || room.Ended || Array.IndexOf(room.Users, session.User) < 0)
            {
                Send(session, Code.Play.SN_RegistRetry);
                return;
            }
            session.Room = room;
            session.EnterRoom = payload;
            if (!room.Entered.Contains(session)) room.Entered.Add(session);
            if (room.Entered.Count < 2) return;
            // Both are in: each gets both entries in entering order (the first decides StartPosition), then the pick starts.
            foreach (var s in room.Entered)
            {
                foreach (var entered in room.Entered) Send(s, Relay(Code.Play.NN_EnterRoom, entered.EnterRoom));
                Send(s, Code.Play.SN_CharacterSelectStart);
            }
            return;
        }
        var current = session.Room;
        if (current == null) return;
        var other = Other(session);
        switch (reader.Code)
        {
            case Code.Play.NN_BroadcastExceptMe:
            case Code.Play.NN_BanPick:
                if (reader.Code == Code.Play.NN_BroadcastExceptMe) session.Relayed++;
                ToRoom(session, Relay(reader.Code, payload), true);
                break;
            case Code.Play.NN_Broadcast:
                ToRoom(session, Relay(reader.Code, payload), false);
                break;
            case Code.Play.NN_CharacterInfos:
                ToRoom(session, Relay(reader.Code, payload), false);
                session.Infos = true;
                if (other != null && other.Infos && !current.Loading)
                {
                    current.Loading = true;
                    ToRoom(session, new Writer(Code.Play.SN_CharacterSelectComplete), false);
                    ToRoom(session, new Writer(Code.Play.SN_LoadingStart), false);
                }
                break;
            case Code.Play.CN_Loading:
                int percent;
                reader.Read(out percent);
                var loading = new Writer(Code.Play.SN_Loading);
                loading.Write(session.User);
                loading.Write(percent);
                ToRoom(session, loading, false);
                bool wasLoaded = session.Loaded;
                session.Loaded = percent >= 100;
                if (!wasLoaded && session.Loaded && other != null && other.Loaded)
                    ToRoom(session, new Writer(Code.Play.SN_MotionStart), false);
                break;
            case Code.Play.CN_MotionComplete:
                session.Motion = true;
                if (other != null && other.Motion && current.BattleStart < 0)
                {
                    current.BattleStart = clock.ElapsedMilliseconds;
                    ToRoom(session, new Writer(Code.Play.SN_BattleStart), false);
                }
                break;
            case Code.Play.CN_Lose:
                End(current, other, session);
                break;
            case Code.Play.NN_LeaveRoom:
                ToRoom(session, Relay(reader.Code, payload), true);
                End(current, other, session);
                break;
            case Code.Play.CN_GameEndDamage:
                if (session.Damage >= 0 || current.Ended) break;
                reader.Read(out session.Damage);
                var damage = new Writer(Code.Play.SN_GameEndDamage);
                damage.Write(session.Damage);
                damage.Write(session.Damage);
                Send(other, damage);
                if (other != null && other.Damage >= 0)
                {
                    if (session.Damage == other.Damage) End(current, null, null);
                    else if (session.Damage > other.Damage) End(current, session, other);
                    else End(current, other, session);
                }
                break;
        }
    }

    /// <summary>Sends the result once: SN_Win and SN_Lose, or SN_Draw to both when there is no winner.</summary>
    static void End(Room room, Session winner, Session loser)
    {
        if (room.Ended) return;
        room.Ended = true;
        Console.WriteLine("[Swift] room ended: " + (winner == null ? "draw" : "user " + winner.User + " wins") + "; battle packets relayed: "
            + string.Join(", ", room.Entered.Select(s => "user " + s.User + " " + s.Relayed)));
        if (winner == null && loser == null)
        {
            foreach (var s in room.Entered) Send(s, Code.Play.SN_Draw);
            return;
        }
        Send(winner, Code.Play.SN_Win);
        Send(loser, Code.Play.SN_Lose);
    }

    /// <summary>Once a second: the battle clock, pairs whose acks did not come, rooms left half empty, and players gone longer than the reconnect wait.</summary>
    static void Tick()
    {
        lock (gate)
        {
            long now = clock.ElapsedMilliseconds;
            foreach (var pair in pairs.Where(p => now - p.Since > AckWaitMs).ToList())
            {
                pairs.Remove(pair);
                foreach (var s in new[] { pair.A, pair.B })
                {
                    s.Pair = null;
                    Send(s, Code.Match.SN_MatchSyncTimeout);
                }
            }
            foreach (var room in rooms.Values.Where(r => !r.Ended))
            {
                // A room that one of the pair never entered is given up; the one inside goes back to matching.
                if (room.Entered.Count < 2 && now - room.Created > ReconnectWaitMs)
                {
                    room.Ended = true;
                    foreach (var s in room.Entered) Send(s, Code.Play.SN_RegistRetry);
                    continue;
                }
                var gone = room.Entered.FirstOrDefault(s => s.Socket == null && s.DroppedAt >= 0 && now - s.DroppedAt > ReconnectWaitMs);
                if (gone != null)
                {
                    End(room, room.Entered.FirstOrDefault(s => s != gone), gone);
                    continue;
                }
                if (room.BattleStart < 0 || room.Entered.Any(s => s.Socket == null)) continue;
                var sync = new Writer(Code.Play.SN_BattleSyncTime);
                sync.Write((uint)Math.Max(0, Math.Ceiling(BattleSeconds - (now - room.BattleStart) / 1000f)));
                sync.Write((byte)0);
                foreach (var s in room.Entered) Send(s, sync);
            }
        }
    }
}
