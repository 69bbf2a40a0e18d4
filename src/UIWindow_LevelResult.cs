/*
 * Base for result windows; isDone turns true once a subclass has finished and hidden itself.
 */
using UnityEngine;

public class UIWindow_LevelResult : MonoBehaviour
{
	public bool isDone
	{
		get;
		protected set;
	}
}
