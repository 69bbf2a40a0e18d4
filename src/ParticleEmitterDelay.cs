/*
 * Holds particle emission off at start, turns it on after delay seconds and, when looping is
 * enabled, alternates between emitting and pausing. Awake finds the emitters, Start silences them
 * and launches Coroutine_Emit, which may start Coroutine_LoopPlay. EmitterOnOff switches the main
 * and child emitters together.
 */
using UnityEngine;
using System.Collections;

public class ParticleEmitterDelay : MonoBehaviour {

	[SerializeField]
	private	ParticleEmitter	emitter;
	[SerializeField]
	private	bool			runForChildren = false;
	private	ParticleEmitter[]	childEmitters;
	[SerializeField]
	private	bool			loopParticle = false;
	[SerializeField]
	private	float			loopDelayMin = 0.0f;
	[SerializeField]
	private	float			loopDelayMax = 0.0f;
	private	float			currentEnergy = 0.0f;
	
	[SerializeField]
	private	float			delay = 1.0f;
	
	void Awake() {
		
		// When no emitter is assigned, one on this object is preferred, then the first one found
		// in its children.
		if ( emitter == null )
		{
			emitter = GetComponent<ParticleEmitter>();
			if ( emitter == null )
			{
				emitter = transform.GetComponentInChildren<ParticleEmitter>();
			}
		}
		
		if (runForChildren) {
			childEmitters = transform.GetComponentsInChildren<ParticleEmitter>();
		}
	}
	
	// Use this for initialization
	void Start () {

		bool	bEmit = false;
		
		if ( emitter != null )
		{
			emitter.emit = false;
			bEmit = true;
		}
		
		if (runForChildren) {
			foreach (ParticleEmitter child in childEmitters) {
				child.emit = false;
				bEmit = true;
			}
		}
		
		// No coroutine runs when there is neither a main emitter nor any child emitter.
		if ( bEmit == true )
		{
			StartCoroutine( Coroutine_Emit(delay) );
		}
	}
	
	IEnumerator Coroutine_Emit(float time)
	{		
		yield return new WaitForSeconds( time );
		
		if ( emitter != null )
		{
			emitter.emit = true;
			
			// A random lifetime between the emitter's energy bounds becomes the length of the
			// on-phase in each loop cycle.
			currentEnergy = Random.Range(emitter.minEnergy, emitter.maxEnergy);
		}
		
		if (runForChildren == false)
			yield break;

		foreach (ParticleEmitter child in childEmitters) {
			if ( child == null)
				continue;
			
			child.emit = true;
		}
		
		// This point is reached only when runForChildren is set, because the method returns
		// earlier otherwise.
		if ( loopParticle == true )
		{
			StartCoroutine( Coroutine_LoopPlay() );
		}
	}
	
	IEnumerator Coroutine_LoopPlay()
	{
		// The pause length is drawn once, so every cycle uses the same delay.
		float	loopDelay = Random.Range(loopDelayMin, loopDelayMax);
		
		while (true)
		{
			if ( null == emitter )
				break;
			
			// Emit Play
			yield return new WaitForSeconds(currentEnergy);
			
			// Emit End
			EmitterOnOff(false);
			
			//Delay
			yield return new WaitForSeconds(loopDelay);
			
			EmitterOnOff(true);
		}
		
		yield return null;
	}
	
	void EmitterOnOff(bool on)
	{
		if ( null != emitter )
		{
			emitter.emit = on;
		}
		
		if (runForChildren == true)
		{
			foreach (ParticleEmitter child in childEmitters) {
				if ( null == child )
					continue;
				
				child.emit = on;
			}
		}
	}
}
