/*
 * Asks for a recommending player's code after the nickname step, or lets the player skip it, and
 * then hands the earlier nickname to the Patcher. The nickname panel fills userNickName before it
 * activates this panel. OK runs the space, bracket, pipe and compare-string checks from the
 * nickname panel, then starts UpdateRecommander, which sends the typed text as the invite code.
 * Exit opens a yes/no box, and choosing yes starts Coroutine_Skip, which reports the skip to the
 * server. After a zero result, each server path calls Patcher.InputNickNameOK with userNickName
 * and deactivates the panel.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIPanel_InputRecommender : MonoBehaviour 
{
	public UIInput 		input_NicName;
	private Patcher		m_patcher;
	public UILabel		Label_duplication;

	private string m_compareString = string.Empty;

	// 앞에서 입력한 닉네임
	public string userNickName = string.Empty;

	void Awake()
	{		
		// As on the nickname panel, the Patcher lookup depends on a scene object named "Patcher".
		// Each character of the compare string is forbidden in the typed code.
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

	private void OnEnable()
	{
		// Plays the pop-in scale tween every time the panel is shown.
		PopupTweenScale(true);
	}
	
	/// <summary>
	/// The typed text only fills i_invite_code. The value passed to the Patcher afterwards is
	/// userNickName, not this argument.
	/// </summary>
	IEnumerator UpdateRecommander(string nick_name)
	{
		/*
		+ Service
		p_mailbox_invite_code_u      //추천인 등록
		p_mailbox_invite_code_skip   //추천인 건너 뛰기

		+ 파라미터
		i_user_no (number) - 유저 넘버 
		i_invite_code (varchar(40)) - 초대한 사람 아이디

		p_mailbox_invite_code_u 의 리턴값
		* 사용자 없음 : 221580002
		* 수용 초과 : 221580003
		*/
		
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_mailbox_invite_code_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_invite_code_u, i_mailbox_invite_code_u, Mailbox>
		(
			webFacade, 
			webFacade.Service.P_MAILBOX_INVITE_CODE_U,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_mailbox_invite_code_u()
			{
			  i_user_no = Player_Info.instance.User_no,
			  i_invite_code = nick_name
			}
		);
		yield return arEncrypt.coroutine;
		o_mailbox_invite_code_u output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			if( output.o_result == 221580002)
				Label_duplication.text = LocaleString.Find("System.Patch.RecommanderNotExit");
			else if( output.o_result == 221580003)				
				Label_duplication.text = LocaleString.Find("System.Patch.RecommanderFull"); 
			else
				yield return RootScript.HandleLogicErrorWebService(output);

			// Every nonzero result stops here and leaves the panel open, including the two codes
			// that only write a message.
			yield break;
		}

		// 그다음으로...
		m_patcher.InputNickNameOK(userNickName);

		// 패널꺼줘야지...
		gameObject.SetActive(false);		
		yield break;
	}

	/// <summary>
	/// Sends only the user number. A nonzero result goes to the shared handler, and the panel stays
	/// open.
	/// </summary>
	IEnumerator SkipRecommander()
	{		
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CoroutineExention.Coroutine<o_mailbox_invite_code_skip> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_invite_code_skip, i_mailbox_invite_code_skip, Mailbox>
		(
			webFacade, 
			webFacade.Service.P_MAILBOX_INVITE_CODE_SKIP,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_mailbox_invite_code_skip()
			{
			  i_user_no = Player_Info.instance.User_no
			}
		);
		yield return arEncrypt.coroutine;

		o_mailbox_invite_code_skip output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// 변경된 결과 반영해주고...
		// 다음으로...
		m_patcher.InputNickNameOK(userNickName);

		// 패널 꺼줘야지
		gameObject.SetActive(false);
		yield break;
	}

	IEnumerator Coroutine_Skip()
	{
		// Waits for SkipRecommander to run to its end before the lines below execute.
		yield return StartCoroutine(SkipRecommander());
		m_patcher.InputNickNameOK(userNickName);
		gameObject.SetActive(false);
	}

	void OnClick_Button_Exit()
	{
		if(!UITouchBlocker.TryLock(string.Empty)) return;
		
		// OnRecommand is the yes callback; the second callback is passed as null.
		PanelRoot.Show<UIPanel_Message_YesNo>()
			.ShowMessage(LocaleString.Find("System.Patch.NoRecommander"),  
			             new UIPanel_Message_YesNo.on_Callback(OnRecommand),
			             null,
			             LocaleString.Find("System.Patch.Button_Ok"),
			             LocaleString.Find("System.Patch.Button_Cancel"));
	}

	void OnRecommand()
	{
		StartCoroutine(Coroutine_Skip());
	}
	
	void OnClick_Button_OK()
	{
		if(!UITouchBlocker.TryLock(string.Empty)) return;

		//공백 체크
		int ret = input_NicName.text.IndexOf(" ");
		if(ret != -1)
		{
			Label_duplication.text = LocaleString.Find("System.Patch.InputNicNameEmptySpace");
			input_NicName.text = string.Empty;
			return;
		}		
		
		// The label is cleared only after the space check passes, so a later failure replaces it
		// and a fully accepted code leaves it blank.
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
		
		
		// 확인버튼에서는 null check 모임
		if(string.IsNullOrEmpty(input_NicName.text))
			return;

		// DB 체크
		StartCoroutine(UpdateRecommander(input_NicName.text));
	}

	/// <summary>
	/// True scales the panel up from 0.1 to 1 over 0.2 seconds. False scales it back down and
	/// deactivates it via OnFinished.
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
