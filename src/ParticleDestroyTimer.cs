/*
 * Schedules the object's destruction after duration seconds. Once stopEmit seconds have passed, it
 * turns off emission on every ParticleEmitter in the object and its children, a single time.
 */
using UnityEngine;

public class ParticleDestroyTimer : MonoBehaviour {
		
	[SerializeField]
	private	float	duration = 2.0f;

	[SerializeField]
	private	float	stopEmit = 2.0f;
	private float	termAcc = 0.0f;
	private	bool	dontUpdate = false;
	
	// Use this for initialization
	void Start () {
		termAcc = stopEmit;
		Destroy(gameObject, duration);
	}
	
	// Update is called once per frame
	void Update () {
		if ( dontUpdate == true )
			return;
		
		if (termAcc > 0.0f) {
			termAcc -= Time.deltaTime;
		}
		else {
			ParticleEmitter []emitters = transform.GetComponentsInChildren<ParticleEmitter>();
			
			foreach ( ParticleEmitter emitter in emitters )
			{
				emitter.emit = false;
			}
			
			// Set so that the emitter search and shutdown run only once.
			dontUpdate = true;
		}
	}
}
