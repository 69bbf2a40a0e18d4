/*
 * Shows a waiting message with a spinning sprite and a growing row of dots, and hides itself on
 * click. ShowMessage stores the text, toggles the panel's BoxCollider and keeps a finish callback.
 * Update then turns loadingSprite every frame and, while a message is stored, adds a dot every
 * half second. OnClickHide passes the stored callback to PanelRoot.Hide.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_WatingDirectHide", "Anchor_Center")]
public class UIPanel_Message_WatingDirectHide : MonoBehaviour
{

    public UILabel	Label_messageTxt;
	public UISprite loadingSprite;

	/// <summary>
	/// Stays empty until ShowMessage runs, and while it is empty Update only spins the sprite.
	/// </summary>
	string msg = string.Empty;

	/// <summary>
	/// Counted in unscaled time, so the dots keep coming while the game's time scale is zero.
	/// </summary>
	float		totalDelta;
	int			DotCount;

	ShowHidePanel.onEventHandler _onFinishedCallBack;
	// Handles create.
	// ------------------------------------------------------------
	void Awake ()
	{
		PanelRoot.Register<UIPanel_Message_WatingDirectHide>( this );
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 로딩중에 도트수를 보여주세요.
		// loadingSprite 플레이어 영웅이 회전하는 것 추가 요청

		loadingSprite.gameObject.transform.Rotate (Vector3.forward, - 120 * (Time.unscaledDeltaTime * 2) );

		if (string.IsNullOrEmpty(msg) == false)
        {
			// Once four dots have been added, the next frame puts the label back to the bare
			// message and starts counting again.
			if( 3 < DotCount )
			{
				Label_messageTxt.text = msg;
				DotCount = 0;
			}
			// The gap must be strictly more than 0.5 seconds.
			if( 0.5f < totalDelta )
			{
				Label_messageTxt.text = this.Label_messageTxt.text + ".";
				totalDelta = 0;
				DotCount++;
			}
		}

		totalDelta += Time.unscaledDeltaTime;
    }
	
	//=================
	// UI Event.
	//=================
	//Btn.
	void OnClickHide()
	{
		PanelRoot.Hide<UIPanel_Message_WatingDirectHide>(null, _onFinishedCallBack);
	}

    public void ShowMessage(string i_Msg, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
    {        
        this.msg = i_Msg;
        this.Label_messageTxt.text = i_Msg;

		BoxCollider box;
		box = this.gameObject.GetComponent<BoxCollider>();
		// Expects a BoxCollider on the same GameObject. The default, true, keeps it enabled.
		box.enabled = i_collider;
        _onFinishedCallBack = onFinishedCallBack;
		// Restarting the timer makes the first dot appear half a second after the message.
		totalDelta = 0;
    }

    public void ShowLocaleString(string i_stringKey, ShowHidePanel.onEventHandler onFinishedCallBack = null, bool i_collider = true)
    {
        this.ShowMessage(LocaleString.Find(i_stringKey), onFinishedCallBack, i_collider);
    }
}
