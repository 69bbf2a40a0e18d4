/*
 * Deactivates its own object HideTime seconds after each enable.
 */
using UnityEngine;

public class UIButtonTouchBlocker : MonoBehaviour
{
	private float beginTime;

	[SerializeField]
	private float HideTime = 0.35f;

	private void OnEnable()
	{
		beginTime = Time.realtimeSinceStartup;
	}

	private void Update()
	{
		// Unscaled real time is used, so a Time.timeScale change does not alter the delay.
		if (!(HideTime > Time.realtimeSinceStartup - beginTime))
		{
			base.gameObject.SetActive(value: false);
		}
	}
}
