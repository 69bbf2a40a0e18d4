/*
 * Moves a rigidbody along a shrinking elliptical spiral whose center slides from its start
 * position to gravityCenter's rigidbody over the lifetime, narrowing its TrailRenderer as it goes,
 * then destroys it. Gravity and timeScale are picked in Awake, so a SetTimeScale call right after
 * Instantiate replaces the picked timeScale. Lifetime, radius, mirroring and start position are
 * taken in Start. Update advances its own scaled clock, time, which Coroutine_LifeTime polls each
 * frame to end the life.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceDragSoul: MonoBehaviour
{
  [SerializeField] float gravityMin = 500;
  [SerializeField] float gravityMax = 700;

  [SerializeField] float timeScaleMin = 1.0f;
  [SerializeField] float timeScaleMax = 1.0f;

  [SerializeField] float lifeTimeMin = 3f;
  [SerializeField] float lifeTimeMax = 3f;

  [SerializeField] float firstStartWidth = 80f;
  [SerializeField] float finalStartWidth = 1f;

  [SerializeField] float firstEndWidth = 160f;
  [SerializeField] float finalEndWidth = 2f;

  [SerializeField] float beginPathRadiusMin = 600f;
  [SerializeField] float beginPathRadiusMax = 600f;

  [SerializeField] float minPathRadius = 50f;

  [SerializeField] float heightRatio = 0.3f;

  [SerializeField] float radianSpeed = 1;

  [SerializeField] GameObject gravityCenter = null;
  [SerializeField] float offsetRadian = 0;

  [SerializeField] bool reverseX = false;
  [SerializeField] bool reverseY = false;

  float time = 0;

  float beginZ = 0;
  TrailRenderer trailRenderer;

  float lifeTime = 1f;
  float radius = 100;

  Vector3 positionCenter = new Vector3();

  float gravity = 1;
  float timeScale = 1;
  void Awake()
  {
    trailRenderer = GetComponent<TrailRenderer>();

    gravity = Random.Range(gravityMin, gravityMax);
    timeScale = Random.Range(timeScaleMin, timeScaleMax);
  }

  public void SetTimeScale(float newScale)
  {
    if(newScale <= 0)
      return;

    timeScale = newScale;
  }

  public void SetCenter(GameObject centerObject)
  {
    gravityCenter = centerObject;
  }

  void Start()
  {
    // Each axis is mirrored with a 50% chance, on top of the inspector setting.
    if(Random.Range(0, 2) == 0)
      reverseX = !reverseX;

    if(Random.Range(0, 2) == 0)
      reverseY = !reverseY;

    lifeTime = Random.Range(lifeTimeMin, lifeTimeMax);
    radius = Random.Range(beginPathRadiusMin, beginPathRadiusMax);

    beginZ = GetComponent<Rigidbody>().position.z;
    positionCenter = GetComponent<Rigidbody>().position;

    StartCoroutine(Coroutine_LifeTime());
  }

  IEnumerator Coroutine_LifeTime()
  {
    // The life ends on the scaled clock, so a timeScale of 2 halves the real lifetime.
    while(time < lifeTime)
    {
      yield return new WaitForEndOfFrame();
    }

    StartCoroutine(Coroutine_Destroy());
  }

  IEnumerator Coroutine_Destroy()
  {
    Destroy(gameObject);
    yield break;
  }

  void Update()
  {
    time += Time.deltaTime * timeScale;
    var ratio = Mathf.Clamp01(time / lifeTime);

    var radian = (time / lifeTime) * radianSpeed * Mathf.PI * 2f;
    radian += offsetRadian;

    // Example: radius 600 and gravity 500 at timeScale 1 shrink by 500 per second, reaching 100
    // after 1 s and the floor of 50 at 1.1 s.
    radius = Mathf.Max(minPathRadius, radius - gravity * Time.deltaTime * timeScale);

    var offsetX = Mathf.Sin(radian * 1.1f) * radius;
    // heightRatio flattens the vertical swing; 0.3 turns a 600 radius into a 180 vertical
    // amplitude.
    var offsetY = Mathf.Cos(radian * 1.1f) * radius * heightRatio;

    if(reverseX)
      offsetX *= -1;

    if(reverseY)
      offsetY *= -1;

    // gravityCenter must carry a Rigidbody, since it is read every frame.
    var newPosition = Vector3.Lerp(positionCenter, gravityCenter.GetComponent<Rigidbody>().position, ratio);
    newPosition.x += offsetX;
    newPosition.y += offsetY;
    // Mathf.Lerp clamps its factor, and time*0.8/lifeTime reaches 1 only at 1.25 lifetimes.
    // Example: beginZ -100 is at -20 when the life ends.
    newPosition.z = Mathf.Lerp(beginZ, 0, time * 0.8f / lifeTime);

    GetComponent<Rigidbody>().position = newPosition;

    trailRenderer.startWidth = Mathf.Lerp(firstStartWidth, finalStartWidth, ratio);
    trailRenderer.endWidth = Mathf.Lerp(firstEndWidth, finalEndWidth, ratio);
  }
}
