/*
 * Extension methods on Transform that replace one component of position or scale, turn an object
 * toward given directions, find components on the object, its children or its ancestors, and
 * destroy child objects. Each method reads the transform's current values and writes back a whole
 * new vector or rotation; none keeps state of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public static class NorvariaExtension
{
	/// <summary>
	/// Rebuilds the world position with only x replaced: at (1, 2, 3), SetX(5) gives (5, 2, 3).
	/// SetY works the same way, and SetLocalY does so in parent space.
	/// </summary>
	public static void SetX(this Transform transform, float x)
	{
		Vector3 pos = new Vector3(x, transform.position.y, transform.position.z);
		transform.position = pos;
	}
	public static void SetY(this Transform transform, float y)
	{
		Vector3 pos = new Vector3(transform.position.x, y, transform.position.z);
		transform.position = pos;
	}
	public static void SetLocalY(this Transform transform, float y)
	{
		Vector3 pos = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
		transform.localPosition = pos;
	}

	/// <summary>
	/// Turns forward at most maxRadianDeltaForward radians per call, so calling it each frame with
	/// 0.1 closes a 90-degree gap (about 1.57 rad) in 16 calls. LookRotation keeps world up as the
	/// up axis.
	/// </summary>
	public static void RotateTowards(this Transform transform, Vector3 targetForward, float maxRadianDeltaForward, float maxMagnitudeDeltaForward)
	{
		Vector3 forward = Vector3.RotateTowards(transform.forward, targetForward, maxRadianDeltaForward, maxMagnitudeDeltaForward);
		transform.rotation = Quaternion.LookRotation(forward);
	}

	/// <summary>
	/// Forward and up each turn by their own step limit; LookRotation uses up only as a hint, so
	/// the final up is the nearest one at right angles to forward.
	/// </summary>
	public static void RotateTowards(this Transform transform, Vector3 targetForward, float maxRadianDeltaForward, float maxMagnitudeDeltaForward, Vector3 targetUpward, float maxRadianDeltaUpward, float maxMagnitudeDeltaUpward)
	{
		Vector3 forward = Vector3.RotateTowards(transform.forward, targetForward, maxRadianDeltaForward, maxMagnitudeDeltaForward);
		Vector3 upward = Vector3.RotateTowards(transform.up, targetUpward, maxRadianDeltaUpward, maxMagnitudeDeltaUpward);
		transform.rotation = Quaternion.LookRotation(forward, upward);
	}

	public static void LookTowards(this Transform transform, Vector3 targetForward, Vector3 targetUpward)
	{
		transform.rotation = Quaternion.LookRotation(targetForward, targetUpward);
	}

	public static T GetComponentFromThisAndChildren<T>(this Transform transform) where T : Component
	{
		T thisComponent = transform.GetComponent<T>();
		
		if(thisComponent != null)
		{
			return thisComponent;
		}
		
		return transform.GetComponentInChildren<T>();
	}
	
	public static T[] GetComponentsFromThisAndChildren<T>(this Transform transform) where T : Component
	{
		// GetComponentsInChildren also returns a component on this object itself, so the loop
		// below skips self to avoid listing it twice and puts it first.
		T[] children = transform.GetComponentsInChildren<T>();
		T self = transform.GetComponent<T>();

		if (children.Length <= 0 && self == null) {
			return new T[]{};
		}
		
		if(self == null)
		{
			return children;
		}
		
		if(children.Length <= 0)
		{
			return new T[]{ self };
		}

		List<T> list = new List<T>(children.Length + 1);
		list.Add(self);
		foreach (T child in children)
		{
			if (child != self)
			{
				list.Add(child);
			}
		}
		return list.ToArray();
	}

	/// <summary>
	/// The search starts at the parent, so a component on this object is never returned; the
	/// nearest ancestor holding T wins.
	/// </summary>
	public static T GetComponentFromParents<T>(this Transform transform) where T : Component
	{
		var pTransform = transform.parent;
		while (pTransform != null)
		{
			T pComponent = pTransform.GetComponent<T>();
			if (pComponent != null)
			{
				return pComponent;
			}
			pTransform = pTransform.parent;
		}
		return null;
	}

	public static T GetComponentFromParent<T>(this Transform transform) where T : Component
	{
		if ( null == transform.parent )
			return null;

		return transform.parent.GetComponent<T>();
	}

	public static void DeleteAllChildren(this Transform transform)
	{
		// Destroy is deferred to the end of the frame, so childCount and the child indices stay
		// fixed while the loop runs.
		for(int i = 0; i < transform.childCount; i++)
		{
			GameObject.Destroy(transform.GetChild(i).gameObject);
		}
	}

	public static void DeleteAllChildrenWith<T>(this Transform transform) where T : Component
	{
		// The search includes this object, so it is destroyed too when it carries T.
		var arr = transform.GetComponentsInChildren<T>();
		for(int i = 0; i < arr.Length; i++)
		{
			var p = arr[i];
			GameObject.Destroy(p.gameObject);
		}
	}

	public static void SetScaleX(this Transform transform, float x)
	{
		transform.localScale = new Vector3(x, transform.localScale.y, transform.localScale.z);
	}
	public static void SetScaleY(this Transform transform, float y)
	{
		transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);
	}
	public static void SetScaleZ(this Transform transform, float z)
	{
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, z);
	}
}
