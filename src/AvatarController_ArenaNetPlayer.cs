/*
 * Player controller for networked arena play that adds a fixed-interval send tick on top of the
 * normal player update. A memory stream and binary writer are created at initialization, and every
 * 0.25 seconds Update calls NetSend after the base update has run.
 */
using System.IO;
using UnityEngine;

//====================================================================================
//	Class		: AvatarController_ArenaNetPlayer
//	Update		: 2011.09.29
//====================================================================================
public class AvatarController_ArenaNetPlayer : AvatarController_Player
{
	/// <summary>
	/// Seconds left until the next send; starting at 0 makes the first Update send at once.
	/// </summary>
	protected float			termAcc			= 0.0f;
	
	/// <summary>
	/// Buffer wrapped by packetWriter; both exist only after InitializeAvatarController.
	/// </summary>
	protected MemoryStream	packetStream	= null;
	protected BinaryWriter	packetWriter	= null;
	
	/// <summary>
	/// Send interval in seconds; at 60 frames per second it covers about 15 frames.
	/// </summary>
	protected float			term			= 0.25f;
	
	public AvatarController_ArenaNetPlayer() : base()
	{
	}
	
	public override void InitializeAvatarController( Avatar i_avatar )
	{
		base.InitializeAvatarController( i_avatar );
		
		// Created after the base init so the writer always wraps this stream.
		packetStream	= new MemoryStream();
		packetWriter	= new BinaryWriter( packetStream );
	}
	
	public override void Update()
	{
		base.Update();
		
		// Counts down by frame time; the send happens on the first frame after it drops to 0 or
		// below.
		if( termAcc > 0.0f )
		{
			termAcc -= Time.deltaTime;
		}
		else
		{
			termAcc = term;
			NetSend();
		}
	}
	
	protected void NetSend()
	{
	}	
}
