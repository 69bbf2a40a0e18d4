// Stands for BestHTTP's WebSocket client: real connections through System.Net.WebSockets.ClientWebSocket, events raised on the main thread.
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
	public static class HTTPManager
	{
		static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
		static HTTPUpdateDelegator delegator;

		internal static void Post(Action action) { queue.Enqueue(action); }

		/// <summary>Makes sure that something drains the event queue each frame.</summary>
		internal static void Setup()
		{
			if (delegator != null) return;
			var go = new GameObject("HTTP Update Delegator");
			UnityEngine.Object.DontDestroyOnLoad(go);
			delegator = go.AddComponent<HTTPUpdateDelegator>();
		}

		/// <summary>Raises the queued events on the calling (main) thread.</summary>
		public static void OnUpdate()
		{
			Action action;
			while (queue.TryDequeue(out action))
			{
				try { action(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	public class HTTPUpdateDelegator : MonoBehaviour
	{
		void Update() { HTTPManager.OnUpdate(); }
	}
}

namespace BestHTTP.WebSocket
{
	public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
	public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
	public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
	public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
	public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);

	public class WebSocket
	{
		readonly Uri uri;
		readonly ClientWebSocket socket = new ClientWebSocket();
		readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool open, closing;
		int finished;

		public event OnWebSocketOpenDelegate OnOpen;
		public event OnWebSocketMessageDelegate OnMessage;
		public event OnWebSocketClosedDelegate OnClosed;
		public event OnWebSocketErrorDelegate OnError;
		public event OnWebSocketErrorDescriptionDelegate OnErrorDesc;

		public WebSocket(Uri uri) { this.uri = uri; }

		public void Open()
		{
			BestHTTP.HTTPManager.Setup();
			Task.Run(Run);
		}

		async Task Run()
		{
			try
			{
				await socket.ConnectAsync(uri, cancel.Token).ConfigureAwait(false);
				open = true;
				Post(() => { if (OnOpen != null) OnOpen(this); });
				var buffer = new byte[8192];
				var message = new System.IO.MemoryStream();
				while (true)
				{
					WebSocketReceiveResult r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel.Token).ConfigureAwait(false);
					if (r.MessageType == WebSocketMessageType.Close)
					{
						Finish((ushort)(r.CloseStatus ?? WebSocketCloseStatus.NormalClosure), r.CloseStatusDescription ?? "");
						// Answered off this thread: under Mono the answer blocks when sent from the receive's own continuation.
						if (!closing) _ = Task.Run(() => socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None));
						return;
					}
					message.Write(buffer, 0, r.Count);
					if (!r.EndOfMessage) continue;
					byte[] data = message.ToArray();
					message.SetLength(0);
					// Binary messages are read in full and then dropped; the library's WebSocket
					// hands them to an OnBinary event, which this stub lacks.
					if (r.MessageType != WebSocketMessageType.Text) continue;
					string text = Encoding.UTF8.GetString(data);
					Post(() => { if (OnMessage != null) OnMessage(this, text); });
				}
			}
			catch (Exception e)
			{
				if (closing) { Finish((ushort)WebSocketCloseStatus.NormalClosure, ""); return; }
				open = false;
				if (Interlocked.Exchange(ref finished, 1) == 1) return;
				Post(() =>
				{
					if (OnError != null) OnError(this, e);
					if (OnErrorDesc != null) OnErrorDesc(this, e.Message);
				});
			}
		}

		void Finish(ushort code, string reason)
		{
			if (Interlocked.Exchange(ref finished, 1) == 1) return;
			open = false;
			Post(() => { if (OnClosed != null) OnClosed(this, code, reason); });
		}

		void Post(Action action) { BestHTTP.HTTPManager.Post(action); }

		/// <summary>Sends a text message; does nothing unless open.</summary>
		public void Send(string message)
		{
			if (!open) return;
			byte[] data = Encoding.UTF8.GetBytes(message);
			Task.Run(async () =>
			{
				await sendLock.WaitAsync().ConfigureAwait(false);
				try { await socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, cancel.Token).ConfigureAwait(false); }
				catch (Exception) { }
				finally { sendLock.Release(); }
			});
		}

		/// <summary>Starts the closing handshake; OnClosed follows when it is done. Does nothing unless open.</summary>
		public void Close() { Close(1000, "Bye!"); }

		public void Close(UInt16 code, string message)
		{
			if (!open || closing) return;
			closing = true;
			Task.Run(async () =>
			{
				await sendLock.WaitAsync().ConfigureAwait(false);
				try
				{
					await socket.CloseOutputAsync((WebSocketCloseStatus)code, message, CancellationToken.None).ConfigureAwait(false);
					// Mono leaves a pending receive waiting after the server's answer, so the state is watched instead.
					for (int i = 0; i < 100 && socket.State == WebSocketState.CloseSent; i++) await Task.Delay(20).ConfigureAwait(false);
				}
				catch (Exception) { }
				finally { sendLock.Release(); }
				Finish((ushort)(socket.CloseStatus ?? (WebSocketCloseStatus)code), socket.CloseStatusDescription ?? message);
				cancel.Cancel();
			});
		}
	}
}
