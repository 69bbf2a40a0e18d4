/*
 * Runs once at start: multiplies the original x scale by the screen aspect divided by the edit
 * aspect, then disables itself.
 */
using UnityEngine;

public class UIClippingStretcher : MonoBehaviour {

	[SerializeField]
	private int editScreenWidth = 1280;
	
	[SerializeField]
	private int editScreenHeight = 800;
	
	private Vector3 scaleOrigin = new Vector3(0, 0, 0);
	
	// Use this for initialization
	void Start () {
		
		this.scaleOrigin = this.transform.localScale;
		
		// e.g. a 1024x768 screen with a 1280x800 edit size gives 1.333*800/1280, about 0.833.
		float currentRatio = ((float)Screen.width / (float)Screen.height) * (float)this.editScreenHeight / (float)this.editScreenWidth;
		
		this.transform.localScale = new Vector3(this.scaleOrigin.x * currentRatio, this.scaleOrigin.y, this.scaleOrigin.z);
		
		this.enabled = false;
	}
}
