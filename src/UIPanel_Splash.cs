/*
 * Plays two splash screens one after the other by fading this panel's alpha, then loads the
 * "Patch" level. Escape quits the app at any moment, and the screen is kept awake for the whole
 * splash.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[RequireComponent(typeof(AudioSource))]
public class UIPanel_Splash : MonoBehaviour {

	public GameObject calsaria_Splash;
	public GameObject dormenia_Splash;
	public GameObject dormenia_Splash_Dot;

	void Awake()
	{
		// NeverSleep stops the device from dimming or locking while the splash runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start() {
		StartCoroutine( Coroutine_Start() );
	}

	IEnumerator Coroutine_Start() {
		// Each splash coroutine is awaited, so the second screen starts only after the first has
		// faded out.
		yield return StartCoroutine( Coroutine_Calsaria_Splash() );
		yield return StartCoroutine( Coroutine_dormenia_Splash() );

		LevelFacade.LoadLevel( "Patch" );
	}

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	IEnumerator Coroutine_Calsaria_Splash()
	{
		calsaria_Splash.SetActive(true);

		foreach (float factor in Loops.LinearFactor(1.0f, 1.0f)) {
			// Alpha follows the loop factor for the fade-in; the fade-out below uses 1 minus the
			// factor.
			this.gameObject.GetComponent<UIPanel>().alpha = 0.0f + factor;
		     yield return new WaitForEndOfFrame ();
		}

		yield return new WaitForSeconds( 1.0f );

		foreach (float factor in Loops.LinearFactor(1.0f, 1.0f)) {
			this.gameObject.GetComponent<UIPanel>().alpha = 1.0f - factor;
		     yield return new WaitForEndOfFrame ();
		}

		calsaria_Splash.SetActive(false);
	}

	IEnumerator Coroutine_dormenia_Splash()
	{
		dormenia_Splash.SetActive(true);

		foreach (float factor in Loops.LinearFactor(1.0f, 1.0f)) {
			this.gameObject.GetComponent<UIPanel>().alpha = 0.0f + factor;
		     yield return new WaitForEndOfFrame ();
		}

		yield return new WaitForSeconds( 0.5f );

		// The dot turns on three times, each state lasting 0.5 s, so the blink takes 2.5 s and
		// ends with the dot on.
		dormenia_Splash_Dot.SetActive(true);
		yield return new WaitForSeconds( 0.5f );
		dormenia_Splash_Dot.SetActive(false);
		yield return new WaitForSeconds( 0.5f );
		dormenia_Splash_Dot.SetActive(true);
		yield return new WaitForSeconds( 0.5f );
		dormenia_Splash_Dot.SetActive(false);
		yield return new WaitForSeconds( 0.5f );
		dormenia_Splash_Dot.SetActive(true);
		yield return new WaitForSeconds( 0.5f );


		foreach (float factor in Loops.LinearFactor(1.0f, 1.0f)) {
			this.gameObject.GetComponent<UIPanel>().alpha = 1.0f - factor;
		     yield return new WaitForEndOfFrame ();
		}

		// The screen size is stored just before the Patch level loads.
		GameKernel.Document.Set("screen_width", Screen.width);
		GameKernel.Document.Set("screen_height", Screen.height);
	}

}//end of class
