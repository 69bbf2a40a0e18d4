using UnityEngine;

/// <summary>
/// A short notice that hides itself after showTime seconds (unscaled); with its collider on, a
/// click closes it sooner and blocks the touches under it. The callback runs as it closes.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Notice", "Anchor_Center")]
public class UIPanel_Message_Notice : MonoBehaviour
{
	public UILabel Label_messageTxt;

	[SerializeField]
	private float showTime = 2.0f;

	private float shownTime = 0;
	private ShowHidePanel.onEventHandler _onFinishedCallBack;

	void Awake()
	{
		PanelRoot.Register(this, GetType());
	}

	void Update()
	{
		shownTime += Time.unscaledDeltaTime;
		if (shownTime >= showTime)
			OnClick();
	}

	void OnClick()
	{
		shownTime = float.MinValue;
		PanelRoot.Hide(GetType());
		if (_onFinishedCallBack != null)
			_onFinishedCallBack();
	}

	public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		Label_messageTxt.text = i_Msg;
		_onFinishedCallBack = onFinishedCallBack;
		shownTime = 0;

		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
			box.enabled = i_collider;
	}

	public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
	{
		ShowMessage(LocaleString.Find(i_stringKey), onFinishedCallBack, i_collider);
	}
}
