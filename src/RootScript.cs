/*
 * Runs a per-scene root object that drives startup hooks and hosts coroutines for static callers.
 * The first root's Awake scans a fixed list of types for AppInitializer, SceneInitializer and
 * SceneLateStarter attributes and builds priority-sorted lists. It then runs the application
 * initializers once per run and hands the current scene's initializers to a hidden SceneInitHelper
 * object; late starters run on the root's first FixedUpdate or Update. Roots are looked up by the
 * loaded scene name, and most static calls create one on demand. It also keeps a registry of
 * objects by type and drives web-service waiting, error and retry popups through a
 * WebServiceHelper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoroutineExention;

public class RootScript : MonoBehaviour
{
	public interface IAppInitializer
	{
		void InitializeApplication();
	}
	
	public interface ISceneInitializer
	{
		void InitializeScene();
	}
	
	public interface ISceneLateStarter
	{
		void LateStartScene();
	}
	
	/// <summary>
	/// Orders by Priority ascending, so Sort runs lower values first: priorities 10, -5 and 0 run
	/// as -5, 0, 10. The two token classes below compare the same way; List.Sort is not stable, so
	/// equal priorities have no fixed order.
	/// </summary>
	private class AppInitToken : System.IComparable<AppInitToken>
	{
		public readonly int Priority;
		public readonly IAppInitializer Initializer;
		
		public AppInitToken(int priority, IAppInitializer initializer)
		{
			Priority = priority;
			Initializer = initializer;
		}
		
		public int CompareTo(AppInitToken token)
		{
			return this.Priority.CompareTo(token.Priority);
		}
	}
	
	private class SceneInitToken : System.IComparable<SceneInitToken>
	{
		public readonly int Priority;
		public readonly ISceneInitializer Initializer;

		public SceneInitToken(int priority, ISceneInitializer initializer)
		{
			Priority = priority;
			Initializer = initializer;
		}
		
		public int CompareTo(SceneInitToken token)
		{
			return this.Priority.CompareTo(token.Priority);
		}
	}
	
	private class SceneLateStarterToken : System.IComparable<SceneLateStarterToken>
	{
		public readonly int Priority;
		public readonly ISceneLateStarter LateStarter;
		
		public SceneLateStarterToken(int priority, ISceneLateStarter lateStarter)
		{
			Priority = priority;
			LateStarter = lateStarter;
		}
		
		public int CompareTo(SceneLateStarterToken token)
		{
			return this.Priority.CompareTo(token.Priority);
		}
	}
	
	[SerializeField]
	private bool showDebugLog = false;
	
	/// <summary>
	/// One root per scene name; Awake overwrites the entry, and OnDestroy clears it only if it
	/// still points at the root being destroyed.
	/// </summary>
	private static Dictionary<string, RootScript> instances = new Dictionary<string, RootScript>();
	private string sceneName = string.Empty;
	private bool firstUpdate = true;
	
	/// <summary>
	/// Static, so scanning and application initialization happen once per run, not once per scene.
	/// </summary>
	private static bool scanningFinished = false;
	private static bool appInitialized = false;
	private static bool showLog = false;
	private static List<AppInitToken> appInitializers = new List<AppInitToken>();
	private static Dictionary<string, List<SceneInitToken>> sceneInitializers = new Dictionary<string, List<SceneInitToken>>();
	private static Dictionary<string, List<SceneLateStarterToken>> sceneLateStarters = new Dictionary<string, List<SceneLateStarterToken>>();

	/// <summary>
	/// Only adds the component; the new root's Awake registers itself under the current scene name,
	/// and later lookups into instances rely on that.
	/// </summary>
	static void tryCreateRoot()
    {
        if (instances.ContainsKey(Application.loadedLevelName))
        {
			return;
		}
		
		GameObject rootObject = new GameObject();
		rootObject.name = "RootScript";
		rootObject.AddComponent<RootScript>();
	}

	private class StaticItem
	{
		public readonly object Object;
		public readonly System.Type Type;
		
		public StaticItem(object item, System.Type type)
		{
			Object = item;
			Type = type;
		}
	}
	
	private static Dictionary<System.Type, StaticItem> staticItems = new Dictionary<System.Type, StaticItem>();
	
	/// <summary>
	/// Keyed by the type argument, not the item's runtime type: an item registered through
	/// Register&lt;IFoo&gt; is found only by Get&lt;IFoo&gt;. Registering the same type again
	/// replaces the earlier item.
	/// </summary>
	public static void Register<T>(T item) where T : class
	{
        tryCreateRoot();

		staticItems[typeof(T)] = new StaticItem(item, typeof(T));
	}
	
	public static T Get<T>() where T : class
	{
        tryCreateRoot();

        StaticItem item = null;
        if (staticItems.TryGetValue(typeof(T), out item) == false)
        {
			Debug.LogError(typeof(T) + " is not registered");
			return null;
		}
		else
        {
			var obj = item.Object;
			// The Equals(null) check also catches a Unity object that has been destroyed while a
			// reference to it is still held.
			if (obj == null || obj.Equals(null))
            {
				return null;
			}
			return obj as T;
		}
	}
	
	public static bool ContainsKey<T>() where T : class
    {
        // Returns false without creating a root when the current scene has none yet.
        if (instances.ContainsKey(Application.loadedLevelName) == false)
        {
            return false;
        }

        tryCreateRoot();

        StaticItem item = null;
		if (staticItems.TryGetValue(typeof(T), out item) == false)
		{
			return false;
		}
		else
        {
			var obj = item.Object;
			if (obj == null || obj.Equals(null))
            {
				return false;
			}
            return staticItems.ContainsKey(typeof(T));
		}
	}

    public static UnityEngine.Coroutine StartRootCoroutine(IEnumerator coroutine)
    {
        tryCreateRoot();
        
        // The coroutine runs on the current scene's root, so it ends when that root object is
        // destroyed.
        return instances[Application.loadedLevelName].StartCoroutine(coroutine);
    }
    
    /// <summary>
    /// Does nothing when the current scene has no root or no coroutine is given.
    /// </summary>
    public static void StopRootCoroutine(UnityEngine.Coroutine coroutine)
    {
        if (instances.ContainsKey(Application.loadedLevelName) == false || coroutine == null)
        {
            return;
        }
        
        instances[Application.loadedLevelName].StopCoroutine(coroutine);
    }
    
    public static Coroutine<T> StartWebServiceCall<T>(CryptoFacade.RequestContext<T> reqContext) where T : class, new()
    {
        tryCreateRoot();

        return instances[Application.loadedLevelName].StartCoroutine<T>(
                   coroutine_WebServiceCall<T>(reqContext)
               );
    }

    public static Coroutine<T> StartWebServiceCall<T,TService>(CryptoFacade.RequestContextService<T,TService> reqContext) where T : class, new() where TService : class, new()
    {
        tryCreateRoot();

        return instances[Application.loadedLevelName].StartCoroutine<T>(
            coroutine_WebServiceCall<T,TService>(reqContext)
        );
    }


    /// <summary>
    /// Waits for the first asynchronous request, with waiting and timeout popups. It then runs
    /// RetryLastRequest in a nested Coroutine&lt;T&gt; and yields that coroutine's Value as its
    /// final item.
    /// </summary>
    private static IEnumerator coroutine_WebServiceCall<T>(CryptoFacade.RequestContext<T> reqContext) where T : class, new() {

        yield return WaitWebService(reqContext.asyncResult);

        CoroutineExention.Coroutine<T> coroutineObject = new CoroutineExention.Coroutine<T>();
        coroutineObject.coroutine = StartRootCoroutine(
            coroutineObject.InternalRoutine(CryptoFacade.RetryLastRequest<T>(reqContext)));

        yield return coroutineObject.coroutine;

        yield return coroutineObject.Value;
    }

    /// <summary>
    /// Unlike the variant above, it does not wait on an async result first and goes straight to
    /// RetryLastRequestService.
    /// </summary>
    private static IEnumerator coroutine_WebServiceCall<T,TService>(CryptoFacade.RequestContextService<T,TService> reqContext) where T : class, new() where TService : class, new()
    {
        CoroutineExention.Coroutine<T> coroutineObject = new CoroutineExention.Coroutine<T>();
        coroutineObject.coroutine = StartRootCoroutine(
            coroutineObject.InternalRoutine(CryptoFacade.RetryLastRequestService<T, TService>(reqContext)));

        yield return coroutineObject.coroutine;

        yield return coroutineObject.Value;
    }

    private void createSceneInitializer()
	{
		List<SceneInitToken> tokens;
		if (sceneInitializers.TryGetValue(Application.loadedLevelName, out tokens) == false)
		{
			return;
		}
		
		// Sorted in place, so the stored list keeps its priority order for later loads of the same
		// scene name.
		tokens.Sort();
		
		var helperObject = new GameObject();
		// The helper object is hidden from the hierarchy and inspector; a scene with no tokens
		// gets no helper at all.
		helperObject.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
		var helper = helperObject.AddComponent<SceneInitHelper>();
		
		foreach (var token in tokens)
		{
			helper.initializers.Add(token.Initializer);
		}
	}
	
	void applicationInitialize()
	{
		if (appInitialized)
		{
			return;
		}
		appInitialized = true;
		
		Input.multiTouchEnabled = true;
		appInitializers.Sort();
		foreach (var appInitializer in appInitializers)
		{
			appInitializer.Initializer.InitializeApplication();
		}
	}
	
	void sceneLateStart()
	{
		List<SceneLateStarterToken> lateStarters;
		if (sceneLateStarters.TryGetValue(Application.loadedLevelName, out lateStarters) == false)
		{
			return;
		}
		
		lateStarters.Sort();
		
		foreach (var lateStarter in lateStarters)
        {
			lateStarter.LateStarter.LateStartScene();
		}
	}
	
	void scanInitializers()
	{
		if (scanningFinished)
        {
			return;
		}

		try
        {
			
			// Only these listed types are scanned; a type carrying one of the attributes but
			// missing from this list is never registered.
			System.Type[] initializerTypes = {
                typeof(GameOption),
                typeof(PlayerInfoInitializer),
                typeof(TableLoading),
                typeof(EventInitializer),
                typeof(TowerAppInitializer),
                typeof(HeroEventInitializer)
			};
			
			foreach (var type in initializerTypes)
			{
				// Each attribute kind creates its own instance through Activator, so the type
				// needs a public parameterless constructor, and a type marked for two kinds gets
				// two separate objects. Only the first attribute of each kind is used.
				var attributes = type.GetCustomAttributes(typeof(AppInitializer), false);
				if (attributes != null && attributes.Length > 0)
				{
					AppInitializer attribute = (AppInitializer)attributes[0];
					var initializer = System.Activator.CreateInstance(type) as IAppInitializer;
					if (initializer == null)
					{
						Debug.LogWarning("class " + type.ToString() + " is not RootScript.IAppInitializer. check parent of class declaration.");
					}
					else
					{
						appInitializers.Add(new AppInitToken(attribute.Priority, initializer));
					}
				}
				
				attributes = type.GetCustomAttributes(typeof(SceneInitializer), false);
				if (attributes != null && attributes.Length > 0)
				{
					SceneInitializer attribute = (SceneInitializer)attributes[0];
					List<SceneInitToken> tokens;
					// Scene lists are keyed by the attribute's SceneName and later matched against
					// Application.loadedLevelName.
					if (sceneInitializers.TryGetValue(attribute.SceneName, out tokens) == false)
					{
						tokens = new List<SceneInitToken>();
						sceneInitializers[attribute.SceneName] = tokens;
					}
					var initializer = System.Activator.CreateInstance(type) as ISceneInitializer;
					if (initializer == null)
					{
						Debug.LogWarning("class " + type.ToString() + " is not RootScript.ISceneInitializer. check parent of class declaration.");
					}
					else
					{
						tokens.Add(new SceneInitToken(attribute.Priority, initializer));
					}
				}
				
				attributes = type.GetCustomAttributes(typeof(SceneLateStarter), false);
				if (attributes != null && attributes.Length > 0)
				{
					SceneLateStarter attribute = (SceneLateStarter)attributes[0];
					List<SceneLateStarterToken> tokens;
					if (sceneLateStarters.TryGetValue(attribute.SceneName, out tokens) == false)
					{
						tokens = new List<SceneLateStarterToken>();
						sceneLateStarters[attribute.SceneName] = tokens;
					}
					var initializer = System.Activator.CreateInstance(type) as ISceneLateStarter;
					if (initializer == null)
					{
						Debug.LogWarning("class " + type.ToString() + " is not RootScript.ISceneLateStarter. check parent of class declaration.");
					}
					else
					{
						tokens.Add(new SceneLateStarterToken(attribute.Priority, initializer));
					}
				}
			}

			
		} catch (System.Exception except){
			// An exception stops the scan at the failing type. Tokens added before it stay, and
			// the flag below is still set, so the scan is not retried.
			Debug.LogError("Scan Error : " + except.ToString());
		}
		scanningFinished = true;
	}

	void Awake()
	{
		// A later root for the same scene name replaces the earlier one here.
		instances[Application.loadedLevelName] = this;
		sceneName = Application.loadedLevelName;

        // Order matters: scanning fills the static lists that applicationInitialize and
        // createSceneInitializer read.
        scanInitializers();
		applicationInitialize();
		createSceneInitializer();

        // showLog is copied from showDebugLog only in Update, so this message appears only if an
        // earlier root's Update already turned logging on.
        showDebugLogString("Awake RootScript " + Application.loadedLevelName);
	}

	private static void showDebugLogString(string text)
	{
        if (showLog == false)
        {
            return;
        }
        Debug.Log(text);
	}

	void OnDestroy()
	{
		if (instances.ContainsKey(sceneName) == false)
        {
			return;
		}
        // A newer root may hold this scene name's entry; removing it here would drop that root.
        if (instances[sceneName] != this)
        {
            return;
        }
		
		instances.Remove(sceneName);

        showDebugLogString("RootScript destroyed " + sceneName + " at scene " + Application.loadedLevelName);
	}

	void Start()
	{

	}
	
	/// <summary>
	/// Whichever of FixedUpdate and Update runs first on this root runs the late starters.
	/// firstUpdate is per instance, so each root runs them once.
	/// </summary>
	void FixedUpdate()
	{
		if (firstUpdate == false)
        {
			return;
		}
		
		firstUpdate = false;
        sceneLateStart();
	}
	
	void Update()
	{
        // Copied every frame, so the static flag follows whichever root updated last.
        showLog = showDebugLog;

		if (firstUpdate == false)
        {
			return;
		}
		
		firstUpdate = false;
        sceneLateStart();
	}

    static WebServiceHelper helperWebService = null;

    static public void RegisterWebServiceHelper(WebServiceHelper helper)
    {
        helperWebService = helper;
    }

    static public UnityEngine.Coroutine WaitWebService(System.IAsyncResult async)
    {
        return StartRootCoroutine(coroutine_WaitWebService(async));
    }
    static public UnityEngine.Coroutine HandleLogicErrorWebService<TOutput>(TOutput output) where TOutput : class, new()
    {
        return StartRootCoroutine(coroutine_HandleLogicErrorWebService<TOutput>(output));
    }

    static public UnityEngine.Coroutine HandleRequestFailedWebService(int Code)
    {
        return StartRootCoroutine(coroutine_RetryWaiting(Code));
    }

    // Longest wait for one encrypted call; RetryLastRequestService waits up to 60% of it.
    public const float MAX_WEB_WAIT_SECONDS = 30f;

    /// <summary>
    /// A transport failure: with no answer from the server it is a request failure (-999999),
    /// with an answer a response failure (-999998), the codes the helper's popups know.
    /// </summary>
    static public UnityEngine.Coroutine HandleWebError(WebResponseErrorEventArgs error)
    {
        Debug.LogWarning(string.Format("web error {0} {1}", error.Status, error.StatusCode));
        return HandleRequestFailedWebService(error.StatusCode == 0 ? -999999 : -999998);
    }

    /// <summary>
    /// Any other failure (timeout, a reply that does not decrypt or parse) is a response failure.
    /// </summary>
    static public UnityEngine.Coroutine HandleUnknownError(System.Exception error)
    {
        Debug.LogWarning("web call failed: " + error.Message);
        return HandleRequestFailedWebService(-999998);
    }
    
    static private IEnumerator coroutine_HandleLogicErrorWebService<TOutput>(TOutput output) where TOutput : class, new()
    {
        // Without a registered helper, a DefaultWebServiceHelper is installed and kept for every
        // later call.
        if (helperWebService == null) {
            Debug.LogError("no web service helper");
            helperWebService = new DefaultWebServiceHelper();
        }
        helperWebService.ClearPopup();
        // Shows the logic-error popup for this output and keeps the coroutine alive until the
        // popup is closed.
        helperWebService.HandleLogicError<TOutput>(output);

        while (helperWebService.IsWaitingPopup()) {
            yield return new UnityEngine.WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Waits in stages measured from one start time. With DelayWaiting 1, DelayTimeout 10 and
    /// DelayRetry 5: a request done within 1 s shows no popup; otherwise the waiting popup shows,
    /// and if the request is still not done at 10 s, the timeout popup shows. If the user closes it
    /// at 12 s, the next deadline is 12 + 5 = 17 s. A second timeout ends the wait at checkCount 2
    /// whether or not the request finished.
    /// </summary>
    static private IEnumerator coroutine_WaitWebService(System.IAsyncResult async)
    {
        // A request that finished during the call needs no waiting and no popup.
        if (async.CompletedSynchronously) {
            yield break;
        }
        
        if (helperWebService == null) {
            Debug.LogError("no web service helper");
            helperWebService = new DefaultWebServiceHelper();
        }


        float beginTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - beginTime < helperWebService.DelayWaiting) {
            if (async.IsCompleted) {
                yield break;
            }
            yield return new UnityEngine.WaitForEndOfFrame();
        }

        helperWebService.ShowWaiting();

        int checkCount = 0;
        float delayNow = helperWebService.DelayTimeout;
        while (true) {
            while (Time.realtimeSinceStartup - beginTime < delayNow) {
                if (async.IsCompleted) {
                    helperWebService.ClearPopup();
                    yield break;
                }
                yield return new UnityEngine.WaitForEndOfFrame();
            }

            checkCount += 1;
            helperWebService.ShowTimeout();

            while (helperWebService.IsWaitingPopup()) {
                yield return new UnityEngine.WaitForEndOfFrame();
            }

            if (checkCount >= 2 || async.IsCompleted) {
                helperWebService.ClearPopup();
                Debug.LogWarning(string.Format("[CryptoFacade] on WaitMore.. checkCount {0}", checkCount));
                yield break;
            }

            // Later deadlines count from when the popup was closed, not from the previous
            // deadline.
            delayNow = Time.realtimeSinceStartup - beginTime + helperWebService.DelayRetry;
        }
    }
    
    static private IEnumerator coroutine_RetryWaiting(int code)
    {
        if (helperWebService == null) {
            Debug.LogError("no web service helper");
            helperWebService = new DefaultWebServiceHelper();
        }

        // Blocks until the failure popup is closed, then holds for DelayRetry seconds before
        // clearing, so a caller yielding on this coroutine resumes only after both.
        helperWebService.ShowRequestFailed(code);

        while (helperWebService.IsWaitingPopup()) {
            yield return new UnityEngine.WaitForEndOfFrame();
        }

        float beginTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - beginTime < helperWebService.DelayRetry) {
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        
        helperWebService.ClearPopup();
    }
}
