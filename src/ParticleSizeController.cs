/*
 * Scales the size of each particle in a legacy ParticleEmitter by a growth rate that changes with
 * the particle's age, capped at sizeLimit. In play mode, Update drives it every frame. In the
 * editor, it runs while the object is selected and its gizmos are drawn.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleSizeController : MonoBehaviour
{
	private ParticleEmitter emitter;
	
	[SerializeField]
	private float sizeGrow;
	
	[SerializeField]
	private float sizeLimit = 1;
	
	[SerializeField]
	private float sizeGrowDamping = 1;

	void Awake()
	{
		emitter = transform.GetComponentFromThisAndChildren<ParticleEmitter>();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnDrawGizmosSelected()
	{
		if( Application.isPlaying )
			return;

		if (0 == sizeGrow)
			return;

		updateParticles(Time.deltaTime);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( !Application.isPlaying )
			return;

		if (null == emitter)
			return;
		
		// A sizeGrow of 0 turns the effect off.
		if (0 == sizeGrow)
			return;
			
		updateParticles(Time.deltaTime);
	}
	
	void updateParticles(float timeDelta)
	{
		Particle[] p = emitter.particles;
		
		// Walks only the live particleCount entries. A sizeGrowDamping of 0 sets every particle's
		// size to 0 instead of growing it.
		for (int i=0; i<emitter.particleCount; ++i)
		{
			//reset size
			if (0 == sizeGrowDamping)
				p[i].size = 0;
			else
			{
				// Age is the energy the particle has used since it was emitted.
				float eplased = (p[i].startEnergy - p[i].energy);
				// The per-second growth rate is sizeGrow times sizeGrowDamping raised to the age,
				// so a damping below 1 slows growth as the particle ages.
				float grow_by_time = sizeGrow * Mathf.Pow(sizeGrowDamping, eplased);
				
				// Raising the per-second rate to the frame length keeps growth independent of
				// frame rate. For example, size 0.5 at rate 2 over 0.5 s gives 0.5 * 2^0.5 ≈ 0.71.
				float size = p[i].size * Mathf.Pow(grow_by_time, timeDelta);
				// Keeps the size between 0 and sizeLimit.
				p[i].size = Mathf.Max(0, Mathf.Min(sizeLimit, size));
			}
		}
		
		emitter.particles = p;
	}
}
