/*
 * On each physics step, pulls the particles of a legacy ParticleEmitter toward this object. It
 * also spins them about the Z axis at a rate that grows by twistAcceleration per second. The
 * particle array is read, changed and written back in one pass.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticlePuller : MonoBehaviour {
	[SerializeField]
	private ParticleEmitter emitter;
	
	[SerializeField]
	private float pullForce = 1;
	
	[SerializeField]
	private float twistForce = 1;
	float twistSpeed;
	[SerializeField]
	private float twistAcceleration = 0.2f;
	
	void Awake()
	{
		// Twist speed restarts from twistForce on each Awake. An emitter set in the inspector is
		// kept; otherwise one is looked up on this object, then on its children.
		twistSpeed = twistForce;
		
		if (null != emitter)
			return;
		
		emitter = GetComponent<ParticleEmitter>();
		if (null == emitter)
			emitter = transform.GetComponentInChildren<ParticleEmitter>();
	}
	
	void FixedUpdate () {
		if (null == emitter)
			return;
		
		Particle[] p = emitter.particles;
		if (0 >= p.Length)
			return;
		
		Vector3 world = transform.position;
		Vector3 local = transform.localPosition;
		Vector3 dir;
		
		twistSpeed += twistAcceleration * Time.fixedDeltaTime;
		// The angle per step is speed times step length, converted to degrees for Euler. For
		// example, 1 rad/s with a 0.02 s step turns about 1.15 degrees.
		Quaternion rot = Quaternion.Euler(new Vector3(0,0, twistSpeed * Mathf.Rad2Deg * Time.fixedDeltaTime));
		
		for (int i=0; i<p.Length; ++i)
		{
			// The center matches the emitter's space: world position for world-space particles,
			// local position otherwise.
			dir = emitter.useWorldSpace ? (p[i].position - world) : (p[i].position - local);
			dir.Normalize();
			
			// Velocity first loses the fraction fixedDeltaTime as drag, then gains pullForce
			// toward the center along the unit direction.
			p[i].velocity *= (1.0f - Time.fixedDeltaTime);
			p[i].velocity -= dir * Time.fixedDeltaTime * pullForce;
			
			//do rotate
			Vector3 position = p[i].position + (p[i].velocity * Time.fixedDeltaTime);
			// The rotation turns the advanced position about the origin of the particle space.
			p[i].position = rot * position;
		}
		
		// Writing the array back is what applies the changes to the emitter.
		emitter.particles = p;
	}
}
