using UnityEngine;

public class SoulStoneController : MonoBehaviour {
	
	public string PathName = string.Empty;
	public float MovePositionPersent = 0.0f;
	
	void Start () 
	{
		// Places the object once, at MovePositionPersent, a fraction from 0 to 1 along the named
		// iTween path. It does not move afterwards.
		iTween.PutOnPath(gameObject, iTweenPath.GetPath( PathName ), MovePositionPersent);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
