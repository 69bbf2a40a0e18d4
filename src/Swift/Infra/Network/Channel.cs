/*
 * Client side of a length-prefixed TCP protocol. Connect starts an asynchronous connect, and when
 * it completes the hello frame goes out first. Received bytes are cut into frames made of a 4-byte
 * length, a 4-byte code and a payload, and each frame is queued for Read. Sends pass through a
 * queue that allows only one BeginSend at a time. Every way of ending the channel leads to Close,
 * which runs once, drops the socket and queues a final 129 or 192 packet after all frames already
 * received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Swift.Infra.Network.Packet;

namespace Swift.Infra.Network
{
    /// <summary>Reasons carried by a 192 (open failed) packet; 5 is final and never retried.</summary>
    public enum SWIFT_ERROR
    {
        NONE = 0,
        CONNECT_ERROR = 1,
        CONNECT_TIMEOUT = 2,
        SEND_ERROR = 3,
        RECEIVE_ERROR = 4,
        REJECTED = 5,
    }

    /// <summary>One TCP connection as Entity sees it: packets in (connection events 128/129/192 among them) and packets out.</summary>
    public interface IChannel
    {
        ulong Tick { get; }
        Reader Read();
        bool Post(Writer writer);
        bool CanPostLogicPacket();
        int GetSendPumpCount();
        void TryClose(string who);
        void OnError(SWIFT_ERROR error);
        void OnClose();
        void OnPingTimeoutClose();
    }

    /// <summary>Channels being connected (value: tick at the start) and connected (value: tick at the connect).</summary>
    internal static class Static
    {
        /// <summary>
        /// Callers lock each dictionary itself before touching it.
        /// </summary>
        public static Dictionary<Channel, int> ConnectingList = new Dictionary<Channel, int>();
        public static Dictionary<Channel, int> ConnectedList = new Dictionary<Channel, int>();
    }

    /// <summary>
    /// Socket I/O runs on thread-pool threads (Callback); whole frames are queued as Readers and
    /// taken on the main thread by Read. The first frame sent is the hello (code = start packet
    /// code; ulong user, byte reconnect, uint last serial received); the server answers 128
    /// (uint last serial it received, ulong server tick in ms) and only then logic packets go out.
    /// </summary>
    public class Channel : IChannel
    {
        public const uint OPEN = 128, OPEN_FAILED = 192, CLOSED = 129, ACK = 0x00010004;
        /// <summary>
        /// Largest accepted length field, 1,048,576 bytes; a larger value, or one under 4, is
        /// treated as a corrupt stream.
        /// </summary>
        const int MaxFrame = 1 << 20;

        internal Socket socket;
        private readonly byte[] receiveBuffer = new byte[16 * 1024];
        /// <summary>
        /// Bytes received that do not yet make a whole frame; only the receive callback path writes
        /// to it.
        /// </summary>
        private readonly MemoryStream pending = new MemoryStream();
        private readonly Queue<Reader> received = new Queue<Reader>();
        private readonly Queue<byte[]> sendPump = new Queue<byte[]>();
        /// <summary>
        /// sending and closed are read and written under the sendPump lock; opened is set on the
        /// receive path.
        /// </summary>
        private bool sending, opened, closed;
        private ulong openTick;
        private int openTickCount;
        private readonly Writer hello;

        /// <summary>
        /// Builds the hello now; it is framed and sent only when the connect completes.
        /// </summary>
        public Channel(ulong userID, uint startPacketCode, bool reconnect, uint lastRecvSerial)
        {
            hello = new Writer(startPacketCode);
            hello.Write(userID);
            hello.Write((byte)(reconnect ? 1 : 0));
            hello.Write(lastRecvSerial);
        }

        public void Connect(string ip, ushort port)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            lock (Static.ConnectingList)
                Static.ConnectingList[this] = Environment.TickCount;
            socket.BeginConnect(ip, port, Callback.OnConnect, this);
        }

        /// <summary>The server's clock (ms), carried forward locally since the open.</summary>
        public ulong Tick
        {
            // The unchecked difference cast to uint gives the right elapsed time across a
            // TickCount wrap. If the 128 packet carried 1,000,000 and 250 ms have passed, Tick is
            // 1,000,250; before the open it is 0.
            get { return opened ? openTick + (ulong)(uint)unchecked(Environment.TickCount - openTickCount) : 0; }
        }

        internal void OnCallbackConnectSocket()
        {
            lock (Static.ConnectingList)
                Static.ConnectingList.Remove(this);
            // The hello is queued at once, before any 128 has arrived; CanPostLogicPacket stays
            // false until that reply.
            Send(hello.ToFrame());
        }

        internal void TryReceive()
        {
            Socket s = socket;
            if (s == null)
                return;
            s.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, Callback.OnReceive, this);
        }

        /// <summary>Appends the bytes received and queues every whole frame.</summary>
        internal void OnCallbackReceive(int size)
        {
            // GetBuffer returns the stream's own array, which may be longer than the data in it,
            // so total, not data.Length, bounds the scan.
            pending.Write(receiveBuffer, 0, size);
            byte[] data = pending.GetBuffer();
            int total = (int)pending.Length, offset = 0;
            while (total - offset >= 4)
            {
                // The length counts the 4-byte code plus the payload, so a frame spans 4 + length
                // bytes: a length of 12 means a 16-byte frame with an 8-byte payload. BitConverter
                // reads it in the machine's byte order.
                int length = BitConverter.ToInt32(data, offset);
                if (length < 4 || length > MaxFrame)
                    throw new InvalidDataException("bad frame length " + length);
                // Only part of the frame has arrived, so the loop stops and the bytes stay in
                // pending; for example, 10 bytes of a 16-byte frame wait for the next receive.
                if (total - offset < 4 + length)
                    break;
                // The payload is copied out, so the Reader stays valid after pending is rewritten.
                var reader = new Reader(BitConverter.ToUInt32(data, offset + 4), Slice(data, offset + 8, length - 4), 0, length - 4);
                // The 128 frame sets the clock before it is queued, so Tick is already valid when
                // the main thread reads that frame.
                if (reader.Code == OPEN)
                    OnOpenFrame(data, offset + 8, length - 4);
                lock (received)
                    received.Enqueue(reader);
                offset += 4 + length;
            }
            // The leftover partial frame is copied out first, because it lives in the buffer the
            // stream is about to reuse from the start.
            var rest = Slice(data, offset, total - offset);
            pending.SetLength(0);
            pending.Write(rest, 0, rest.Length);
        }

        private static byte[] Slice(byte[] data, int offset, int count)
        {
            var copy = new byte[count];
            Buffer.BlockCopy(data, offset, copy, 0, count);
            return copy;
        }

        private void OnOpenFrame(byte[] data, int offset, int count)
        {
            // The 128 payload is a uint serial followed by the ulong server tick at byte 4. A
            // shorter payload still marks the channel open but leaves openTick at its previous
            // value.
            if (count >= 12)
                openTick = BitConverter.ToUInt64(data, offset + 4);
            openTickCount = Environment.TickCount;
            opened = true;
        }

        internal void OnCallbackSend()
        {
            // The head frame stays in the queue while it is in flight and leaves only here, so the
            // next frame starts only after the previous send completes.
            lock (sendPump)
            {
                if (sendPump.Count > 0)
                    sendPump.Dequeue();
                sending = false;
                SendNext();
            }
        }

        public Reader Read()
        {
            lock (received)
                return received.Count > 0 ? received.Dequeue() : null;
        }

        public bool Post(Writer writer)
        {
            // Returns false only after Close has cleared the socket; a frame that is queued but
            // not yet sent is dropped if the channel closes first.
            return Send(writer.ToFrame());
        }

        private bool Send(byte[] frame)
        {
            lock (sendPump)
            {
                if (socket == null)
                    return false;
                sendPump.Enqueue(frame);
                SendNext();
            }
            return true;
        }

        private void SendNext()
        {
            Socket s = socket;
            // Runs with the sendPump lock held; the sending flag keeps at most one BeginSend
            // outstanding.
            if (sending || sendPump.Count == 0 || s == null)
                return;
            sending = true;
            byte[] frame = sendPump.Peek();
            try
            {
                s.BeginSend(frame, 0, frame.Length, SocketFlags.None, Callback.OnSend, this);
            }
            catch (Exception)
            {
                sending = false;
                // The close is posted to the thread pool, so it runs after this send attempt
                // returns and outside the caller's sendPump lock.
                ThreadPool.QueueUserWorkItem(_ => ((IChannel)this).OnClose());
            }
        }

        public bool CanPostLogicPacket()
        {
            return opened && socket != null;
        }

        public int GetSendPumpCount()
        {
            lock (sendPump)
                return sendPump.Count;
        }

        /// <summary>Shuts the socket; the receive side then ends and OnClose queues 129.</summary>
        public void TryClose(string who)
        {
            Socket s = socket;
            if (s == null)
                return;
            Trace.WriteLine("Channel.TryClose(" + who + ")");
            // A socket that is not connected cannot be disconnected, so it is closed straight
            // away.
            if (!s.Connected)
            {
                ((IChannel)this).OnClose();
                return;
            }
            try
            {
                s.BeginDisconnect(false, Callback.OnDisconnect, this);
            }
            catch (Exception)
            {
                ((IChannel)this).OnClose();
            }
        }

        void IChannel.OnError(SWIFT_ERROR error)
        {
            // The reason is written as an int, so whoever reads the 192 packet can map it back to
            // SWIFT_ERROR.
            var writer = new Writer(OPEN_FAILED);
            writer.Write((int)error);
            Close(new Reader(writer));
        }

        void IChannel.OnClose()
        {
            Close(new Reader(new Writer(CLOSED)));
        }

        void IChannel.OnPingTimeoutClose()
        {
            // Reported as an ordinary 129, the same packet OnClose queues.
            Close(new Reader(new Writer(CLOSED)));
        }

        /// <summary>Tears the channel down once and queues the one connection event that reports it.</summary>
        private void Close(Reader last)
        {
            Socket s;
            lock (sendPump)
            {
                // A second call from any path does nothing, so exactly one closing event is
                // queued.
                if (closed)
                    return;
                closed = true;
                s = socket;
                // Clearing socket under the lock makes Send return false and makes SendNext and
                // TryReceive stop from now on.
                socket = null;
                sendPump.Clear();
            }
            // The socket is closed outside the sendPump lock.
            if (s != null)
                s.Close();
            lock (Static.ConnectingList)
                Static.ConnectingList.Remove(this);
            lock (Static.ConnectedList)
                Static.ConnectedList.Remove(this);
            // Queued last, after every frame already received, so Read delivers the pending data
            // before the closing event.
            lock (received)
                received.Enqueue(last);
        }
    }
}
