/*
 * Spawns count line prefabs, one every durationGap seconds after delayBegin. Each line starts at a
 * random point around spawnCenter and heads toward the same offset around targetCenter, so the
 * lines travel in parallel. It then waits waitTime and destroys itself, and with it the spawned
 * children.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceDarkFlowTransition: MonoBehaviour
{
  [SerializeField] GameObject prefab;
  [SerializeField] float delayBegin;

  [SerializeField] Vector3 spawnCenter = new Vector2();
  [SerializeField] Vector2 areaSpawn = new Vector2(100, 100);
  [SerializeField] Vector3 targetCenter = new Vector3();

  [SerializeField] float scaleMin = 3f;
  [SerializeField] float scaleMax = 5f;

  [SerializeField] float durationGap = 0.5f;
  [SerializeField] int count = 5;

  [SerializeField] float waitTime = 3f;
  void Start()
  {
    StartCoroutine(Coroutine_Show());
  }

  IEnumerator Coroutine_Show()
  {
    if(delayBegin > 0)
    {
      yield return new WaitForSeconds(delayBegin);
    }

    for(int loop = 0; loop < count; ++loop)
    {
      var newObject = (GameObject)Instantiate(prefab);
      newObject.transform.parent = transform;
      newObject.transform.localScale = Vector3.one * Random.Range(scaleMin, scaleMax);

      // Example: areaSpawn (100, 100) gives x and y offsets in -50..50, with z 0.
      var randomOffset = new Vector3(Random.Range(-0.5f * areaSpawn.x, 0.5f * areaSpawn.x),
                                 Random.Range(-0.5f * areaSpawn.y, 0.5f * areaSpawn.y),
                                 0);

      var positionSpawn = spawnCenter + randomOffset;
      var positionTarget = targetCenter + randomOffset;
      newObject.transform.localPosition = positionSpawn;

      var script = newObject.GetComponent<IntroSequenceDarkFlowLine>();
      // The line moves in world space through Rigidbody.position, so the local target is converted
      // with TransformPoint. SetTarget runs here, before the line's Start.
      script.SetTarget(transform.TransformPoint(positionTarget));

      yield return new WaitForSeconds(durationGap);
    }

    // Example: count 5 and durationGap 0.5 spend 2.5 s spawning, then waitTime 3 ends it 5.5 s
    // after delayBegin.
    yield return new WaitForSeconds(waitTime);

    Destroy(gameObject);
  }
}
