using UnityEngine;

public class DestroyTimer : MonoBehaviour {

  private float accTime = 0.0f;
  
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
    
    // This uses the fixed step rather than the frame time, so the lifetime depends on frame count
    // and not on real time.
    accTime += Time.fixedDeltaTime;
    
    if( accTime > 0.1f ) {
      Destroy( this.gameObject );
    }
	}
}
