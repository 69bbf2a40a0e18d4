using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lemon.Model.API;

/// <summary>
/// A persistent helper that runs a service-status check each time the application resumes from
/// pause. Create adds the object only when none with that name exists yet. On resume, any running
/// check is stopped and Coroutine_CheckServiceStatus starts over. That coroutine updates XignCode
/// through PlatformService, sends the resulting hash to the Auth service and shows a hack-exit
/// panel if the reply flags it. It then runs the service-status exit panel's coroutine, with
/// isDoing marking the check as in progress.
/// </summary>
internal class CheckServiceStatusObject : MonoBehaviour {

	public bool				isDoing				{ get; protected set; }

	public static void Create() {
		GameObject			obj		= GameObject.Find( "CheckServiceStatusObject" );
		if ( obj != null ) {
			return;
		}
		
		obj		= new GameObject( "CheckServiceStatusObject" );
		obj.AddComponent<CheckServiceStatusObject>();
	}

	void Start() {
		GameObject.DontDestroyOnLoad( this.gameObject );
	}

	void OnApplicationPause ( bool i_isPause ) {
		if ( i_isPause == true ) {
			return;
		}

		// The flag is cleared before the coroutines are stopped. Otherwise a check cut off mid-run
		// would leave isDoing true, and the new coroutine would exit at once.
		isDoing		= false;
		this.StopAllCoroutines();
		

		this.StartCoroutine( Coroutine_CheckServiceStatus() );
	}

	IEnumerator Coroutine_CheckServiceStatus() {
		if ( isDoing == true ) {
			yield break;
		}

		// A status-exit panel left open by an earlier check is hidden, and the code waits for the
		// end of the frame before a new one is shown.
		if ( PanelRoot.Contains<UIPanel_ServiceStatusExit>() == true ) {
			PanelRoot.Hide<UIPanel_ServiceStatusExit>();

			yield return new WaitForEndOfFrame();
		}

		isDoing		= true;
		
		yield return StartCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );
		
		yield return StartCoroutine( Coroutine_CheckXignCode() );

		UIPanel_ServiceStatusExit		panel		= PanelRoot.Show<UIPanel_ServiceStatusExit>();
		yield return StartCoroutine( panel.Coroutine_ServiceStatusExit_433() );

		isDoing		= false;
	}

	IEnumerator Coroutine_CheckXignCode() {
		// The hash is built from CryptoFacade's seed and sent along with the user number as an
		// encrypted call through the Begin/End raw service methods.
		string								hash				= PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );
		WebServiceFacade<Auth>				webFacade			= new WebServiceFacade<Auth>();
		webFacade.Service.EShdValue										= CryptoFacade._header;
		CryptoFacade.serviceMethod<o_ck_xc2, i_ck_xc>				method				= new CryptoFacade.serviceMethod<o_ck_xc2, i_ck_xc>(webFacade.Service.XcVal2);
		CryptoFacade.encryptServiceMethod							encryptMethod		= new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW);
		CryptoFacade.encryptServiceMethodEnd						encryptEndMethod	= new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);
		i_ck_xc									input				= new i_ck_xc();
		input.un												= Player_Info.instance.User_no;
		input.h													= hash;
		CoroutineExention.Coroutine<o_ck_xc2>							arEncrypt			= CryptoFacade.EncryptCallServiceEx<o_ck_xc2, i_ck_xc, Auth>(webFacade, method, encryptMethod, encryptEndMethod, input);
		yield return arEncrypt.coroutine;

		o_ck_xc2							output				= arEncrypt.Value;
		
		// A result of 1 shows the hack-exit panel and checks at the end of each frame until it
		// reports done; any other value finishes at once.
		if ( output.o_result == 1 ) {
			UIPanel_HackExit		panel		= PanelRoot.Show<UIPanel_HackExit>();
			while ( panel.isDone == false ) {
				yield return new WaitForEndOfFrame();
			}
		}
		
		
		yield break;
	}
}
