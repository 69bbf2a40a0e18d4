using UnityEngine;

/// <summary>
/// Waiting notice: the message grows by one dot every half second (up to four, then starts over)
/// and the loading sprite turns, on unscaled time. With the cancel button shown, a click on it
/// hides the panel and runs the callback.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Wating", "Anchor_Center")]
public class UIPanel_Message_Wating : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public UISprite loadingSprite;
	public GameObject Button_Cancel;

	private string msg = string.Empty;
	private float totalDelta;
	private int dotCount;
	private ShowHidePanel.onEventHandler _onCancelCallBack;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Wating>(this);
	}

	void Update()
	{
		if (loadingSprite != null)
			loadingSprite.transform.Rotate(Vector3.forward, -240f * Time.unscaledDeltaTime);

		if (!string.IsNullOrEmpty(msg))
		{
			if (3 < dotCount)
			{
				Label_messageTxt.text = msg;
				dotCount = 0;
			}
			if (0.5f < totalDelta)
			{
				Label_messageTxt.text += ".";
				totalDelta = 0;
				dotCount++;
			}
		}
		totalDelta += Time.unscaledDeltaTime;
	}

	void OnClick_Cancel()
	{
		PanelRoot.Hide(this);
		if (_onCancelCallBack != null)
			_onCancelCallBack();
	}

	/// <summary>
	/// i_collider false lets touches through to the panels below; i_showCancel shows the cancel
	/// button.
	/// </summary>
	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onCancelCallBack = null, bool i_collider = true, bool i_showCancel = false)
	{
		msg = i_Msg;
		Label_messageTxt.text = i_Msg;
		_onCancelCallBack = onCancelCallBack;
		totalDelta = 0;
		dotCount = 0;

		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
			box.enabled = i_collider;
		if (Button_Cancel != null)
			Button_Cancel.SetActive(i_showCancel);
	}
}
