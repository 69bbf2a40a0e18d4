/*
 * Creates one Framework object from a Resources prefab the first time instance is read, and keeps
 * that object across scene loads once it starts.
 */
using UnityEngine;

public class Framework : MonoBehaviour {

	private static Framework _instance;

	public static Framework instance
	{
		get {
			if( null == _instance )
			{
				GameObject obj = Instantiate( Resources.Load( "Prefabs/Framework/Framework" ) ) as GameObject;
				obj.name = "Framework";
				_instance = obj.GetComponent< Framework >();
			}

			return _instance;
		}
	}

	private Framework(){ _instance = this; }

	private void Start() {

		DontDestroyOnLoad(gameObject);
	}

	private void Update() {
	}
}
