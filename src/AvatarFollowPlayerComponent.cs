/*
 * Every checkTerm seconds, this moves a non-player avatar onto the A* graph point nearest the
 * player. It does so only when the avatar is idle and at least teleportBaseDistance away from the
 * player.
 */
using System;
using UnityEngine;

public class AvatarFollowPlayerComponent : MonoBehaviour
{
	Avatar avatar;

	// check interval
	public float checkTerm					= 1.0f;
	public float teleportBaseDistance		= 12.0f;
	float accTime;

	// Use this for initialization
	void Awake()
	{
		avatar								= gameObject.GetComponent< Avatar >();

		// The component removes itself when the object has no Avatar, or when that Avatar is the
		// player's own, so the player is never moved onto itself.
		if( null == avatar )
		{
			UnityEngine.Object.Destroy( this );
			return;
		}


		if( avatar == AvatarManager.instance.avatarPlayer )
		{
			UnityEngine.Object.Destroy( this );
			return;
		}
	}


	// Use this for initialization
	void Start()
	{

	}


	// Update is called once per frame
	void Update()
	{
		accTime								+= Time.deltaTime;
		if( accTime < checkTerm )
			return;

		// The timer resets to zero instead of subtracting checkTerm, so one long frame triggers at
		// most one check.
		accTime								= 0.0f;


		
		if( null == AvatarManager.instance.avatarPlayer )
			return;


		Vector3			vPlayerPosition			= AvatarManager.instance.avatarPlayer.gameObject.transform.position;


		// With the default 12.0, an avatar 11.9 units away stays put; at 12.0 or more it can be
		// moved.
		if( Vector3.Distance( vPlayerPosition, avatar.gameObject.transform.position ) < teleportBaseDistance )
			return;


		if( null == avatar.stateCurrent || !avatar.stateCurrent.ToString().Equals( "Idle" ) )
			return;


		Pathfinding.NNInfo			oNNInfo					= AstarPath.active.GetNearest( vPlayerPosition );  

		
		if( false == oNNInfo.node.Walkable && oNNInfo.node.Tag != 1 )
			return;
		

		avatar.gameObject.transform.position				= oNNInfo.clampedPosition;
	}
}
