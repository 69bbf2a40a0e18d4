/*
 * Yes/no dialog: callers yield on Show and then read state, which the button handlers set.
 */
using UnityEngine;
using System.Collections;

public class UIWindow_YesNo : MonoBehaviour 
{
	public UILabel	titleLabel;
	public UILabel	messageLabel;

	public enum eState
	{
		wait,
		yes,
		no,
	}

	public eState state
	{
		get; 
		protected set;
	}
	
	public void OnClick_Yes()
	{
		state	= eState.yes;
	}

	public void OnClick_No()
	{
		state	= eState.no;
	}

	/// <summary>
	/// Shows the dialog, resets state to wait and polls once per frame until a click sets yes or
	/// no, then hides.
	/// </summary>
	public IEnumerator Show()
	{
		gameObject.SetActive(true);
		state	= eState.wait;

		while(state == eState.wait)
		{
			yield return new WaitForEndOfFrame();
		}

		gameObject.SetActive(false);
	}
};
