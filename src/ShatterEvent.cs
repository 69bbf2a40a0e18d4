/*
 * Scatters the pieces of a split object and removes them after a few seconds.
 */
using UnityEngine;

public class ShatterEvent : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Each new piece is moved to the parent's position and reparented under it.
	/// </summary>
	void PostSplit(GameObject[] newGameObjects) {
		Debug.Log(gameObject.name);
		
		foreach (GameObject guo in newGameObjects)
		{
			guo.transform.position = transform.parent.position;
			guo.transform.parent = transform.parent;
			
			// The push direction is this object's left plus its forward, scaled by 0.7 as an
			// impulse.
			Vector3 TempV3 = -gameObject.transform.right;
			TempV3 += gameObject.transform.forward;
			guo.rigidbody.AddForce(TempV3 * 0.7f, ForceMode.Impulse);
			
			// Each piece is destroyed 5 seconds after the split.
			Destroy(guo, 5);
		}
		
	}
}
