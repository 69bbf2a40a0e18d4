// Stands for unity-webview's WebViewObject (a native web view over the game): it keeps what it is asked to show; nothing is drawn.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> callback;

	public string url { get; private set; }
	public bool visibility { get; private set; }
	public int marginLeft { get; private set; }
	public int marginTop { get; private set; }
	public int marginRight { get; private set; }
	public int marginBottom { get; private set; }

	public void Init(Action<string> cb = null, bool transparent = false) { callback = cb; }

	public void LoadURL(string url) { this.url = url; }
	public void SetVisibility(bool v) { visibility = v; }

	public void SetMargins(int left, int top, int right, int bottom)
	{
		marginLeft = left; marginTop = top; marginRight = right; marginBottom = bottom;
	}

	/// <summary>A message from the page's script, handed to the Init callback.</summary>
	public void CallFromJS(string message) { if (callback != null) callback(message); }
}
