using System;
using System.Collections.Generic;

namespace Swift.Infra.Network
{
    /// <summary>Opens channels on request (no automatic reconnects: Entity drives those) and times out connects that hang.</summary>
    public class ManualFacade
    {
        public static readonly ManualFacade INSTANCE = new ManualFacade();

        public const int ConnectTimeout = 5000;

        public IChannel TryConnect(string ip, ushort port, ulong userID, uint startPacketCode)
        {
            return TryConnect(ip, port, false, 0, userID, startPacketCode);
        }

        /// <summary>reconnect asks the server to keep the session; lastRecvSerial is the count of packets received, so the server resends from the next one.</summary>
        public IChannel TryConnect(string ip, ushort port, bool reconnect, uint lastRecvSerial, ulong userID, uint startPacketCode)
        {
            var channel = new Channel(userID, startPacketCode, reconnect, lastRecvSerial);
            channel.Connect(ip, port);
            return channel;
        }

        /// <summary>Closes the sockets of connects older than ConnectTimeout; Callback.OnConnect then reports the failure.</summary>
        public void Update()
        {
            var late = new List<Channel>();
            lock (Static.ConnectingList)
            {
                foreach (var pair in Static.ConnectingList)
                    if (unchecked(Environment.TickCount - pair.Value) > ConnectTimeout)
                        late.Add(pair.Key);
            }
            foreach (var channel in late)
            {
                var s = channel.socket;
                if (s != null)
                    s.Close();
            }
        }
    }
}
