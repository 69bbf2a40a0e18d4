/*
 * Collects a player's nickname, checks it locally, then submits it to the server and moves on to
 * the next setup step. OnClick_Button_OK runs the local checks in a fixed order and stops at the
 * first one that fails, writing a localized message to Label_duplication and clearing the input.
 * Only a name that passes every check reaches the UpdateNickName coroutine. That coroutine sends
 * the name with the player's user number, shows a message for two result codes and passes any
 * other nonzero code to the shared error handler. On success the name goes either to the
 * recommender panel or straight to the Patcher, depending on GameOption.enableRecommander.
 */
using UnityEngine;
using System;
using System.Collections;
using Lemon.Model.API;

public class UIPanel_InputNicName : MonoBehaviour
{
	public UIInput	input_NicName;
	private Patcher	m_patcher;
	public UILabel	Label_duplication;

	private string m_compareString = string.Empty;
	public GameObject panelRecommender;
	
	void Awake()
	{
		// The Patcher is found by scene object name, so an object called "Patcher" must exist when
		// this panel wakes. The compare string is read once here, and each of its characters is
		// later treated as forbidden in a nickname.
		m_patcher = GameObject.Find("Patcher").GetComponent<Patcher>();
		m_compareString = LocaleString.Find("System.Patch.InputNicNameCompare");
	}

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Any nonzero o_result ends the coroutine with the panel still active, so the player can edit
	/// the name and submit again.
	/// </summary>
	IEnumerator UpdateNickName(string nick_name)
	{
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_user_update_nickname> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_update_nickname, i_user_update_nickname, Auth>
		(
			webFacade, 
			webFacade.Service.P_USER_UPDATE_NICKNAME,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_user_update_nickname()
			{
			  i_user_no = Player_Info.instance.User_no,
			  i_nick_name = nick_name
			}
		);
		// Suspends until the encrypted request completes; arEncrypt.Value is read only after this.
		yield return arEncrypt.coroutine;
		o_user_update_nickname output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			if(output.o_result == 210040099)
			{
				Label_duplication.text = LocaleString.Find("System.Patch.InputNicNameDuplication");
				yield break;
			}
			else if(output.o_result == 101030001)
			{
				Label_duplication.text = LocaleString.Find("System.Patch.Slang");
				yield break;
			}
			else
			{
				yield return RootScript.HandleLogicErrorWebService(output);
				yield break;			
			}
		}

		// 다음으로..
		Debug.Log("GameOption.enableRecommander = " + GameOption.enableRecommander);
		if(GameOption.enableRecommander)
		{
			// With the recommender step on, the name is stored on that panel instead of going to
			// the Patcher here, and that panel forwards it later.
			panelRecommender.SetActive(true);
			panelRecommender.GetComponent<UIPanel_InputRecommender>().userNickName = nick_name;			
		}
		else
		{
			m_patcher.InputNickNameOK(nick_name);
		}

		PlatformService.instance.SendTrackingWithEvent("extra download completion","1");
		if(PlayerPrefs.GetInt("User_Logined") != (int)LoginBy.Guest)
		{
			// The registration event is sent only when the stored login type is not guest, one
			// frame end after the download event.
			yield return new WaitForEndOfFrame();
			PlatformService.instance.SendTrackingWithEvent("registration","1");
		}

		// 패널꺼줘야지...
		gameObject.SetActive(false);
		yield break;
	}
	
	void OnClick_Button_OK()
	{
		// Does nothing if the touch lock cannot be taken.
		if(!UITouchBlocker.TryLock(string.Empty)) return;

		//이름이 비이가 있는 상태로 나온다면...
		if(string.IsNullOrEmpty(input_NicName.text))	
		{
			Label_duplication.text = LocaleString.Find("System.Patch.Slang");
			input_NicName.text = string.Empty;
			return;
		}

		//공백 체크
		int ret = input_NicName.text.IndexOf(" ");
		
		if(ret != -1)
		{
			Label_duplication.text = LocaleString.Find("System.Patch.InputNicNameEmptySpace");
			input_NicName.text = string.Empty;
			return;
		}		

		Label_duplication.text = string.Empty;

		//"|" 체크
		ret = input_NicName.text.IndexOf("|");
		
		if(ret != -1)
		{
			Label_duplication.text = LocaleString.Find("System.Patch.Slang");
			input_NicName.text = string.Empty;
			return;
		}

		//"[" 체크
		ret = input_NicName.text.IndexOf("[");
		
		if(ret != -1)
		{
			Label_duplication.text = LocaleString.Find("System.Patch.Slang");
			input_NicName.text = string.Empty;
			return;
		}

		//"]" 체크
		ret = input_NicName.text.IndexOf("]");
		
		if(ret != -1)
		{
			Label_duplication.text = LocaleString.Find("System.Patch.Slang");
			input_NicName.text = string.Empty;
			return;
		}		
		
		// A single character of m_compareString anywhere in the input rejects the whole name. An
		// empty compare string makes this loop a no-op.
		foreach(char compare in m_compareString)
		{
			ret = input_NicName.text.IndexOf(compare);
			if(ret != -1)
			{
				Label_duplication.text = LocaleString.Find("System.Patch.InputNicNameNot");
				input_NicName.text = string.Empty;
				return;
			}
		}

		if(FenmevanString.HasInvalidatedCharacters(input_NicName.text))
		{
			Label_duplication.text = LocaleString.Find("System.Patch.Slang");
			input_NicName.text = string.Empty;
			return;
		}

		if(!string.IsNullOrEmpty(input_NicName.text)) // 중복체크
		{
			StartCoroutine(UpdateNickName(input_NicName.text));
		}
	}

	private void OnEnable()
	{
		PopupTweenScale(true);
	}

	/// <summary>
	/// True grows the panel from 0.1 to full scale over 0.2 seconds with ease in/out. False shrinks
	/// it back to 0.1 and deactivates it through OnFinished when the tween ends.
	/// </summary>
	private void PopupTweenScale(bool i_bActive)
	{
		TweenScale tsc = transform.gameObject.GetComponent<TweenScale>();
		if (i_bActive)
		{
			tsc.method = UITweener.Method.EaseInOut;
			tsc.scale = new Vector3(0.1f, 0.1f, 0.1f);
			TweenScale.Begin(transform.gameObject, 0.2f, new Vector3(1.0f, 1.0f, 1.0f));
		}
		else
		{
			tsc.method = UITweener.Method.EaseInOut;
			tsc.scale = new Vector3(1.0f, 1.0f, 1.0f);
			TweenScale.Begin(transform.gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));
			tsc.onFinished = OnFinished;
		}
	}

	private void OnFinished(UITweener tween)
	{
		gameObject.SetActive(false);
	}
}
