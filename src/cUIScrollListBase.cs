/*
 * Component holding the UIListItem node bound to this list entry.
 */
using UnityEngine;

public class cUIScrollListBase : MonoBehaviour
{
	public UIListItem ListItem;
}
