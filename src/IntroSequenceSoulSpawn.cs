/*
 * Emits IntroSequenceDragSoul prefabs as children, without end, each after a random delay. Each
 * spawns at a random point inside one randomly picked rectangle of emitAreas, with a random z, and
 * gets this object as its gravity center.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceSoulSpawn: MonoBehaviour
{
  [SerializeField] GameObject prefab;

  [SerializeField] Rect[] emitAreas;
  [SerializeField] float emitDelayMin = 1f;
  [SerializeField] float emitDelayMax = 1f;

  [SerializeField] float beginDelay;
  [SerializeField] float zMin = -100f;
  [SerializeField] float zMax = -150f;

  [SerializeField] float timeScaleMin;
  [SerializeField] float timeScaleMax;

  void Start()
  {
    StartCoroutine(Coroutine_Emit());
  }

  Vector3 generateEmitPosition()
  {
    // With no areas, every soul starts at the world origin.
    if(emitAreas.Length <= 0) 
      return Vector3.zero;

    var index = Random.Range(0, emitAreas.Length);
    var area = emitAreas[index];

    var x = Random.Range(area.xMin, area.xMax);
    var y = Random.Range(area.yMin, area.yMax);
    var z = Random.Range(zMin, zMax);

    return new Vector3(x, y, z);
  }

  IEnumerator Coroutine_Emit()
  {
    if(beginDelay > 0)
    {
      yield return new WaitForSeconds(beginDelay);
    }

    while(true)
    {
      // The delay comes before each spawn, so the first soul appears after beginDelay plus one
      // emit delay.
      var emitDelay = Random.Range(emitDelayMin, emitDelayMax);
      yield return new WaitForSeconds(emitDelay);

      var newObject = (GameObject)Instantiate(prefab);
      newObject.transform.parent = transform;
      // The position is set in world space; the soul takes it as its start in its own Start.
      newObject.transform.position = generateEmitPosition();
      var newScript = newObject.GetComponent<IntroSequenceDragSoul>();
      newScript.SetCenter(gameObject);

      // With the default zero bounds, the soul keeps the timeScale it picked in Awake.
      if(timeScaleMin > 0 && timeScaleMax > 0)
      {
        newScript.SetTimeScale(Random.Range(timeScaleMin, timeScaleMax));
      }
    }
  }
}
