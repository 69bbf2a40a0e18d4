/*
 * MonoBehaviour that registers itself with RootScript when it awakes.
 */
using UnityEngine;

class TutorialRoot : MonoBehaviour {

	void Awake() {
		RootScript.Register( this );
	}
}
