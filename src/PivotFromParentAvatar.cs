/*
 * On Start, finds an Avatar among the parents; for the head pivot, it raises the local y position
 * by avatar.height, while bottom leaves it unchanged.
 */
using UnityEngine;

public class PivotFromParentAvatar : MonoBehaviour {

	public enum ePivot
	{
		bottom,
		head,
	}
	
	public ePivot pivot = ePivot.bottom;
	
	void Start () 
	{
		Avatar avatar = transform.GetComponentFromParents<Avatar>();
		
		if (null == avatar)
		{
			return;
		}

		switch (pivot)
		{
			case ePivot.bottom :
				break;
			
			case ePivot.head :
				transform.localPosition = new Vector3(transform.localPosition.x, 
					transform.localPosition.y + avatar.height, 
					transform.localPosition.z);
				break;
		}
	}
}
