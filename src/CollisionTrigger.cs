using UnityEngine;

/// <summary>
/// Passes this object's physics trigger and collision callbacks on to another GameObject by
/// SendMessage, using a method name set separately for each event. The Collider or Collision is
/// passed as the argument. An event is forwarded only when targetObject is set and its name is
/// non-empty, so events left blank are ignored.
/// </summary>
internal class CollisionTrigger : MonoBehaviour {
	
	public GameObject	targetObject;
	public string		functionNameTriggerEnter;
	public string		functionNameTriggerExit;
	public string		functionNameTriggerStay;
	public string		functionNameCollisionEnter;
	public string		functionNameCollisionExit;
	public string		functionNameCollisionStay;
	
	void OnTriggerEnter ( Collider i_collider ) {
		if ( targetObject != null && string.IsNullOrEmpty( functionNameTriggerEnter ) == false ) {
			// With the default options SendMessage expects a receiver, so Unity logs an error if
			// no component on the target has the named method.
			targetObject.SendMessage( functionNameTriggerEnter, i_collider );
		}
	}
	
	void OnTriggerExit ( Collider i_collider ) {
		if ( targetObject != null && string.IsNullOrEmpty( functionNameTriggerExit ) == false ) {
			targetObject.SendMessage( functionNameTriggerExit, i_collider );
		}
	}
	
	void OnTriggerStay ( Collider i_collider ) {
		// Stay callbacks fire on every physics step while contact lasts, so this method is called
		// again and again.
		if ( targetObject != null && string.IsNullOrEmpty( functionNameTriggerStay ) == false ) {
			targetObject.SendMessage( functionNameTriggerStay, i_collider );
		}
	}
	
	void OnCollisionEnter ( Collision i_collision ) {
		if ( targetObject != null && string.IsNullOrEmpty( functionNameCollisionEnter ) == false ) {
			targetObject.SendMessage( functionNameCollisionEnter, i_collision );
		}
	}
	
	void OnCollisionExit ( Collision i_collision ) {
		if ( targetObject != null && string.IsNullOrEmpty( functionNameCollisionExit ) == false ) {
			targetObject.SendMessage( functionNameCollisionExit, i_collision );
		}
	}
	
	void OnCollisionStay ( Collision i_collision ) {
		if ( targetObject != null && string.IsNullOrEmpty( functionNameCollisionStay ) == false ) {
			targetObject.SendMessage( functionNameCollisionStay, i_collision );
		}
	}
}
