/*
 * Keeps one persistent chat connection over a BestHTTP WebSocket and passes every received text
 * message to the registered listeners. Awake makes the first instance the singleton and keeps it
 * across scene loads, and the static methods reach it through that field. Connect starts a
 * coroutine that waits for reachability, fetches the server address with growing delays, opens the
 * socket, and waits for the open event and a session. It then sends a JSON Ping every extendTime
 * seconds. OnError and OnDisconnected restart that coroutine, and ReadyToDestroy tears everything
 * down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using BestHTTP.WebSocket;
using System;

public class WebSocketClient : MonoBehaviour
{
    /// <summary>
    /// Upper bound for both retry counters, so the wait before an attempt never exceeds five random
    /// intervals.
    /// </summary>
    private const int max_retry_cnt = 5;

    public class Session
    {
        public string user_no;
        public string session_key;
    }
    /// <summary>
    /// Static, so it outlives the instance. The connect coroutine waits until it is set before it
    /// starts pinging.
    /// </summary>
    public static Session session { get; private set; }
    public string room_no { get; private set; }
    public bool registered { get; private set; }
    public bool isConnected { get { return connected; } }

	[SerializeField] int maxProcess = 10;

    public enum EventType
    {
        None,
        Connected,
        Message,
        Error,
        Registered,
        Disconnected
    }

    public interface IListener
    {
        void OnMessage(string text);
    }

	/// <summary>
	/// Seconds of real time between keep-alive pings, measured from beginTime.
	/// </summary>
	[SerializeField] float extendTime = 30.0f;
	private float beginTime;

    private List<IListener> listeners = new List<IListener>();

    private static WebSocketClient instance;

    private string strWSAddress = string.Empty;
    private bool connected = false;

    /// <summary>
    /// Set once the address request succeeds. Later reconnects skip the lookup and reuse
    /// strWSAddress.
    /// </summary>
    private bool bReadWSAddress = false;

    BestHTTP.WebSocket.WebSocket websocket;

    /// <summary>
    /// Count consecutive attempts, each adding one waiting interval before the next try. OnOpen
    /// resets both; a successful address lookup resets the first.
    /// </summary>
    private int address_retry_cnt = 0;
    private int wschat_retry_cnt = 0;

    void Awake()
    {
        // A second copy disables and destroys itself, so only the first instance stays active.
        if (instance != null)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        instance = this;
        bReadWSAddress = false;
        strWSAddress = string.Empty;
        connected = false;
        registered = false;
        listeners.Clear();
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {

    }

    public static void Connect()
    {
        if (instance != null)
        {
            // Calling Connect while a connect coroutine is already running starts another one
            // alongside it.
            instance.StartCoroutine(instance.Coroutine_Connect());
        }
    }

    public static void SetSession(Session newSession) { session = newSession; }

    public static void SetListener(IListener listener)
    {
        // Does nothing without an instance. A listener added twice receives each message twice.
        if (instance != null)
            instance.listeners.Add(listener);
    }

    public static void RemoveListener(IListener listener)
    {
        if (instance != null)
            instance.listeners.Remove(listener);
    }

    public static void ResetRetryCount()
    {
        // Clears the backoff, so the next attempts wait only one interval each.
        if (instance == null) return;
        instance.address_retry_cnt = 0;
        instance.wschat_retry_cnt = 0;
    }

    IEnumerator Coroutine_Connect()
    {
        // Polls reachability at random intervals of 1 to 3 seconds.
        while (Application.internetReachability == NetworkReachability.NotReachable)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.0f, 3.0f));
        }

        while (!bReadWSAddress)
        {
            var webFacade = new WebServiceFacade<Community>();

            // Backoff: the nth consecutive attempt waits n random 3 to 5 second intervals, capped
            // at five. The third attempt, for example, waits about 9 to 15 seconds.
            address_retry_cnt = Math.Min(max_retry_cnt, address_retry_cnt + 1);
            for (int _iter_cnt = 0; _iter_cnt < address_retry_cnt; _iter_cnt++)
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(3.0f, 5.0f));
            }
            
            // RootScript's routine waits for the async call. If EndGetPushServer throws, the catch
            // only logs, bReadWSAddress stays false, and the loop tries again.
            var async = webFacade.Service.BeginGetPushServer(null, null);

            yield return RootScript.WaitWebService(async);

            try
            {
                var response = webFacade.Service.EndGetPushServer(async);
                bReadWSAddress = true;
                strWSAddress = response.address;
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("[CHAT] BeginGetPushServer Failed.. Check internetReachability {0} Exception : {1}", Application.internetReachability, e.Message));
            }
        }

        address_retry_cnt = 0;
        
        try
        {
            // Any previous socket is closed and dropped before a new one is built.
            if (websocket != null)
            {
                websocket.Close();
                websocket = null;
            }

            // The session id bytes are Base64 encoded, then URL escaped like the nickname, so both
            // can sit in the query string.
            var sessionId = Convert.ToBase64String(CryptoFacade._header.SId);
            var urlSessionId = WWW.EscapeURL(sessionId);
            var urlNickName = WWW.EscapeURL(Player_Info.instance.NicName);

            // When guild_no is nonzero, the query also carries the guild number as cindex and
            // ChattingManager's TimeStamp as lmsg.
            if (GuildManager.instance.MyGuildInfo.guild_no != 0)
            {
                var socketString = string.Format("{0}?uno={1}&sid={2}&uname={3}&cindex={4}&lmsg={5}", strWSAddress, Player_Info.instance.User_no, urlSessionId, urlNickName, GuildManager.instance.MyGuildInfo.guild_no, ChattingManager.instance.TimeStamp);
                websocket = new WebSocket(new Uri(new Uri(strWSAddress), socketString));
            }
            else
            {
                var socketString = string.Format("{0}?uno={1}&sid={2}&uname={3}", strWSAddress, Player_Info.instance.User_no, urlSessionId, urlNickName);
                websocket = new WebSocket(new Uri(new Uri(strWSAddress), socketString));
            }
        }
        catch (Exception e)
        {
            // An exception while building leaves websocket null, so the coroutine ends at the null
            // check below.
            Debug.Log(e.ToString());
        }

        // A second backoff: one random 1 to 3 second interval per consecutive socket attempt, up
        // to five.
        wschat_retry_cnt = Math.Min(max_retry_cnt, wschat_retry_cnt + 1);
        for (int _iter_cnt = 0; _iter_cnt < wschat_retry_cnt; _iter_cnt++)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.0f, 3.0f));
        }
        
        if(websocket == null)
            yield break;
        
        // Handlers are attached before Open so that no event from the new socket is missed.
        websocket.OnOpen += OnOpen;
        websocket.OnMessage += OnMessage;
        websocket.OnError += OnError;
        websocket.OnClosed += OnDisconnected;
        websocket.OnErrorDesc += OnErrorDesc;

        websocket.Open();
        // Waits frame by frame until OnOpen sets connected; if an error or close arrives instead,
        // this coroutine is replaced by a fresh one.
        while (!connected)
        {
            yield return new WaitForEndOfFrame();
        }

        while (session == null)
        {
            yield return new WaitForEndOfFrame();
        }

		beginTime = Time.realtimeSinceStartup;
        // Sending Data
        while (true)
        {
			// Uses the real-time clock, so pings keep going even when timeScale is zero.
			while(Time.realtimeSinceStartup - beginTime < extendTime)
			{
				yield return new WaitForEndOfFrame();
			}
			// The keep-alive is an empty-text Ping, serialized with LitJson and sent through the
			// static Send.
			var inputMessage = new ChattingManager.input_msg { text = string.Empty, type = "Ping"};

			var sendMessage = JsonMapper.ToJson(inputMessage);
			Send(sendMessage);

			beginTime = Time.realtimeSinceStartup;
        }
    }

    void OnDestroy()
    {
        // Closes the socket when the object is destroyed.
        if (websocket != null)
        {
            websocket.Close();
            websocket = null;
        }
    }

    public static void ReadyToDestroy()
    {
        if (instance != null)
        {
			if (instance.websocket != null)
			{
				Debug.Log("[CHAT] ReadyToDestroy CloseAsync");
        		instance.websocket.Close();
				instance.websocket = null;
			}

            instance.listeners.Clear();
            // Clearing instance lets a later Awake become the new singleton.
            instance.gameObject.SetActive(false);
            Destroy(instance.gameObject);
            instance = null;
            Debug.Log("[CHAT] ReadyToDestroy instance = null");
        }
    }

    public static void Send(string message)
    {
        if (instance == null)
        {
            Debug.LogError("[CHAT] NO CONNECTION INSTANCE");
            return;
        }
        instance.websocket.Send(message);
    }

    // ----------------------------------------------------------------
    // websocket events

    void OnOpen(WebSocket webSocket)
    {
        Debug.Log("[CHAT] OnOpen");
        connected = true;
        address_retry_cnt = 0;
        wschat_retry_cnt = 0;
    }

    void OnMessage(WebSocket webSocket, string message)
    {
        // Listeners are called in the order they were added; null entries are skipped.
        foreach (IListener listener in listeners)
        {
            if (listener != null)
                listener.OnMessage(message);
        }
    }

    void OnError(WebSocket webSocket, Exception ex)
    {
        Debug.Log("[CHAT] OnError");
        // Stopping every coroutine ends the current connect loop and ping cycle before a fresh
        // connect starts. The retry counters carry the growing delay into the new attempt.
        this.StopAllCoroutines();
        this.StartCoroutine(Coroutine_Connect());
    }

    void OnErrorDesc(WebSocket webSocket, string desc)
    {
        Debug.Log(string.Format("[CHAT] OnErrorDesc {0} ", desc));
    }

    void OnDisconnected(WebSocket webSocket, UInt16 code, string message)
    {
        Debug.Log("[CHAT] OnDisconnected");
        // Clearing connected makes the new connect coroutine wait for a fresh OnOpen.
        connected = false;
        this.StopAllCoroutines();
        this.StartCoroutine(Coroutine_Connect());
    }
}
