/*
 * Gathers components of type T from scene objects and orders them. Collect takes its candidates
 * from AvatarManager's avatar enumerator when the tag is "Unit", and otherwise from every
 * GameObject carrying the given tag. The selector turns each candidate into a T or null, non-null
 * results are appended, and the whole list is then sorted. The static comparers and selectors are
 * single shared instances built with zeroed or default arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectFacade
{
	public static LevelObjectComparer_Nearest levelObjectComparerNearest = new LevelObjectComparer_Nearest(Vector3.zero);
	public static AvatarComparer_Nearest avatarComparerNearest = new AvatarComparer_Nearest(Vector3.zero);
	public static LevelObjectComparer_Farthest levelObjectComparerFarthest = new LevelObjectComparer_Farthest(Vector3.zero);
	public static AvatarComparer_Farthest avatarComparerFarthest = new AvatarComparer_Farthest(Vector3.zero);
	public static LevelObjectComparer_Random levelObjectComparerRandom = new LevelObjectComparer_Random();
	public static AvatarComparer_Random avatarComparerRandom = new AvatarComparer_Random();

	public static AvatarSelector_Sphere avatarSelectorSphere = new AvatarSelector_Sphere(null, false, AvatarSelector.eSelectGroup.all, 0.0f);
	public static AvatarSelector_SphereFromPosition avatarSelectorSphereFromPosition = new AvatarSelector_SphereFromPosition(null, false, AvatarSelector.eSelectGroup.all, 0.0f, Vector3.zero);
	public static AvatarSelector_Sector avatarSelectorSector = new AvatarSelector_Sector(null, false, AvatarSelector.eSelectGroup.all, 0.0f, 0.0f, 0.0f);

	public static LevelObjectSelector_Sphere levelObjectSelectorSphere = new LevelObjectSelector_Sphere(null, 0.0f, false, false);
	public static LevelObjectSelector_Sector levelObjectSelectorSector = new LevelObjectSelector_Sector(null, 0.0f, 0.0f, 0.0f, false, false);

	/// <summary>
	/// A null comparer means shuffle. Count times, a randomly chosen element is moved to the end:
	/// picking B in [A,B,C] gives [A,C,B].
	/// </summary>
	private static void Sort<T>(List<T> list, IComparer<T> i_sortComparer) where T : MonoBehaviour
	{
		if (i_sortComparer != null)
		{
			list.Sort(i_sortComparer);
		}
		else
		{
			for (int i = 0; i < list.Count; ++i)
			{
				T value = list[UnityEngine.Random.Range(0, list.Count)];
				// When the list holds duplicates, Remove takes out the first copy.
				list.Remove(value);
				list.Add(value);
			}
		}
	}

	/// <summary>
	/// The list is not cleared first, so entries already in it are sorted along with the new ones.
	/// A null selector returns and leaves the list untouched.
	/// </summary>
	public static void Collect<T>(List<T> collectingDataList, string i_stringTag, GameObjectSelector<T> i_gameObjectSelector, IComparer<T> i_sortComparer) where T : MonoBehaviour
	{
		if (i_gameObjectSelector == null)
		{
			return;
		}
		// The tag is matched ignoring case, so "unit" also takes the avatar path.
		if (i_stringTag.Equals("Unit", StringComparison.OrdinalIgnoreCase))
		{
			var enumerator = AvatarManager.instance.avatarEnumerator;
			while(enumerator.MoveNext())
			{
				T result = i_gameObjectSelector.Collect(enumerator.Current.Key);
				if (null == result)
				{
					continue;
				}
				collectingDataList.Add(result);
			}
		}
		else
		{
			GameObject[] gameObjectArray = GameObject.FindGameObjectsWithTag(i_stringTag);
			for (int i = 0; i < gameObjectArray.Length; ++i)
			{
				T result = i_gameObjectSelector.Collect(gameObjectArray[i]);
				if (null == result)
				{
					continue;
				}
				collectingDataList.Add(result);
			}
		}
		Sort(collectingDataList, i_sortComparer);
	}
}
