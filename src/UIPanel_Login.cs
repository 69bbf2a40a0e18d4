/*
 * Login popup that restores the last saved ID, checks the typed ID and passes it to the Patcher's
 * game-server login, scaling itself in when enabled. bIsLoginButtonClick allows one login request
 * until LoginButtonEnable clears it.
 */
using UnityEngine;
using System;
[UIPanelPrefab("Prefabs/UI/Patch/Panel_Login", "Anchor_Center")]
public class UIPanel_Login : MonoBehaviour
{
	Patcher m_patcher;
	public UIInput input_ID;
	public UILabel label_notice;
    public GameObject btn_editor_pay;
	void Awake()
	{
        PanelRoot.Register<UIPanel_Login>(this, null);			
        // Finds the scene object named "Patcher"; the login click uses the component found here.
        m_patcher = GameObject.Find("Patcher").GetComponent<Patcher>();
    }

    // Use this for initialization
    void Start()
	{
        bIsLoginButtonClick = false;
        
		if (PlayerPrefs.HasKey("LoginID"))
		{
			// The saved ID is stored as Base64 of its UTF-8 bytes, so it is decoded before filling
			// the field.
			string strID = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString("LoginID")));
			input_ID.text = strID;
		}
    }

    bool bIsLoginButtonClick;
	void LoginButtonEnable()
	{
        bIsLoginButtonClick = false;
	}
	void OnClick_Button_Login()
	{
		// Any plain space rejects the ID with a notice; other whitespace is not checked.
		int iFindSpace = input_ID.text.IndexOf(" ");
		
		if(iFindSpace != -1)
		{
			label_notice.text = LocaleString.Find("System.Patch.InputNicNameEmptySpace");
			return;
		}	
		
		label_notice.text = string.Empty;
		
		if(!string.IsNullOrEmpty(input_ID.text))
        {
            if (bIsLoginButtonClick)
                return;

            // Set before the request, so repeat clicks return early until it is reset.
            bIsLoginButtonClick = true;
            m_patcher.GameServerUserLogin(input_ID.text, 0);
        }
	}
	void OnClick_Button_Login_Pay()
	{
	}

    void OnEnable()
	{
		PopupTweenScale(true);
	}
	
    void PopupTweenScale(bool i_bActive)
	{
		TweenScale component = this.gameObject.GetComponent<TweenScale>();
		if(i_bActive)
		{
			component.method = UITweener.Method.EaseInOut;
			component.scale = new Vector3(0.1f, 0.1f, 0.1f);
			// Grows from one tenth size to full size over 0.2 seconds.
			TweenScale.Begin(this.gameObject, 0.2f, new Vector3(1, 1, 1));
		}
		else
		{
			component.method = UITweener.Method.EaseInOut;
			component.scale = new Vector3(1f, 1f, 1f);
			TweenScale.Begin(this.gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));
			// Only the shrinking tween deactivates the object when it ends.
			component.onFinished = OnFinished;
		}
	}
	
	void OnFinished(UITweener tween)
	{
		this.gameObject.SetActive(false);
	}
}
