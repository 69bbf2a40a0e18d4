using UnityEngine;

/// <summary>
/// A label set in a frame sprite; callers write the text through Label.
/// </summary>
public class UIFramedLabel : MonoBehaviour
{
	public UILabel Label;
}
