/*
 * After delayTime, moves the object along its forward axis by moveLength, setting its position
 * once per frame from factors that Loops.PowFactor supplies, and then optionally destroys it.
 */
using UnityEngine;
using System.Collections;

public class MoveForward : MonoBehaviour {
	public	float	delayTime = 0.0f;
	public	float	arriveTime = 1.0f;
	public	float	moveLength = 10.0f;
	public	float	movePow = 1.0f;
	public	bool	destroyArrive = true;
	
	void Start() {
		StartCoroutine( Coroutine_Move() );
	}
	
	IEnumerator Coroutine_Move() {
		
		yield return new WaitForSeconds( delayTime );
        
        // The start and end points are captured once, so turning the object during the move does
        // not bend its path.
        Vector3    vStart = transform.position;
        Vector3    vDestination = transform.position + transform.forward * moveLength;
        
        foreach( float factor in Loops.PowFactor(arriveTime, movePow, 1.0f) )
        {
            transform.position = Vector3.Lerp(vStart, vDestination, factor);
            yield return new WaitForEndOfFrame();
        }
        
        if ( destroyArrive )
        {
            Destroy(gameObject);
        }
	}
}
