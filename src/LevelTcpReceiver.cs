/*
 * Room-level handler for the Play message module. Initialize stores the user number and room id,
 * and EnterRoom and LeaveRoom copy those values into messages written through
 * Caspar.Network.Write. Received EnterRoom and LeaveRoom messages are only logged; the
 * loading-complete and broadcast handlers are empty. Until Initialize is called, or after
 * UnInitialize, both ids are 0, so any request built then carries zeros.
 */
using Engine.Foundation;

using Message.Module;
using Message.Module.Play;

using Schema.Bridge;
using Schema.Log;
using Schema.Util;

using UnityEngine;

using Caspar;
using System.Collections.Generic;

public class LevelTcpReceiver : Schema.Module.Play
{
	protected long		user_no		= 0;
	protected int		room_id		= 0;
	protected bool		initialized	= false;

	private Dictionary<long, Avatar> players = new Dictionary<long, Avatar>();

	/// <summary>
	/// Always returns true; it only stores the values and sets initialized.
	/// </summary>
	public virtual bool Initialize(long user_no, int room_id)
	{
		this.initialized	= true;
		this.user_no		= user_no;
		this.room_id		= room_id;

		return true;
	}

	/// <summary>
	/// Resets the ids to 0 and clears initialized.
	/// </summary>
	public virtual void UnInitialize()
	{
		this.initialized	= false;
		this.user_no		= 0;
		this.room_id		= 0;
	}

	public virtual void EnterRoom()
	{
		// The user and room fields are copied from the values stored by Initialize.
		Message.Module.Play.EnterRoom cs = new Message.Module.Play.EnterRoom();

		cs.UserId	= this.user_no;
		cs.RoomId	= this.room_id;

		Caspar.Network.Write(cs, true);
	}

	public virtual void LeaveRoom()
	{
		Message.Module.Play.LeaveRoom cs = new Message.Module.Play.LeaveRoom();

		cs.UserId	= this.user_no;
		cs.RoomId	= this.room_id;

		Caspar.Network.Write(cs, true);
	}

	#region 4. VirtualFunc
	/// <summary>
	/// Called when an EnterRoom message arrives; it logs the room and user ids carried in the
	/// message.
	/// </summary>
	protected override void OnEnterRoom(Notifier notifier, Message.Module.Play.EnterRoom msg)
	{
		Debug.Log("entered room no - " + msg.RoomId);
		Debug.Log("entered user no - " + msg.UserId);
	}

	protected override void OnLeaveRoom(Notifier notifier, Message.Module.Play.LeaveRoom msg)
	{
		Debug.Log("leaved room no - " + msg.RoomId);
		Debug.Log("leaved user no - " + msg.UserId);
	}

	/// <summary>
	/// Empty override: loading-complete messages are received but do nothing here.
	/// </summary>
	protected override void OnLoadingComplete(Notifier notifier, Message.Module.Play.LoadingComplete msg)
	{
    }

	/// <summary>
	/// Empty override: room broadcasts, both except-me and all-members, are received but ignored.
	/// </summary>
	protected override void OnRoomBroadcastExceptMe(Notifier notifier, Message.Module.Play.RoomBroadcastExceptMe msg)
	{
	}

	protected override void OnRoomBroadcast(Engine.Foundation.Notifier notifier, Message.Module.Play.RoomBroadcast msg)
	{
	}
	#endregion
}
