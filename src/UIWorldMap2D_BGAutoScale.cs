/*
 * Sets this object's local scale to the screen's pixel size multiplied by the UI camera's
 * orthographic size, recomputed in Update, with the camera taken at Start from the
 * character-select scene state.
 */
using UnityEngine;

public class UIWorldMap2D_BGAutoScale : MonoBehaviour {

	private Camera GUICamera;
	private float lastWidth;
	private float lastHeight;


	public float Width = 1280.0f;
	public float Height = 720.0f;

	// Use this for initialization
	void Start () {
		GUICamera = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().UIcamera;
	}
	
	// Update is called once per frame
	void Update () {
		if(lastWidth == Screen.width && lastHeight == Screen.height)
			return;

		float scalePer =  GUICamera.orthographicSize;

		Vector3 scale = new Vector3(Screen.width*scalePer, Screen.height*scalePer, 1.0f);
		this.transform.localScale = scale;

	}


}
