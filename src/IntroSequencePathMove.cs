/*
 * Plays a local-space path of PathNodes. Start applies the first node's pose at once, and each
 * later node is tweened to from the current pose over its duration with a linear or sine curve.
 * getNextNode hands out nodes in order through currentNodeIndex, so Start and Coroutine_Move share
 * one cursor and each node is used once.
 */
using UnityEngine;
using System.Collections;

public class IntroSequencePathMove: MonoBehaviour
{
  public enum CurveType
  {
    Linear,
    Sin
  }

  [System.Serializable]
  public class PathNode
  {
    public float duration;
    public CurveType curveType;
    public Vector3 targetPosition;
    public Vector3 targetRotation;
  }

  [SerializeField] PathNode[] nodes;
  [SerializeField] bool autoDestroy = false;

  int currentNodeIndex = 0;

  void Start()
  {
    // With no nodes nothing happens. With one node only its pose is set, and autoDestroy is not
    // applied.
    if(nodes.Length < 1) return;

    // For this first node, only targetPosition and targetRotation are read.
    var node = getNextNode();
    transform.localRotation = Quaternion.Euler(node.targetRotation);
    transform.localPosition = node.targetPosition;

    if(nodes.Length < 2) return;

    StartCoroutine(Coroutine_Move()); 
  }

  IEnumerator Coroutine_Move()
  {
    var node = getNextNode();
    while(node != null)
    {
      // Yielding the nested coroutine waits for the step to finish before taking the next node.
      yield return StartCoroutine(Coroutine_Step(node));

      node = getNextNode();
    }

    if(autoDestroy)
    {
      Destroy(gameObject);
    }
  }
  IEnumerator Coroutine_Step(PathNode node)
  {
    // Each step starts from the current pose rather than from the previous node's stored values.
    var positionFrom = transform.localPosition;
    var rotationFrom = transform.localRotation;

    var positionTo = node.targetPosition;
    var rotationTo = Quaternion.Euler(node.targetRotation);

    System.Collections.Generic.IEnumerable<float> factorIterator = null;
    switch(node.curveType)
    {
      case CurveType.Linear:
      {
        factorIterator = Loops.LinearFactor(node.duration, 1f);
        break;
      }
      case CurveType.Sin:
      {
        factorIterator = Loops.SinFactor(node.duration, 1f);
        break;
      }
    }

    foreach(var factor in factorIterator)
    {
      transform.localRotation = Quaternion.Lerp(rotationFrom, rotationTo, factor);
      // Vector3.Lerp keeps z, so the local z follows targetPosition.
      transform.localPosition = Vector3.Lerp(positionFrom, positionTo, factor);
      yield return new WaitForEndOfFrame();
    }
  }

  PathNode getNextNode()
  {
    if(currentNodeIndex >= nodes.Length)
    {
      return null;
    }

    return nodes[currentNodeIndex++];
  }
}
