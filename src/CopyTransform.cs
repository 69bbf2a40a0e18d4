using UnityEngine;

internal class CopyTransform : MonoBehaviour {
	public Transform		transformSrc;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs in LateUpdate so the source has finished moving this frame. Scale is not copied.
		if ( transformSrc ) {
			this.transform.position		= transformSrc.position;
			this.transform.rotation		= transformSrc.rotation;
		}
	}
}
