/*
 * After delayBegin, instantiates batches of count prefabs as children, each at a random local
 * position inside an areaSize rectangle centered on this object and with a random scale. Batches
 * repeat at random delays between repeatDelayMin and repeatDelayMax.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceObjectGenerator: MonoBehaviour
{
  [SerializeField] GameObject prefab;
  [SerializeField] float delayBegin;

  [SerializeField] float repeatDelayMin;
  [SerializeField] float repeatDelayMax;

  [SerializeField] Vector2 areaSize = new Vector2(100, 50);

  [SerializeField] Vector3 scaleMin = new Vector3(1, 1, 1);
  [SerializeField] Vector3 scaleMax = new Vector3(1.5f, 1.5f, 1.5f);
  [SerializeField] bool uniformScale = true;

  [SerializeField] int count = 5;

  void Awake()
  {
  }

  void generateAll()
  {
    for(int loop  = 0; loop < count; loop++)
    {
      var newObject = (GameObject)Instantiate(prefab);
      newObject.transform.parent = transform;
      newObject.transform.localPosition = generatePosition();
      newObject.transform.localRotation = Quaternion.identity;
      newObject.transform.localScale = generateScale();
    }
  }

  void Start()
  {
    StartCoroutine(Coroutine_Generate());
  }

  IEnumerator Coroutine_Generate()
  {
    if(delayBegin > 0)
    {
      yield return new WaitForSeconds(delayBegin);
    }

    while(true)
    {
      generateAll();

      // When both repeat delays are zero or less, only one batch is made; otherwise batches
      // continue until the object is destroyed.
      if(repeatDelayMin <= 0 && repeatDelayMax <= 0)
      {
        yield break;
      }

      var delayTime = Random.Range(repeatDelayMin, repeatDelayMax);
      yield return new WaitForSeconds(delayTime);
    }
  }

  Vector3 generatePosition()
  {
    // Example: areaSize (100, 50) gives x in -50..50 and y in -25..25, with z 0.
    var x = Random.Range(areaSize.x * -0.5f, areaSize.x * 0.5f);
    var y = Random.Range(areaSize.y * -0.5f, areaSize.y * 0.5f);

    return new Vector3(x, y, 0);
  }

  Vector3 generateScale()
  {
    if(uniformScale)
    {
      // One factor for all axes keeps the proportions. Example: scaleMin 1, scaleMax 1.5 and
      // factor 0.4 give 1.2 on every axis.
      var factor = Random.Range(0f, 1f);
      return Vector3.Lerp(scaleMin, scaleMax, factor);
    }
    else
    {
      // Each axis is picked on its own, so proportions vary.
      var scale = new Vector3();
      scale.x = Random.Range(scaleMin.x, scaleMax.x);
      scale.y = Random.Range(scaleMin.y, scaleMax.y);
      scale.z = Random.Range(scaleMin.z, scaleMax.z);
      return scale;
    }
  }
}
