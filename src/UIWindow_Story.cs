/*
 * Only exposes one UILabel field for a story window and has no behavior of its own.
 */
using UnityEngine;

public class UIWindow_Story : MonoBehaviour
{
	public UILabel commentLabel;
}
