/*
 * An empty component with no fields or behavior of its own.
 */
using UnityEngine;

class UIProgress_Patcher : MonoBehaviour
{

}
