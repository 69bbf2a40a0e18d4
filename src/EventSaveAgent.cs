/*
 * Uploads the event flag string to the game server in the background, keeping a single waiter to
 * collect changes made during a save. One hidden, scene-persistent component is found or created
 * on demand. Initialize records the current flags as already saved, and TrySaveEvent snapshots
 * them and starts the save coroutine. The waiter coroutine keeps the newest snapshot taken during
 * a save and, once the save ends or 10 seconds pass, starts another save with it, which is skipped
 * if it matches the last saved string.
 */
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class EventSaveAgent : MonoBehaviour
{
	private static EventSaveAgent instance;

	private int retryCount;

	/// <summary>
	/// Realtime start of the save in flight; null means no request is running.
	/// </summary>
	private float? beginSaveTime;

	private bool waiting;

	/// <summary>
	/// Last string the server accepted; a snapshot equal to it is not sent.
	/// </summary>
	private string savedBase64 = string.Empty;

	private string latestBase64 = string.Empty;

	/// <summary>
	/// Reuses the cached instance, else the object named eventSaveAgent, creating it with the
	/// component when absent; an existing object without the component logs an error and returns
	/// null, and callers then do nothing.
	/// </summary>
	private static EventSaveAgent getInstance()
	{
		if (instance != null)
		{
			return instance;
		}
		GameObject gameObject = GameObject.Find("eventSaveAgent");
		if (gameObject == null)
		{
			gameObject = new GameObject("eventSaveAgent");
			EventSaveAgent.instance = gameObject.AddComponent<EventSaveAgent>();
			return EventSaveAgent.instance;
		}
		EventSaveAgent.instance = gameObject.GetComponent<EventSaveAgent>();
		if (EventSaveAgent.instance == null)
		{
			UnityEngine.Debug.LogError("invalid agent " + gameObject.name);
			return null;
		}
		return EventSaveAgent.instance;
	}

	public static void Initialize()
	{
		EventSaveAgent eventSaveAgent = EventSaveAgent.getInstance();
		if (eventSaveAgent == null)
		{
			return;
		}
		eventSaveAgent.initialize();
	}

	public static void TrySaveEvent()
	{
		EventSaveAgent eventSaveAgent = EventSaveAgent.getInstance();
		if (eventSaveAgent == null)
		{
			return;
		}
		eventSaveAgent.trySave();
	}

	/// <summary>
	/// Hidden and kept across scene loads, so one agent serves the whole session.
	/// </summary>
	private void Awake()
	{
		base.hideFlags = HideFlags.HideAndDontSave;
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	private void initialize()
	{
		EventManager classObject = GameKernel.Document.GetClass<EventManager>();
		this.savedBase64 = classObject.ToBase64();
	}

	private void trySave()
	{
		EventManager classObject = GameKernel.Document.GetClass<EventManager>();
		string base64 = classObject.ToBase64();
		base.StartCoroutine(this.Coroutine_SaveEventFlags(base64));
	}

	private IEnumerator Coroutine_SaveEventFlags(string base64)
	{
		if (this.savedBase64 == base64)
		{
			yield break;
		}
		// A save is already running, so the snapshot is only handed to the waiter, which keeps the
		// newest.
		if (this.beginSaveTime.HasValue)
		{
			base.StartCoroutine(this.Coroutine_Waiting(base64));
			yield break;
		}
		// The waiter starts before beginSaveTime is set; its first yield lets the assignment land
		// before it checks the value.
		base.StartCoroutine(this.Coroutine_Waiting(base64));
		this.beginSaveTime = new float?(Time.realtimeSinceStartup);
		// retryCount counts attempts since the last success, and the test uses the value before
		// the increment: attempts one to three send, and the fourth shows the error message whose
		// confirm quits. beginSaveTime stays set on that path, so the waiter retries after its
		// 10-second timeout.
		int retryCount;
		this.retryCount = (retryCount = this.retryCount) + 1;
		if (retryCount > 2)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Common.ErrorSaveEvent", new UIPanel_Message_Confirm.on_Callback(this.onExitConfirm));
			yield break;
		}
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		WebServiceFacade<Game> webService = webFacade;
		CryptoFacade.serviceMethod<o_game_record_historyflags_u, i_game_record_historyflags_u> serviceMethod = new CryptoFacade.serviceMethod<o_game_record_historyflags_u, i_game_record_historyflags_u>(webFacade.Service.P_GAME_RECORD_HISTORYFLAGS_U);
		CryptoFacade.encryptServiceMethod encryptServiceMethod = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
		CryptoFacade.encryptServiceMethodEnd encryptServiceMethodEnd = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);
		i_game_record_historyflags_u i_game_record_historyflags_u = new i_game_record_historyflags_u();
		i_game_record_historyflags_u.i_user_no = Player_Info.instance.User_no;
		i_game_record_historyflags_u.i_history_flags = base64;
		CoroutineExention.Coroutine<o_game_record_historyflags_u> resultHistoryFlagUpdate = CryptoFacade.EncryptCallServiceEx<o_game_record_historyflags_u, i_game_record_historyflags_u, Game>(webService, serviceMethod, encryptServiceMethod, encryptServiceMethodEnd, i_game_record_historyflags_u);
		yield return resultHistoryFlagUpdate.coroutine;
		o_game_record_historyflags_u result = resultHistoryFlagUpdate.Value;
		// On a non-zero result the error is handled and beginSaveTime cleared, so the waiter
		// resends the latest snapshot on a following frame; retryCount is not reset.
		if (result.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_game_record_historyflags_u>(result);
			this.beginSaveTime = null;
			yield break;
		}
		this.retryCount = 0;
		this.savedBase64 = base64;
		this.beginSaveTime = null;
		yield break;
	}

	private void onExitConfirm()
	{
		LevelFacade.Quit();
	}

	/// <summary>
	/// Only one waiter runs at a time; later calls just replace latestBase64.
	/// </summary>
	private IEnumerator Coroutine_Waiting(string base64)
	{
		this.latestBase64 = base64;
		if (this.waiting)
		{
			yield break;
		}
		this.waiting = true;
		yield return new WaitForEndOfFrame();
		while (this.beginSaveTime.HasValue && this.beginSaveTime.HasValue)
		{
			float elapsed = Time.realtimeSinceStartup - this.beginSaveTime.Value;
			if (elapsed > 10f)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		this.beginSaveTime = null;
		this.waiting = false;
		base.StartCoroutine(this.Coroutine_SaveEventFlags(this.latestBase64));
		yield break;
	}
}
