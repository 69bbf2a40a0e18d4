/*
 * Drives a mana orb that is flung away from a target avatar, curves back onto it, adds mp to the
 * avatar's formula on contact, then shrinks its trail and destroys itself. MoveTo seeds the flight
 * and sets moveProcess. Each Update runs MoveToTargetProcess and then DestroyProcess, and the two
 * flags hand the orb from flight to fade within the frame it arrives. A missing or destroyed
 * target removes the orb at once without granting mp. Coroutine_MoveToTarget and Coroutine_Destroy
 * implement the same two phases as a coroutine chain.
 */
using UnityEngine;
using System.Collections;

public class MpSoul : MonoBehaviour
{
	[SerializeField] Avatar	targetAvatar = null;
	[SerializeField] int		mp		= 1;
	[SerializeField] Vector3	worldVelocity	= new Vector3(0, 5, 0);
	[SerializeField] Vector3	rndVelocity		= new Vector3( 0.5f, 1, 0.5f );
	[SerializeField] float	targetGravity	= 10.0f;
	[SerializeField] float	maxSpeed		= 5.0f;
	[SerializeField] float	collisionDistance			= 0.3f;
	[SerializeField] Vector3	targetOffset	= new Vector3(0,1,0);
	[SerializeField] float	lingerDuration	= 0.3f;
	[SerializeField] GameObject[] destroyFirst	= null;
    /// <summary>
    /// Strength of the slowdown around slowMotionCenter; 0 keeps full speed throughout.
    /// </summary>
    [SerializeField] float slowMotionFactor = 0.0f;

    private Vector3         velocity            = Vector3.zero;


    private bool            moveProcess         = false;
    private bool            destroyProcess      = false;
    private bool            destroyFxPlayed     = false;
    private float           destroyProcessTime = 0.0f;
    private float           hitPowerRandom      = 0.0f;
    private float           duration            = 0.0f;
    private float           sqrDistance         = 0.0f;
    private float           time                = 0.0f;
    private float           slowMotionCenter    = 0.0f;

    private TrailRenderer   trailRenderer       = null;
    private float           trailStartWidth     = 0.0f;
    private float           trailEndWidth       = 0.0f;

    private Vector3         hitDirection        = Vector3.zero;           //DieEffect에서 닿는 직선

    Transform thisTransform = null;

    void Start()
    {
        thisTransform = this.gameObject.transform;    
    }

    public void MoveTo( Avatar i_targetAvatar, int i_mp )
    {
        targetAvatar = i_targetAvatar;
        mp = i_mp;

        if(null == targetAvatar) return;


        // Each axis gets worldVelocity plus up to ±rndVelocity; with the defaults the upward speed
        // lands between 4 and 6.
        velocity = new Vector3(worldVelocity.x + rndVelocity.x * Random.Range( -1.0f, 1.0f ),
                               worldVelocity.y + rndVelocity.y * Random.Range( -1.0f, 1.0f ),
                               worldVelocity.z + rndVelocity.z * Random.Range( -1.0f, 1.0f ) );

        // 바로 옆에 있으면 속도 0이 될수 있으므로 이를 방지.

        hitDirection    = (this.transform.position - targetAvatar.transform.position).normalized;

        // The horizontal part is replaced by a push away from the target, sized worldVelocity.x
        // plus 0 to rndVelocity.x, so 0 to 0.5 with the defaults.
        hitPowerRandom  = worldVelocity.x + rndVelocity.x * Random.Range(0, 1.0f);
        velocity.x      = hitDirection.x * hitPowerRandom;
        velocity.z      = hitDirection.z * hitPowerRandom;

        // Flight time of a throw against targetGravity: an upward speed of 5 with gravity 10 gives
        // 1 second, and so a slowMotionCenter of 0.125.
        duration = (velocity.y / targetGravity) * 2.0f;
        sqrDistance = collisionDistance * collisionDistance;
        time = 0.0f;
        slowMotionCenter = duration / 8.0f;
        

        trailRenderer = this.GetComponent<TrailRenderer>();

        moveProcess = true;
    }

    void Update()
    {
        if(null == targetAvatar || targetAvatar.IsDestroyed()) 
        {
            Destroy(this.gameObject);

            return;
        }       

        MoveToTargetProcess();
        DestroyProcess();
    }

    void MoveToTargetProcess()
    {
        if(false == moveProcess) return;

        // slowFactor is (1 - time / slowMotionCenter * slowMotionFactor)^2 clamped to 0..1. With
        // factor 1 and center 0.125 it is 1 at the start, 0.25 at 0.0625, 0 at the center, and
        // back to 1 from 0.25 on. time advances by the unscaled frame time below, so the orb never
        // stays stuck at zero.
        float slowFactor = Mathf.Clamp( Mathf.Pow(Mathf.Abs(1.0f - time / slowMotionCenter * slowMotionFactor), 2.0f), 0.0f, 1.0f );
        float deltaTime  = Time.deltaTime * slowFactor;

       
        thisTransform.position = thisTransform.position + velocity * deltaTime;
        Vector3 targetPosition = targetAvatar.transform.position + targetOffset;
        Vector3 targetVector   = targetPosition - thisTransform.position;
        Vector3 targetDir     = targetVector.normalized;

        // Homes toward the target's offset point with acceleration targetGravity, capped at
        // maxSpeed.
        velocity       += targetDir * targetGravity * deltaTime;
        velocity        = Vector3.ClampMagnitude(velocity, maxSpeed);
        // Zero for the first half of duration, then rising to 1 at duration, when velocity becomes
        // a straight line at maxSpeed; with duration 1, time 0.75 blends halfway.
        float factor    = Mathf.Clamp01(time / duration * 2.0f - 1.0f);

        velocity        = Vector3.Lerp(velocity, targetDir * maxSpeed, factor);

        time += Time.deltaTime;

        // Arrival uses the distance measured after this frame's move, compared squared: within 0.3
        // means a squared distance within 0.09.
        if (sqrDistance < targetVector.sqrMagnitude) return;
        
        // mp is granted once here; the flags hand over so DestroyProcess, called next in the same
        // Update, begins the fade.
        targetAvatar.formula.mp += mp;     
        moveProcess = false;
        destroyProcess = true;      
    }

    void DestroyProcess()
    {
        if (false == destroyProcess) return;

        // First fade frame only: spawns the absorb effect at the target's height under its
        // transform, destroys the destroyFirst objects while skipping empty slots, and records the
        // trail widths to shrink from.
        if (false == destroyFxPlayed)
        {
            Vector3 position = new Vector3(0, targetAvatar.height, 0);

            ResourceManager.instance.CreateObject<GameObject>(@"Fx._Prefabs/Fx/Human_Common/Mana_Absorb_Fx01", targetAvatar.transform, position);

            destroyFxPlayed = true;

            for (int destroyIndex = 0; destroyIndex < destroyFirst.Length; ++destroyIndex)
            {
                if (null == destroyFirst[destroyIndex]) continue;

                Destroy(destroyFirst[destroyIndex]);
            }


            trailStartWidth = trailRenderer.startWidth;
            trailEndWidth = trailRenderer.endWidth;
        }

        destroyProcessTime += Time.deltaTime;

        // Trail widths fall linearly to zero; with lingerDuration 0.3 they are halved after 0.15
        // seconds, and the orb is destroyed once 0.3 seconds have passed.
        float factor = destroyProcessTime / lingerDuration;

        if (factor >= 1.0f)
        {
            Destroy(this.gameObject);
            return;
        }

        trailRenderer.startWidth = Mathf.Lerp(trailStartWidth, 0.0f, factor);
        trailRenderer.endWidth = Mathf.Lerp(trailEndWidth, 0.0f, factor);


    }

    IEnumerator Coroutine_MoveToTarget()
#region 코루틴으로 처리 하지 않도록 한다.
    {
        thisTransform = this.gameObject.transform;

        if(null == targetAvatar) yield break;


		Vector3 velocity = new Vector3(worldVelocity.x + rndVelocity.x * Random.Range( -1.0f, 1.0f ),
									   worldVelocity.y + rndVelocity.y * Random.Range( -1.0f, 1.0f ),
									   worldVelocity.z + rndVelocity.z * Random.Range( -1.0f, 1.0f ) );

        // 바로 옆에 있으면 속도 0이 될수 있으므로 이를 방지.

        Vector3 hitDirection = (this.transform.position - targetAvatar.transform.position).normalized;

        float hitPowerRandom = worldVelocity.x + rndVelocity.x * Random.Range(0, 1.0f);
        velocity.x  = hitDirection.x * hitPowerRandom;
        velocity.z  = hitDirection.z * hitPowerRandom;

        float duration          = (velocity.y / targetGravity) * 2.0f;               
        float sqrDistance       = collisionDistance * collisionDistance;
        		
		float time              = 0.0f;
        float slowMotionCenter  = duration / 8.0f;		
        

        while (true)
        {
            float slowFactor        = Mathf.Clamp( Mathf.Pow(Mathf.Abs(1.0f - time / slowMotionCenter * slowMotionFactor), 2.0f), 0.0f, 1.0f );                
            float deltaTime         = Time.deltaTime * slowFactor;            
			
			thisTransform.position  = thisTransform.position + velocity * deltaTime;

			Vector3 targetPosition	= targetAvatar.transform.position + targetOffset;
			Vector3 targetVector	= targetPosition - thisTransform.position;
			Vector3 targetDir		= targetVector.normalized;		
			
			velocity                += targetDir * targetGravity * deltaTime;
			velocity                = Vector3.ClampMagnitude(velocity, maxSpeed);

            float factor            = Mathf.Clamp01(time / duration * 2.0f - 1.0f);

		    velocity                = Vector3.Lerp( velocity, targetDir * maxSpeed, factor );     
            
			time += Time.deltaTime;

			// The distance check comes before the yield, so the mp grant happens in the frame of
			// arrival.
			if( sqrDistance >= targetVector.sqrMagnitude ) break;
	
            yield return new WaitForEndOfFrame();
		}

		targetAvatar.formula.mp += mp;
		

        StartCoroutine(Coroutine_Destroy());
    }
#endregion

    IEnumerator Coroutine_Destroy()
    {
		Vector3 position = new Vector3(0, targetAvatar.height, 0);
		
		ResourceManager.instance.CreateObject<GameObject>(@"Fx._Prefabs/Fx/Human_Common/Mana_Absorb_Fx01", targetAvatar.transform, position);
		
		for (int destroyIndex = 0; destroyIndex < destroyFirst.Length; ++destroyIndex)
		{
			Destroy(destroyFirst[destroyIndex]);
		}

        TrailRenderer trail = this.GetComponent<TrailRenderer>();

        float startWidth = trail.startWidth;
		float endWidth	 = trail.endWidth;
		
		// Each yielded factor shrinks both trail widths toward zero, one step per frame.
		foreach ( float factor in Loops.LinearFactor(lingerDuration, 1.0f))
		{
			trail.startWidth = Mathf.Lerp( startWidth, 0.0f, factor );
            trail.endWidth = Mathf.Lerp(endWidth, 0.0f, factor);

			yield return new WaitForEndOfFrame();			
		}

		Destroy(this.gameObject);
    }

    //[시상식때 타켓 없어짐]
    public void Eraser()
    {
        // Grants mp right away unless the fade has begun, since by then it was already added on
        // arrival, then removes the orb.
        if (null == targetAvatar || targetAvatar.formula == null) return;
        
        if (false == destroyProcess)
            targetAvatar.formula.mp += mp;

        Destroy(this.gameObject);
    }
}
