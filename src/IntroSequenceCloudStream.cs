/*
 * Drifts the object in local space along direction at a speed picked once between speedMin and
 * speedMax. After duration it either destroys the object or disables this component.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceCloudStream : MonoBehaviour {
  [SerializeField] Vector3 direction = new Vector3(0, 1, 0);
  [SerializeField] float speedMin = 100;
  [SerializeField] float speedMax = 100;
  [SerializeField] float duration = 1;
  [SerializeField] bool autoDestroy = true;
  Vector3 velocity = new Vector3();

  void Start () 
  {
    velocity = direction.normalized * Random.Range(speedMin, speedMax); 
    StartCoroutine(Coroutine_Destroy());
  }

  IEnumerator Coroutine_Destroy()
  {
    yield return new WaitForSeconds(duration);
    if(autoDestroy)
    {
      Destroy(gameObject);
    }
    else
    {
      // Disabling stops Update, so the object stays where it has drifted.
      enabled = false;
    }
  }

  void Update () 
  {
    transform.localPosition += velocity * Time.deltaTime;
  }
}
