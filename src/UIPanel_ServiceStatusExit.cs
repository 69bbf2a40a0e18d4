/*
 * Queries the service status endpoint and acts on the returned code. Awake registers the panel,
 * binds the back action to quitting and hides both windows. Start pauses time when the Swift.Infra
 * manager has no Entity, and OnDestroy restores the saved scale under the same check. On a network
 * error the coroutine retries or quits; code "0" sets the web base URL and patch folder and hides
 * this panel, "1" shows the server message and quits on yes, and "2" opens the returned URL and
 * quits on yes.
 */
using UnityEngine;
using System.Collections;
using GameKernel;

using LitJson;

using InputKeys = UnityEngine.KeyCode;

[UIPanelPrefab("Prefabs/UI/Common/ServiceStatusExitPanel", "Anchor_Center")]
public class UIPanel_ServiceStatusExit : MonoBehaviour {

	public UIWindow_YesNo	exitWindow;

	public UIWindow_YesNo	retryWindow;
	
	private float m_fOldTimeScale;

	#region UNITY Callbacks
	void Awake()
	{
		PanelRoot.Register<UIPanel_ServiceStatusExit>(this);

		UndoRoot.StackCommand(this, ExitApp, true);

		exitWindow.gameObject.SetActive(false);
		retryWindow.gameObject.SetActive(false);

	}

	// Use this for initialization
	void Start () 
	{
		if( Swift.Infra.Manager.INSTANCE.Entity == null ) 
		{
			m_fOldTimeScale  = Time.timeScale;
			Time.timeScale = 0;
		}

	}
	void OnDestroy()
	{
		if( Swift.Infra.Manager.INSTANCE.Entity == null ) 
		{
			Time.timeScale = m_fOldTimeScale;
		}
	}


	void ExitApp()
	{
		LevelFacade.Quit();
	}

	#endregion
	public IEnumerator Coroutine_ServiceStatusExit_433()
	{

		WWW rpg_ServiceStatus = new WWW(Protocol_Calsaria_ServiceStatus.GetUrl());
		
		yield return rpg_ServiceStatus;
		
		while (!rpg_ServiceStatus.isDone)
		{
			yield return new WaitForEndOfFrame();
		}
		
		
		if (!string.IsNullOrEmpty(rpg_ServiceStatus.error))
		{
			rpg_ServiceStatus.Dispose();
			rpg_ServiceStatus = null;
			
			// The player's answer in the retry window decides between a fresh request and
			// quitting.
			yield return StartCoroutine(retryWindow.Show());
			if ( retryWindow.state == UIWindow_YesNo.eState.yes )
			{
                StopAllCoroutines();
                // Stops this component's coroutines, then starts the request again from the
                // beginning.
                StartCoroutine(Coroutine_ServiceStatusExit_433());
				yield break;
			}
			else
			{
				LevelFacade.Quit();
				yield break;
			}
		}
		
		
		Protocol_Calsaria_ServiceStatus rpgServiceStatus = JsonMapper.ToObject<Protocol_Calsaria_ServiceStatus>(rpg_ServiceStatus.text);
		// Any other code leaves the panel shown and takes no action.
		switch( rpgServiceStatus.Code )
		{
		case "0":   
            WebFacade.ServiceBaseUrl = rpgServiceStatus.Url;
            SystemValue.CDN_Pach_Folder = rpgServiceStatus.ext;
			PanelRoot.Hide<UIPanel_ServiceStatusExit>();
			break;
		case "1":
			exitWindow.messageLabel.text = rpgServiceStatus.Msg;
			yield return StartCoroutine(exitWindow.Show());
			if ( exitWindow.state == UIWindow_YesNo.eState.yes )
			{
				LevelFacade.Quit();
			}
			break;
		case "2":
			exitWindow.messageLabel.text = rpgServiceStatus.Msg;
			yield return StartCoroutine(exitWindow.Show());
			if ( exitWindow.state == UIWindow_YesNo.eState.yes )
			{
				Application.OpenURL(rpgServiceStatus.Url);
				LevelFacade.Quit();
			}
			break;
		}
	}
}
