/*
 * Each LateUpdate sets a fixed world rotation and places the object distanceFromParent along that
 * rotation's forward axis, measured from the parent's world position. The parent's rotation and
 * scale have no effect.
 */
using UnityEngine;

class FixedTransformParent : MonoBehaviour {

  [SerializeField]private float distanceFromParent;
  [SerializeField]private Vector3 eulerRotation = new Vector3();

  void LateUpdate()
  {
    transform.rotation = Quaternion.Euler( eulerRotation );
    transform.position = (transform.rotation * Vector3.forward) * distanceFromParent;
    if (transform.parent) {
      transform.position += transform.parent.position;
    }
  }
}
