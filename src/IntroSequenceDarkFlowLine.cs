/*
 * Moves a rigidbody in a straight line, in world space, from its start position to a target over
 * duration, then optionally destroys it.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceDarkFlowLine: MonoBehaviour
{
  [SerializeField] float duration = 1f;
  [SerializeField] bool autoDestroy = true;
  Vector3 positionTarget = new Vector3();
  Vector3 positionBegin = new Vector3();

  void Start()
  {
    positionBegin = transform.position;

    StartCoroutine(Coroutine_Move());
  }

  /// <summary>
  /// Must be called before Start runs, since Coroutine_Move reads positionTarget only once;
  /// otherwise the target stays at the zero vector.
  /// </summary>
  public void SetTarget(Vector3 newTarget)
  {
    positionTarget = newTarget; 
  }

  IEnumerator Coroutine_Move()
  {
    Vector3 direction = (positionTarget - positionBegin).normalized;
    // Points the local right axis opposite to the travel direction.
    transform.right = direction * -1;

    foreach (var factor in Loops.LinearFactor(duration, 1f))
    {
      GetComponent<Rigidbody>().position = Vector3.Lerp(positionBegin, positionTarget, factor);
      yield return new WaitForEndOfFrame();
    }

    if(autoDestroy)
    {
      Destroy(gameObject);
    }
  }
}
