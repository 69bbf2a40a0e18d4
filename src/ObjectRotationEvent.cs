using UnityEngine;

public class ObjectRotationEvent : MonoBehaviour {
	
	public int SlotIndex = 1;
	public float Speed = 1f;
	public float Direction = 1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		 // Turns Speed degrees per second about the local Y axis. The sign of Direction sets the
		 // turning sense.
		 transform.Rotate(new Vector3(0f,Direction,0f),Time.deltaTime * Speed,Space.Self);
	}
}
