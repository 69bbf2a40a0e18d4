/*
 * Base behaviour for HUD items that travel from their position to destination over arriveTime
 * seconds. Go records the start, resets the timer and plays startSound; each frame OnUpdate
 * advances the move while the object is active, and on arrival it plays arriveSound and calls the
 * OnArriveDestination hook that subclasses override.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_MoveToPosition : MonoBehaviour 
{
	public PlaySoundOneShot		startSound;
	public PlaySoundOneShot		arriveSound;

	protected bool		moveToPositionFlag;
	protected float 	arriveTimeAcc;
	
	public Vector3		destination			= Vector3.zero;

	public float		arriveTime			= 1f;

	protected Vector3	startPosition		= Vector3.zero;
	
	/// <summary>
	/// Cached in Start, which Unity runs before the first Update, so the move step can use it.
	/// </summary>
	protected Transform	objectTransform;

	//===============================================================
	
	private void Start () 
	{
		objectTransform = gameObject.transform;
	}
	private void Update()
	{
		OnUpdate();
	}
	protected virtual void OnUpdate()
	{
		if(false == gameObject.activeInHierarchy)
			return;

		MoveToPositionProcess ();
	}
	public virtual void Go()
	{
		gameObject.SetActive (true);
		moveToPositionFlag = true;
		arriveTimeAcc = 0f;
		startPosition = gameObject.transform.position;
		if (null != startSound) {
			startSound.Play();
		}		
	}
	//===============================================================
	private void MoveToPositionProcess()
	{
		if(moveToPositionFlag == false)
			return;

		arriveTimeAcc += Time.deltaTime;
		if(arriveTimeAcc >= arriveTime)
		{
			moveToPositionFlag = false;
			if (null != arriveSound) {
				arriveSound.Play();
			}
			OnArriveDestination();
		}

		// The square root front-loads the motion: with arriveTime 1, a quarter second in gives
		// ratio 0.5, halfway there. After arrival the ratio passes 1, and Vector3.Lerp clamps it,
		// so the item rests on destination.
		float ratio = Mathf.Sqrt(arriveTimeAcc / arriveTime);
		objectTransform.position = Vector3.Lerp(startPosition, destination, ratio);
	}
	private IEnumerator Coroutine_MoveToPosition()
	{
		if (null != startSound) {
			startSound.Play();
		}		
		Vector3 vPositionStart = transform.position;
		foreach (float factor in Loops.SinFactor(arriveTime, 1f))
		{
			transform.position = Vector3.Lerp(vPositionStart, destination, factor);
			yield return new WaitForEndOfFrame();
		}

		if (null != arriveSound) {
			arriveSound.Play();
		}

		OnArriveDestination();
	}

	protected virtual void OnArriveDestination()
	{

	}
}
