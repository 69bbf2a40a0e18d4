/*
 * Plays a one-shot drop effect: the object rises and falls back along a half sine while it spins
 * on its X axis, then snaps upright and disables itself.
 */
using UnityEngine;

public class ItemDropEvent : MonoBehaviour {
	
	public float time = 1f;
	public float hight = 3f;
	public float rot_X_Count = 3f;
	
	float fCurtime = 0f;
	float fStart;
	
	bool end = false;
	
	// Use this for initialization
	void Start () {
	
		fStart = gameObject.transform.position.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Angle grows from 0 to 180 degrees over time seconds, so sin(Angle) rises to 1 at the
		// midpoint and returns to 0. With time 1 and hight 3, the object sits 3 units above its
		// start at 0.5 s.
		float Angle = 0f;
		float RotAngle = 0f;
		if(time >= fCurtime)
		{
			fCurtime += Time.deltaTime;
			Angle = 180 * (fCurtime / time);
			// Each frame adds a share of the full turn, which totals 360 × rot_X_Count degrees
			// over the whole duration.
			RotAngle = 360 * rot_X_Count * (Time.deltaTime / time);
		}
		else
		{
			// Once time has passed, Angle stays 0, so the object lands exactly at its start height
			// with its rotation reset.
			RotAngle = 0f;
			gameObject.transform.rotation = Quaternion.identity;
			end = true;
			
		}
		
		// Clamps the last frame, where fCurtime can step just past time.
		if(Angle > 180) Angle = 180f;
		
		float AngleLad = Angle * Mathf.Deg2Rad;
		
		float Y = Mathf.Sin(AngleLad);	
		float YMoveLength = fStart + (Y * hight);
		
		gameObject.transform.position = new Vector3(gameObject.transform.position.x,YMoveLength,gameObject.transform.position.z);
		
		gameObject.transform.Rotate(RotAngle,0f,0f);
		
		if(end)
			enabled = false;
	}
}
