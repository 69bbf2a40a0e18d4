/*
 * After a random start delay, instantiates spawnFx under this object, copying spawnFx's local
 * position, rotation and scale. With loop on, it spawns again after each random loop delay;
 * otherwise this component removes itself after the first spawn. Without spawnFx, the component
 * removes itself in Awake.
 */
using UnityEngine;

public class FxSpawner : MonoBehaviour {

  [SerializeField] private GameObject spawnFx = null;

  [SerializeField] private float startDelayMin = 0f;
  [SerializeField] private float startDelayMax = 0f;

  [SerializeField] private bool loop = false;
  [SerializeField] private float loopDelayMin = 0f;
  [SerializeField] private float loopDelayMax = 0f;

  private float accTime = 0f;

  private Transform tr;
  private Transform spawnFxTr;

  void Awake()
  {
    if( null == spawnFx ) {
      Object.Destroy( this );
      return;
    }

    tr = this.gameObject.transform;
    spawnFxTr = spawnFx.transform;
  }

  // Use this for initialization
  void Start () {
    // Float Range includes both ends; with both delays 0, the first active Update spawns.
    accTime = Random.Range( startDelayMin, startDelayMax );
  }
  
  // Update is called once per frame
  void Update () {

    //아직 스폰할 시간이 아니다
    if( gameObject.activeInHierarchy == false ) return;

    if( null == spawnFx ) return;

    accTime -= Time.deltaTime;
    if( accTime > 0.0f ) {
      return;
    }

    GameObject fx = Instantiate( spawnFx ) as GameObject;
    // This local tr is the new effect's transform; this.tr is the spawner.
    Transform tr = fx.gameObject.transform;

    tr.parent = this.tr;
    tr.localPosition = spawnFxTr.localPosition;
    tr.localEulerAngles = spawnFxTr.localEulerAngles;
    tr.localScale = spawnFxTr.transform.localScale;

    // With loop delays of 0, a new effect is spawned every frame.
    accTime = Random.Range( loopDelayMin, loopDelayMax );

    //루프가 아니면 파괴
    if( loop == false ) {
      Object.Destroy( this );
    }
	}
}
