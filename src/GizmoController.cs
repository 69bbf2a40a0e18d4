using UnityEngine;

/// <summary>
/// Draws a yellow sphere of radius fRadius at the object in the Scene view only. It has no effect
/// in play.
/// </summary>
public class GizmoController : MonoBehaviour
{
	public float fRadius = 0.2f;
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere (transform.position, fRadius);
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
