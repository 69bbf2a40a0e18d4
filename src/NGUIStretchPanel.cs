/*
 * Rescales this object's transform whenever the screen size changes, so content laid out for a
 * Width by Height design keeps its proportions: the x axis shrinks on narrower screens and the y
 * axis on wider ones.
 */
using UnityEngine;

public class NGUIStretchPanel : MonoBehaviour {

	private float lastWidth;
	private float lastHeight;

	public float Width = 1280;
	public float Height = 800;

	private float ratio = 1.6f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Skips all work unless the resolution differs from the last frame; the first frame always
		// runs because both fields start at zero.
		if (lastWidth == Screen.width && lastHeight == Screen.height)
						return;

		lastWidth = Screen.width;
		lastHeight = Screen.height;

		float currentWidth = (float)Screen.width;
		float currentHeight = (float)Screen.height;

		float currentratio = currentWidth/currentHeight;

		if(currentratio <= ratio)
		{
			// For a narrower screen, x becomes (w*Height)/(Width*h); e.g. 1024x768 gives
			// 1/(1280*768/1024/800) = 1/1.2, about 0.833, while 1280x800 gives exactly 1.
			transform.localScale = new Vector3(1/(Width*currentHeight/currentWidth/Height), 1, 1);
		}
		else
		{
			transform.localScale =new Vector3(1, 1/(Height*currentWidth/currentHeight/Width), 1);
		}

	}
}
