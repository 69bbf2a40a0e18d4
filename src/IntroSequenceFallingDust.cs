/*
 * Moves a rigidbody with constant acceleration, updating velocity and then position each frame,
 * and destroys it after duration seconds.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceFallingDust: MonoBehaviour
{
  [SerializeField] Vector3 beginVelocity = new Vector3(0, -10, 0);
  [SerializeField] Vector3 acceleration = new Vector3(0, -1, 0);
  [SerializeField] float duration = 2f;
  Vector3 velocity = new Vector3();

  void Start()
  {
    velocity = beginVelocity;
    StartCoroutine(Coroutine_Destroy());
  }

  IEnumerator Coroutine_Destroy()
  {
    yield return new WaitForSeconds(duration);
    Destroy(gameObject);
  }

  void Update()
  {
     // Example: beginVelocity (0,-10,0) and acceleration (0,-1,0) give a velocity of (0,-11,0)
     // after one second.
     velocity += acceleration * Time.deltaTime;
     GetComponent<Rigidbody>().position += velocity * Time.deltaTime;
  }
}
