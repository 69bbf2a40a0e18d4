/*
 * Acts as the visual body of a character. It reports capsule size with fixed fallbacks, shows or
 * hides renderers, picks a targeting pivot, adjusts shaders in Start, and passes animation events
 * and trigger contacts to whoever assigned the two public delegates. Awake resolves the collider
 * and the pivot, while Start resolves the grid blocker, so EnableGridBlocker does nothing until
 * Start has run. Start and PlaySound read transform.parent, so the figure is expected to sit under
 * a parent object.
 */
using UnityEngine;

public class Figure : MonoBehaviour
{
    #region Event Function
    public delegate void OnEvent_Animation(string i_stringEvent);
    public delegate void OnEvent_TriggerEnter(Collider i_collider);
    public OnEvent_Animation delegateOnEvent_Animation = null;
    public OnEvent_TriggerEnter delegateOnEvent_TriggerEnter = null;
    #endregion

    /// <summary>
    /// Cached in Awake; when absent, radius and height fall back to 0.3 and 1.5.
    /// </summary>
    private CapsuleCollider objectCapsuleCollider	= null;
	private GridBlocker m_gridBlocker = null;
	
	public GameObject []m_attackSockets;

	public float radius
	{
		get		
		{
			if( null == objectCapsuleCollider )
				return 0.3f;

			return objectCapsuleCollider.radius;			
		}
	}

	public float height
	{
		get		
		{
			if( null == objectCapsuleCollider )
				return 1.5f;

			return objectCapsuleCollider.height;			
		}
	}

    public bool show
    {
        get
        {
            // The getter checks only the renderer on this object and reports visible when there is
            // none, while the setter applies the value to every renderer the extension helper
            // collects from this transform.
            if (renderer)
            {
                return renderer.enabled;
            }

            return true;
        }

        set
        {            
            Renderer[] renders = NorvariaExtension.GetComponentsFromThisAndChildren<Renderer>(transform);

            foreach (Renderer render in renders)
            {                
                render.enabled = value;
            }            
        }
    }

    public GameObject targetingPivot
    {
        get;
        protected set;
    }

    public Transform targetingPivotTransform
    {
        get;
        protected set;
    }
	
	void Awake()
	{
		objectCapsuleCollider = GetComponent<CapsuleCollider>();

        // FindChild matches children by name; without a match the pivot is the figure itself, so
        // targetingPivot is never null after Awake.
        Transform trans = transform.FindChild("targetingPivot");

        if (null != trans)
        {
            targetingPivot = trans.gameObject;
            
        }
        else
        {
            targetingPivot = gameObject;
        
        }

        targetingPivotTransform = targetingPivot.transform;
	}
	
    void Start()
    {
		m_gridBlocker = GetComponent<GridBlocker>();

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            Renderer[] renders = GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renders)
            {
                // Reading material gives each renderer its own material instance; the shader is
                // replaced by whatever Shader.Find returns for the same name.
                if (render.material.shader.name.Equals(@"Norvaria/Mobile/Diffuse-Add"))
                {
                    render.material.shader = UnityEngine.Shader.Find(@"Norvaria/Mobile/Diffuse-Add");
                }
            }
        } // Windows

		
        if (this.transform.parent.tag.Equals("Unit"))
	    {
			Avatar avatar = this.transform.parent.GetComponent<Avatar>();
			// Only figures under a Unit-tagged parent whose Avatar has activeAttechedlightColor
			// set get the light-attach shader and a cubemap loaded from Resources into _Cube.
			if (avatar != null && avatar.activeAttechedlightColor)
			{
				Renderer[] renders = GetComponentsInChildren<Renderer>();
				foreach (Renderer render in renders)
				{
					if(render.material.shader.name.Equals(@"Norvaria/Mobile/Diffuse-Add"))
					{
						render.material.shader = UnityEngine.Shader.Find(@"Norvaria/Mobile/Diffuse-Add-BasePassAttachLight");
						Texture texture = UnityEngine.Resources.Load<Texture>(@"SkyBox/CharctorCubemap");
						render.material.SetTexture("_Cube",texture);
					}
				}
				
				return;
			}
			
		}// Unit
		
	}
    
	public void EnableGridBlocker(bool i_isEnable)
	{
		if ((bool)m_gridBlocker)
		{
			m_gridBlocker.enabled = i_isEnable;
		}
	}
	
    public void PlaySound( string i_stringSound )
    {
        if (null != Level.instance)
            AudioManager.instance.PlayFx(i_stringSound, gameObject.audio, gameObject.transform.parent.gameObject.layer);
        else
            AudioManager.instance.PlayOneShot(AudioManager.Channel.UI, i_stringSound);
    }
	
    public void PlayFx( string i_stringFx )
    {
		FxManager.instance.CreateFx( i_stringFx, this.transform, Vector3.zero );
	}
    
    public void PlayFxChildren( string i_stringFx )
    {
        // Expects two space-separated tokens, effect then child name: "A B" plays effect A on
        // child B; extra tokens are ignored, and fewer than two only log a warning.
        string []args = i_stringFx.Split(' ');
        
        if( 2 > args.Length )
        {
            Debug.LogWarning( "PlayFxChildren - Invalid arc : " + i_stringFx );
            return;   
        }
        
        FxManager.instance.CreateFxChildren( args[ 0 ], this.transform, args[ 1 ], Vector3.zero );
	}
	
	public void OnAnimationEvent( string i_stringEvent )
	{
        if (delegateOnEvent_Animation != null)
        {
            // Event names are lowercased before listeners see them, so handlers should compare
            // against lowercase strings.
            delegateOnEvent_Animation(i_stringEvent.ToLower());
        }
    }
	
	public void OnTriggerEnter(Collider i_collider)
	{
        if (delegateOnEvent_TriggerEnter != null)
        {
		    delegateOnEvent_TriggerEnter(i_collider);            
        }   
	}
	
	public GameObject GetAttackSocket( int i_iAttackSocketIndex )
	{
		// Returns null for negative or too-large indices and for empty slots; with three sockets,
		// index 3 returns null.
		if( 0 > i_iAttackSocketIndex )
			return null;
		
		if( i_iAttackSocketIndex >= m_attackSockets.Length )
			return null;
		
		if( null == m_attackSockets[ i_iAttackSocketIndex ] )
            return null;

		return m_attackSockets[ i_iAttackSocketIndex ];
	}    
}
