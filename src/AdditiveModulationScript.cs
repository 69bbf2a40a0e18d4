/*
 * Scrolls a texture by writing a translate-and-scale matrix to the shared material's "_Offset"
 * property every frame, in edit mode too. Awake picks the renderer, and SetTilingRatio stretches
 * the horizontal scale used from then on.
 */
using UnityEngine;

/// <summary>
/// 
/// texture滚动公告效果
/// 
/// </summary>
[ExecuteInEditMode]//脚本支持编辑模式下执行
public class AdditiveModulationScript : MonoBehaviour
{
    public float MoveSpeedX = 1.0f;
    public float MoveSpeedY;

    public float RandomOffset;

    public Renderer TargetRenderer;

    private float tilingRatio = 1f;

    void Awake()
    {
        // A renderer set in the inspector is kept. Otherwise the object's own renderer is used,
        // and failing that the first one in its children.
        if (TargetRenderer != null)
            return;
        TargetRenderer = GetComponent<Renderer>();
        if (TargetRenderer != null)
            return;
        TargetRenderer = transform.GetComponentInChildren<Renderer>();
    }

    public void SetTilingRatio(float ratio)
    {
        tilingRatio = ratio;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
	void Update ()
    {
        // The offset grows in the negative direction with time: MoveSpeedX 1 at Time.time 2.5
        // gives x = -2.5. A positive RandomOffset adds a new random amount each frame, so it
        // jitters and does not build up.
        float x = Time.time * MoveSpeedX*-1f;
        if (RandomOffset > 0)
            x += Random.Range(0, RandomOffset);

        float y = Time.time * MoveSpeedY*-1f;
        if (RandomOffset > 0)
            y += Random.Range(0, RandomOffset);

	    if (TargetRenderer != null && TargetRenderer.sharedMaterial != null)
	    {
            // Outside play mode x keeps the material's stored offset, while y still follows time.
            if (!Application.isPlaying)
                x = TargetRenderer.sharedMaterial.mainTextureOffset.x;
	        Vector2 vTextureScale = TargetRenderer.sharedMaterial.mainTextureScale;

	        Matrix4x4 xformMatrix = Matrix4x4.TRS(new Vector3(x, y, 0),
	            Quaternion.identity, new Vector3(vTextureScale.x*tilingRatio, vTextureScale.y, 1f));

	        TargetRenderer.sharedMaterial.SetMatrix("_Offset", xformMatrix);
	    }
	}
}
