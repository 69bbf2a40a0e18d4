/*
 * Shows an image from a URL on a UITexture. Setting URL first checks ThumNailManager's cache and
 * applies a hit at once. On a miss, a coroutine downloads the image with WWW, and Update applies
 * the finished download, stores it in the cache, and sets bDone so this happens only once. An
 * empty URL or a failed download shows baseTexture instead.
 */
using UnityEngine;
using System.Collections;

public class ImageDownLoader : MonoBehaviour
{
    [SerializeField]
    private Material    predefinedMaterial;           // 해당 Material 이 있으면.. 그것을 우선적으로 사용하고 없다면 자체 Material을 생성해서 사용한다.
    [SerializeField]
	private Shader 		Shader;						 
	private UITexture	texture;
	private WWW 		completeWww;
	[SerializeField]
	private Texture		baseTexture;
	
	private bool		bDone;
	
	private Material	m_Material;
	
	private Texture		tt;
	
	private string 		Texture_URL = string.Empty;
    public string URL
    {
        get { return Texture_URL; }
        set
        {
            Texture_URL = value;
            ShowTexture();
        }
    }
	
	void Awake()
	{
		if (Shader == null)
		{
			Shader = UnityEngine.Shader.Find("Unlit/Transparent Colored");
		}

		if (texture == null)
		{
			texture = GetComponent<UITexture>();
		}

		if (texture == null) 
		{
			texture = gameObject.AddComponent<UITexture>();
		}
		
        // Each instance keeps its own material, so changing mainTexture does not touch the
        // predefined asset. If neither a predefined material nor a shader is available, m_Material
        // stays null.
        if( predefinedMaterial != null )
        {   
            m_Material = new Material( predefinedMaterial );
        }
		else if( Shader != null )
		{
			m_Material = new Material (Shader);
		}
	}
	
	public void ShowTexture()
	{
		tt = ThumNailManager.instance.FindThumbNail(Texture_URL);
		
		if (tt != null)
		{
			// A cache hit cancels any running download and clears completeWww, so Update cannot
			// later replace the cached image with an older result.
			StopAllCoroutines();
			completeWww = null;
			m_Material.mainTexture = tt;
            texture.material = m_Material;
            texture.color = Color.white;
			
			if (texture.enabled == false)
			{
				texture.enabled = true;
			} 
                       
			return;
		}

		// Resetting bDone lets Update apply the next completed download.
		bDone = false;
        completeWww = null;
		
        StartCoroutine(resetTexture());
	}

    IEnumerator resetTexture()
    {
        if (string.IsNullOrEmpty(Texture_URL))
        {
            bDone = true;
			m_Material.mainTexture = baseTexture;
			texture.material = m_Material;
			
			if (texture.enabled == false)
			{
				texture.enabled = true;
			}
		    yield break;
        }
		
		// Earlier loads on this component are cancelled before a new one starts, so only the
		// latest URL is downloaded.
		StopAllCoroutines();
		
		StartCoroutine(Coroutine_Load());
    }
	
	private bool isHttpURL()
	{
		if (Texture_URL.Length <= 8)
		{
			return false;
		}
		
		if (Texture_URL.Substring(0, 7).ToLower() == "http://")
		{
			return true;
		}
		
		if (Texture_URL.Substring(0, 8).ToLower() == "https://")
		{
			return true;
		}
		
		return false;
	}
	
	IEnumerator Coroutine_Load()
	{	
		if (Shader == null)
		{
			m_Material.mainTexture = baseTexture;
			texture.material = m_Material;
			texture.enabled = true;
			yield break;
		}
		
		// The texture stays hidden during the download; Update shows it again on success, and the
		// error branch below shows it on failure.
		texture.enabled = false;
		
		WWW www = new WWW(Texture_URL);
		
		yield return www;
		
		while (! www.isDone && string.IsNullOrEmpty(www.error))
		{
			yield return new WaitForEndOfFrame();
		}

        if (! string.IsNullOrEmpty(www.error))
        {
			m_Material.mainTexture = baseTexture;
			texture.material = m_Material;
			texture.enabled = true;
            yield break;
        }

        completeWww = www;
	}
                
    /// <summary>
    /// A download is applied only when it exists, has finished without error, and has not been
    /// applied yet. bDone then blocks repeats on every later frame.
    /// </summary>
    void Update()
    {
        if (completeWww == null)
        {
            return;
        }

        if (!(string.IsNullOrEmpty(completeWww.error)))
        {
            return;
        }

        if (!completeWww.isDone)
        {
            return;
        }

        if (bDone)
        {
            return;
        }
		
		ThumNailManager.instance.InsertThumbNailList( Texture_URL, completeWww.texture );
		
		m_Material.mainTexture = completeWww.texture;            
		texture.material = m_Material;
        texture.color = Color.white;
		texture.enabled = true;
       
		// Resets uvRect so the whole downloaded image is shown.
		texture.uvRect = new Rect(0, 0, 1, 1);
		
		bDone = true;
    }
}
