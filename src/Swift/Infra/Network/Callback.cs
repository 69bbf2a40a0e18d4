/*
 * Completion callbacks for the asynchronous socket operations of a Channel. Each handler gets the
 * Channel back from AsyncState, finishes the pending Begin* call and passes the outcome to the
 * channel. A successful connect is recorded, with a tick count, in the shared ConnectedList and
 * starts the receive loop. Each receive with data posts the next receive, so reading continues
 * until zero bytes or an exception closes the channel. Here, ConnectedList and ConnectingList are
 * locked with Monitor on the list object itself.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using UnityEngine;

namespace Swift.Infra.Network
{
    internal static class Callback
    {
        public static void OnConnect(IAsyncResult result)
        {
            Channel channel = (Channel)result.AsyncState;
            Socket s = channel.socket;

            try
            {
                // EndConnect throws if the connect failed, so everything after it in the try runs
                // only for a live connection.
                s.EndConnect(result);

                Monitor.Enter(Static.ConnectedList);
                try
                {
                    // The stored value is Environment.TickCount, the number of milliseconds since
                    // system start at the moment the connect completed.
                    Static.ConnectedList.Add(channel, Environment.TickCount);
                }
                finally
                {
                    Monitor.Exit(Static.ConnectedList);
                }

                channel.OnCallbackConnectSocket();

                // This starts the receive loop that OnReceive keeps going by calling TryReceive
                // after every non-empty read.
                channel.TryReceive();

            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("Callback.OnConnect() " + e.ToString());

                if (s != null)
                {
                    s.Close();
                    s = null;
                }

                Monitor.Enter(Static.ConnectingList);
                try
                {
                    // The ContainsKey check lets removal pass quietly when the channel is not in
                    // the list.
                    if (Static.ConnectingList.ContainsKey(channel))
                    {
                        Static.ConnectingList.Remove(channel);
                    }
                }
                finally
                {
                    Monitor.Exit(Static.ConnectingList);
                }

                ((IChannel)channel).OnError(SWIFT_ERROR.CONNECT_ERROR);
            }
        }

        public static void OnDisconnect(IAsyncResult result)
        {
            IChannel channel = (IChannel)result.AsyncState;
            Channel instance = (Channel)result.AsyncState;
            Socket s = instance.socket;
            // A null socket returns at once, so no OnClose notification is raised in that case.
            if (s == null)
            {
                return;
            }

            try
            {
                s.EndDisconnect(result);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("Callback.OnDisconnect() " + e.ToString());
            }

            // OnClose runs even when EndDisconnect threw, because the exception is only logged.
            channel.OnClose();
        }

        public static void OnPingTimeoutDisconnect(IAsyncResult result)
        {
            IChannel channel = (IChannel)result.AsyncState;
            Channel instance = (Channel)result.AsyncState;
            Socket s = instance.socket;

            if (s == null)
            {
                return;
            }

            try
            {
                s.EndDisconnect(result);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("Callback.OnPingTimeoutDisconnect() " + e.ToString());
            }

            // The flow matches OnDisconnect, except that it reports through OnPingTimeoutClose
            // instead of OnClose.
            channel.OnPingTimeoutClose();
        }

        public static void OnReceive(IAsyncResult result)
        {
            Channel channel = (Channel)result.AsyncState;
            Socket s = channel.socket;
            int returnSize = 0;
            if (s == null)
            {
                return;
            }
            else if (!s.Connected)
            {
                ((IChannel)channel).OnClose();
                return;
            }

            try
            {
                SocketError se;
                returnSize = s.EndReceive(result, out se);
                // A read of zero bytes means the peer closed the connection. A positive count, for
                // example 512, goes to OnCallbackReceive(512), and then the next receive is
                // posted.
                if (returnSize > 0)
                {
                    channel.OnCallbackReceive(returnSize);
                    channel.TryReceive();
                }
                else
                {

                    ((IChannel)channel).OnClose();
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("Callback.OnReceive() " + e.ToString());
                ((IChannel)channel).OnClose();
            }
        }

        public static void OnSend(IAsyncResult result)
        {
            Channel channel = (Channel)result.AsyncState;
            try
            {
                SocketError se;
                int bytesSent = channel.socket.EndSend(result, out se);

                // Zero bytes sent is treated as a closed connection. Any other SocketError, apart
                // from WouldBlock and IOPending, is only logged after OnCallbackSend and does not
                // close the channel.
                if (bytesSent == 0)
                {
                    ((IChannel)channel).OnClose();
                    return;
                }

                channel.OnCallbackSend();

                if (se != SocketError.Success && se != SocketError.WouldBlock && se != SocketError.IOPending)
                {
                    Debug.Log(string.Format("--ArenaNet-- EndSend Socket Error {0}", se));
                }
            }
            catch (Exception)
            {
                ((IChannel)channel).OnClose();
            }
        }
    }
}
