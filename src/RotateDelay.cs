/*
 * Waits delay seconds after Start, then rotates this transform about axis by speed degrees per
 * second on every physics step until the coroutine stops.
 */
using UnityEngine;
using System.Collections;

public class RotateDelay : MonoBehaviour {


	public float delay;
	public float speed = 1.0f;
	public Vector3 axis = Vector3.zero;

	// Use this for initialization
	void Start () { 

		StartCoroutine(Coroutine_RotateAround());	
	}
	
	IEnumerator Coroutine_RotateAround()
	{
		yield return new WaitForSeconds(delay);

		while(true)
		{
			transform.Rotate(axis, speed * Time.fixedDeltaTime);

			yield return new WaitForFixedUpdate();
		}
	}
}
