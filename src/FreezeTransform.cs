/*
 * Records the world rotation and position at Start. Each LateUpdate writes them back when the
 * matching flag is on, undoing changes made earlier in the frame.
 */
using UnityEngine;

class FreezeTransform : MonoBehaviour {

  public bool freezeRotation = false;
  public bool freezePosition = false;

  protected Transform objectTransform;

  Quaternion m_rotation = Quaternion.identity;
  Vector3 m_position = Vector3.zero;

  void Awake()
  {
    objectTransform = this.gameObject.transform;
  }

  // Use this for initialization
  void Start () {
    m_rotation = objectTransform.rotation;
    m_position = objectTransform.position;
  }
  
  // Update is called once per frame
  void LateUpdate () {

    if( freezeRotation ) {
      objectTransform.rotation = m_rotation;
    }

    if( freezePosition ) {
      objectTransform.position = m_position;
    }
  }
}
