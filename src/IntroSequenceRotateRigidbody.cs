/*
 * Rotates the rigidbody each frame around axis in its local space, by rotationSpeed scaled with
 * Time.deltaTime.
 */
using UnityEngine;

public class IntroSequenceRotateRigidbody: MonoBehaviour
{
  [SerializeField] Vector3 axis = new Vector3(0, 0, 1);
  [SerializeField] float rotationSpeed = 1f;

  void Update()
  {
    GetComponent<Rigidbody>().RotateAroundLocal(axis, rotationSpeed * Time.deltaTime);
  }
}
