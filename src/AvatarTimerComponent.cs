using System;
using UnityEngine;

public class AvatarTimerComponent : MonoBehaviour
{
	public float avatarDuration;
	
	private Avatar avatar;
	protected float timeAcc;
	
	// Use this for initialization
	void Awake ()
	{
		avatar = gameObject.GetComponent<Avatar>();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (timeAcc < avatarDuration)
		{
			timeAcc += Time.deltaTime;
		}
		else
		{
			// Only objects tagged Unit are killed. HP is zeroed first, so the formula sees the
			// unit as dead.
			if (null != avatar && !avatar.gameObject.IsDestroyed() && avatar.tag.Equals("Unit"))
			{
				if (avatar.formula != null && avatar.formula.currentStatus != null)
				{
					avatar.formula.currentStatus.hp = 0;
				}

				avatar.Dead(0, avatar);
			}
			// The timer removes itself after firing, so Dead is not called again.
			Destroy(this);
		}
	}
}
