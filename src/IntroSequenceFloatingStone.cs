/*
 * Moves the rigidbody at a constant speed along the normalized direction each frame, so speed is
 * in units per second whatever the length of direction.
 */
using UnityEngine;

public class IntroSequenceFloatingStone: MonoBehaviour
{
  [SerializeField] float speed = 10f;
  [SerializeField] Vector3 direction = new Vector3(0, 1, 0); 
  Vector3 normalDirection = new Vector3();

  void Start()
  {
    normalDirection = direction.normalized;
  }

  void Update()
  {
    GetComponent<Rigidbody>().position += normalDirection * speed * Time.deltaTime;
  }
}
