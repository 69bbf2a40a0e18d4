/*
 * At random intervals between timeMin and timeMax seconds, plays an optional one-shot sound and
 * instantiates a randomly chosen prefab from FxList as a child of this object, optionally copying
 * this object's rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class FxRandomActivator : MonoBehaviour {

  public List<GameObject> FxList = new List<GameObject>();
  public bool billBoard = false;

  private float delaTime;

  public string fxSound = string.Empty;

  private float activeTime = 1f;
  public float timeMin = 1f;
  public float timeMax = 3f;


  void Start () {
    activeTime = Random.Range(timeMin, timeMax);
    delaTime = 0;
  }
  
  // Update is called once per frame
  void Update () {

    delaTime += Time.deltaTime;

    // After each spawn a new interval is drawn and the timer restarts at 0, so time beyond the
    // interval is dropped.
    if (delaTime >= activeTime) {
      CreateRadomFX();
      activeTime = Random.Range(timeMin, timeMax);
      delaTime = 0;
    }

  }

  void CreateRadomFX() {

    if (!string.IsNullOrEmpty(fxSound)) {
      AudioManager.instance.PlayOneShot(1, fxSound, true);
    }

    // The sound is played even when the list is empty.
    if (FxList.Count == 0)
      return;

    int iMax = FxList.Count;
    // The integer Range excludes iMax, so the index is 0..Count-1.
    int i = UnityEngine.Random.Range(0, iMax);

    GameObject go = Instantiate(FxList[i]) as GameObject;
    go.transform.parent = this.gameObject.transform;

    //billboard effect
    if (billBoard) {
      go.transform.rotation = this.gameObject.transform.rotation;
    }

  }
}
