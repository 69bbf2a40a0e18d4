using System;

using UnityEngine;
using SimpleJSON;

/// <summary>
/// Scene singleton for push registration, using the same lookup, keep-alive and duplicate-destroy
/// rules as TALNORELPayment.
/// </summary>
public class TALNORELPushNotify : MonoBehaviour
{
    private static TALNORELPushNotify _instance;
    protected static bool _instanceConstructed = false;

    private Action<string> _onShare;

    /// <summary>
    /// Returns null until a GameObject named "TALNORELPushNotify" exists in the scene.
    /// </summary>
    public static TALNORELPushNotify Instance {
        get {
            if (_instanceConstructed == false) {
                GameObject talnorelPushNotifyGO = GameObject.Find("TALNORELPushNotify");
                if (talnorelPushNotifyGO != null) {
                    DontDestroyOnLoad(talnorelPushNotifyGO);
                    _instance = talnorelPushNotifyGO.GetComponent<TALNORELPushNotify>();
                    _instance.Construct();
                    _instanceConstructed = true;
                }
            }
            return _instance;
        }
    }

    protected void Awake() {
        this.useGUILayout = false;
        this.Construct();
    }

    public void Construct() {
        if (_instanceConstructed) {
            // plugin is constructed and have one instance in memory
            // if this instance is not that instance, destroy itself
            if (_instance != this) {
                Destroy(this.gameObject);
            }
        } else {
            if (_instance == this) {
            }
        }
    }

    /// <summary>
    /// After this runs, _instanceConstructed stays true, so Instance does not bind again.
    /// </summary>
    protected void OnDestroy() {
        // is this the instance in memory?
        if (_instance == this) {
            _instance = null;
        }
    }

    public void Initialize() {
    }

    /// <summary>
    /// Forwards straight to the plugin; the result comes back through no callback in this class.
    /// </summary>
    public void RegisterPush(int environment, string pushKey) {
        TALNORELMethods.TALNORELRegisterPush(environment, pushKey);
    }
}
