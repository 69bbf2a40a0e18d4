/*
 * Scrolls the material's main texture offset, starting at startOffset. After delay seconds it
 * moves along direction at speed units per second.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour
{
	public float delay = 0.0f;
	
	public Vector2	startOffset = Vector2.zero;
	public Vector2	direction = Vector2.zero;
	public float	speed = 0.1f;
	
	protected Vector2	offset = Vector3.zero;
	protected Material	material;

	// Use this for initialization
	void Start ()
	{
		material = gameObject.renderer.material;
		material.SetTextureOffset("_MainTex", startOffset);
		offset = startOffset;
	}

	// Update is called once per frame
	void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		
		offset += direction.normalized * speed * Time.deltaTime;
		// Repeat wraps each component into [0,1), so 1.05 becomes 0.05 and the offset never grows
		// without bound.
		offset.x = Mathf.Repeat(offset.x, 1.0f);
		offset.y = Mathf.Repeat(offset.y, 1.0f);
		
		material.SetTextureOffset("_MainTex", offset);
	}
}
