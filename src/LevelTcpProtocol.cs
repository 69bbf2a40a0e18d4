using System.Collections.Generic;

// The room protocol that LevelTcpReceiver speaks: its messages (Message.Module.Play), the
// module base that routes them to handlers (Schema.Module.Play), the notifier that names the
// connection a message came from (Engine.Foundation) and the outgoing side (Caspar.Network).

namespace Engine.Foundation
{
	/// <summary>
	/// The connection a received message came from.
	/// </summary>
	public class Notifier
	{
	}
}

namespace Message.Module.Play
{
	public class EnterRoom
	{
		public long UserId;
		public int RoomId;
	}

	public class LeaveRoom
	{
		public long UserId;
		public int RoomId;
	}

	public class LoadingComplete
	{
		public long UserId;
		public int RoomId;
	}

	public class RoomBroadcast
	{
		public long UserId;
		public int RoomId;
		public byte[] Data;
	}

	public class RoomBroadcastExceptMe
	{
		public long UserId;
		public int RoomId;
		public byte[] Data;
	}
}

namespace Schema.Module
{
	using Engine.Foundation;
	using Message.Module.Play;

	/// <summary>
	/// Handlers of the play module; Dispatch calls the one that matches the message's type.
	/// </summary>
	public abstract class Play
	{
		public bool Dispatch(Notifier notifier, object msg)
		{
			if (msg is EnterRoom) OnEnterRoom(notifier, (EnterRoom)msg);
			else if (msg is LeaveRoom) OnLeaveRoom(notifier, (LeaveRoom)msg);
			else if (msg is LoadingComplete) OnLoadingComplete(notifier, (LoadingComplete)msg);
			else if (msg is RoomBroadcastExceptMe) OnRoomBroadcastExceptMe(notifier, (RoomBroadcastExceptMe)msg);
			else if (msg is RoomBroadcast) OnRoomBroadcast(notifier, (RoomBroadcast)msg);
			else return false;
			return true;
		}

		protected virtual void OnEnterRoom(Notifier notifier, EnterRoom msg) { }
		protected virtual void OnLeaveRoom(Notifier notifier, LeaveRoom msg) { }
		protected virtual void OnLoadingComplete(Notifier notifier, LoadingComplete msg) { }
		protected virtual void OnRoomBroadcastExceptMe(Notifier notifier, RoomBroadcastExceptMe msg) { }
		protected virtual void OnRoomBroadcast(Notifier notifier, RoomBroadcast msg) { }
	}
}

namespace Caspar
{
	/// <summary>
	/// Outgoing messages wait in Outgoing, in order, until the connection takes them; reliable ones
	/// are kept apart from those that may be dropped.
	/// </summary>
	public static class Network
	{
		public static readonly Queue<object> Outgoing = new Queue<object>();
		public static readonly Queue<object> OutgoingUnreliable = new Queue<object>();

		public static void Write(object msg, bool reliable)
		{
			(reliable ? Outgoing : OutgoingUnreliable).Enqueue(msg);
		}
	}
}
