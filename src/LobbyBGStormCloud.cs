/*
 * Spins a storm-cloud mesh at a random speed, fades it in over the first half of its lifetime and
 * out over the second, then destroys it after duration seconds. When beginShow is set, it starts
 * at full alpha and only fades out.
 */
using UnityEngine;

class LobbyBGStormCloud : MonoBehaviour
{
    [SerializeField]
    bool		beginShow;

    [SerializeField]
    float		rotationSpeedMin = 1f;
    [SerializeField]
    float		rotationSpeedMax = 1f;
    [SerializeField]
    Vector3		rotationAxis = new Vector3(0f, 0f, 1f);
    [SerializeField]
    float		duration = 5f;
    [SerializeField]
    float		maxAlpha = 1f;

    float		rotationSpeed;
    float		time;

    [SerializeField]
    MeshRenderer	meshRenderer;

    Material	stormMaterial;


    void Awake()
    {
        stormMaterial = meshRenderer.material;
        if ( beginShow == false )
            stormMaterial.SetColor( "_Color", new Color( 1, 1, 1, 0f ) );
        else
            stormMaterial.SetColor( "_Color", new Color( 1, 1, 1, maxAlpha ) );
    }

	void Start () 
    {
        Destroy( gameObject, duration );
        rotationSpeed = Random.Range( rotationSpeedMin, rotationSpeedMax );	
	}

    void Update()
    {
        transform.Rotate( rotationAxis, rotationSpeed * Time.deltaTime );

        time += Time.deltaTime;
        // For example, a duration of 5 gives 2.5. At time 3.75 the fade-out factor is 2 - 1.5 =
        // 0.5, and it reaches zero at 5, when Destroy runs.
        float nMaxTime = duration * 0.5f;

        // With beginShow set, alpha stays at the maxAlpha set in Awake until the fade-out half
        // begins.
        if ( beginShow == false && time < nMaxTime )
        {
            float fAlphaFactor = time / nMaxTime;
            Color color = new Color( 1f, 1f, 1f, Mathf.Clamp01( fAlphaFactor ) * maxAlpha );
            stormMaterial.SetColor( "_Color", color );
        }
        else if( time >= nMaxTime )
        {
            float fAlphaFactor = 2f - time / nMaxTime;
            Color color = new Color( 1f, 1f, 1f, Mathf.Clamp01( fAlphaFactor ) * maxAlpha );
            stormMaterial.SetColor( "_Color", color );
        }
    }
}
