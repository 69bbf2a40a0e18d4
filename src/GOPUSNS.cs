/*
 * Bridges share requests from game code to the Android plugin and routes each result back. Each
 * Send or Invite method stores its callback in one instance slot and then forwards its arguments
 * to the matching TALNORELMethods wrapper. When the reply arrives, _SetShareResult hands the raw
 * result string to whichever callback was stored last. The component lives on a scene object found
 * by name and is kept across scene loads. Once Instance has bound the first copy, any later copy
 * destroys its own GameObject.
 */
using System;

using UnityEngine;
using SimpleJSON;

public class GOPUSNS : MonoBehaviour
{
    private static GOPUSNS _instance;
    protected static bool _instanceConstructed = false;

    private static TORVITRO.ShareRet _shareRet;

    /// <summary>
    /// One slot is shared by every share call. A new request replaces the previous callback even if
    /// that request's result has not arrived yet. The slot is never cleared, so later results reach
    /// the same callback.
    /// </summary>
    private Action<string> _onShare;

    /// <summary>
    /// Returns null until a GameObject named "GOPUSNS" exists. Construct runs while the flag is
    /// still false, so the found copy is not destroyed by its own check; the flag is set only after
    /// that. The flag is never reset, so after OnDestroy clears _instance this returns null without
    /// searching again.
    /// </summary>
    public static GOPUSNS Instance {
        get {
            if (_instanceConstructed == false) {
                GameObject talnorelSNSGO = GameObject.Find("GOPUSNS");
                if (talnorelSNSGO != null) {
                    DontDestroyOnLoad(talnorelSNSGO);
                    _instance = talnorelSNSGO.GetComponent<GOPUSNS>();
                    _instance.Construct();
                    _instanceConstructed = true;
                }
            }
            return _instance;
        }
    }

    protected void Awake() {
        this.useGUILayout = false;
        // Does nothing until Instance has bound a copy. After that, a newly loaded duplicate
        // removes its whole GameObject here.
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

    protected void OnDestroy() {
        // is this the instance in memory?
        if (_instance == this) {
            _instance = null;
        }
    }

    public void Initialize() {
    }

    public void SendGame(Action<string> handler, string title = "title", string desc = "description", string tag = "mediaTagUnset")
    {
        // A null handler is only logged. It is still stored and the request still goes out, so the
        // later result is logged by _SetShareResult instead of delivered.
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELSendGame(title, desc, tag);
    }

    public void SendToFriend(Action<string> handler, string title, string desc, string tag, string imgUrl, string data, string appID, string targetID) 
    {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELSendToFriend(title, desc, tag, imgUrl, data, appID, targetID);
    }

    public void SendLink(Action<string> handler, string mediaTagName = "mediaTagUnset", string url = "http://www.publisher.example", string title = "title", string caption = "caption", string desc = "description", string mediaUrl = "mediaUrl") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELSendLink(mediaTagName, url, title, caption, desc, mediaUrl);
    }

    public void SendMedia(Action<string> handler, int scene, string mediaTagName = "mediaTagUnset") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELSendMedia(scene, mediaTagName);
    }

    public void SendLinkFB(Action<string> handler, string title = "title", string caption = "caption", string desc = "description", string url = "http://www.publisher.example", string mediaUrl = "http://goo.gl/yb3sc8") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELSendLinkFB(title, caption, desc, url, mediaUrl);
    }


    public void SendMediaFB(Action<string> handler, string mediaTagName = "mediaTagUnset") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELSendMediaFB(mediaTagName);
    }

    public void SendMediaFB(Action<string> handler, byte[] image, string mediaTagName = "mediaTagUnset") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        // image must be non-null. Reading Length throws before the plugin is called, leaving the
        // new handler already stored.
        int length = image.Length;
        TALNORELMethods.TALNORELSendMediaFBWithLength(mediaTagName, image, length);
    }



    public void InviteFBFriend(Action<string> handler, string msg = "message unset", string title = "title unset") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        TALNORELMethods.TALNORELInviteFBFriend(msg, title);
    }

    public void SendMediaToSession(Action<string> handler, int scene, byte[] image, string mediaTagName = "mediaTagUnset") {
        if (handler == null)
        {
            Debug.Log("!!!!!!!!!!!!handler == null");
        }
        _onShare = handler;
        // As in SendMediaFB with an image, a null image throws here after _onShare has already
        // been replaced.
        TALNORELMethods.TALNORELSendMediaToSession(scene, mediaTagName, image, image.Length);
    }

    #region for JNI
    public void _SetShareResult(string result) {
        try
        {
            // Handler exceptions are caught and logged, so they do not propagate out of this
            // method.
            if (_onShare != null)
                _onShare(result);
            else
                Debug.Log("!!!!!!!!!!!handler == null");
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }
    #endregion

}
