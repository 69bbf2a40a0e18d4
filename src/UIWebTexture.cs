/*
 * Shows an image on a UITexture, loaded from Resources or downloaded over http or https, and
 * reloads it whenever URL or Shader changes. Start makes sure a shader and a UITexture exist, then
 * starts the first load. Update compares the current values against those captured at the last
 * load.
 */
using UnityEngine;
using System.Collections;

public class UIWebTexture : MonoBehaviour
{
    public string URL;
    public Shader Shader;

    UITexture texture;
    string textureURL;
    Shader textureShader;

    void Start()
    {
        if (Shader == null)
            Shader = Shader.Find("Unlit/Transparent Colored");

        if (texture == null)
            texture = GetComponent<UITexture>();

        if (texture == null)
            texture = gameObject.AddComponent<UITexture>();
        resetTexture();
    }

    private void resetTexture()
    {
        textureURL = URL;
        textureShader = Shader;
        // Stopping earlier coroutines means only the newest request sets the material.
        StopAllCoroutines();
        StartCoroutine(Coroutine_Load(URL));
    }

    private bool isHttpURL(string url)
    {
        if (url.Length <= 8)
            return false;

        if (url.Substring(0, 7).ToLower() == "http://")
            return true;

        if (url.Substring(0, 8).ToLower() == "https://")
            return true;
        
        return false;
    }

    IEnumerator Coroutine_Load(string url)
    {
        // An empty URL or a missing shader clears the material, so no stale image remains.
        if (string.IsNullOrEmpty(url))
        {
            texture.material = null;
            yield break;
        }

        if (Shader == null)
        {
            texture.material = null;
            yield break;
        }

        Material material = null;

        if (!isHttpURL(url))
        {
            Texture2D tex = (Texture2D)Resources.Load(url);
            // A resource that is not found leaves the current material unchanged.
            if (tex == null)
                yield break;

            material = new Material(Shader);
            material.mainTexture = tex;
            texture.material = material;
            texture.color = Color.white;
            texture.MakePixelPerfect();
            yield break;
        }

        WWW www = new WWW(url);
        yield return www;

        while (!www.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        // A download error clears the material.
        if (!string.IsNullOrEmpty(www.error))
        {
            texture.material = null;
            yield break;
        }

        material = new Material(Shader);
        material.mainTexture = www.texture;
        texture.material = material;
        texture.color = Color.white;
        texture.MakePixelPerfect();
    }

    private void Update()
    {
        if (URL == textureURL && Shader == textureShader)
            return;
        resetTexture();
    }
}
