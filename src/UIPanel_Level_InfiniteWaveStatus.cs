/*
 * Shows the stage-start and stage-clear banners in infinite-wave levels. Awake caches the labels'
 * tweens and their original durations and hides both labels. Coroutine_StartLevel plays the
 * countdown label's position tween, then its scale tween, holds, then reverses scale and position
 * at half duration and hides the label. Coroutine_CountdownClearLevel plays the clear label's
 * scale and alpha together, holds, fades the alpha back out and hides it. Both are public
 * IEnumerators for the caller to run as coroutines, and both return at once when the current level
 * is not a Level_InfiniteWave.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelInfiniteWaveStatus", Anchor.Center)]
public class UIPanel_Level_InfiniteWaveStatus : MonoBehaviour {

	public float	countdownPerStartLevel = 3f;
	public float	countdownPerClearLevel = 3f;

	public UILabel		countdownLabel;
	public UILabel		clearLabel;
	public UILabel		currentStageLabel;

	public GameObject	waveStageText;

	private	TweenScale	countdownLabelScale;
	private TweenPosition	countdownLabelPosition;
	/// <summary>
	/// Original durations are cached because the reverse phase halves them; each start run restores
	/// them first.
	/// </summary>
	private	float		scaleTweenDuration;
	private float		positionTweenDuration;

	private TweenScale	clearLabelScale;
	private TweenAlpha  clearLabelAlpha;


	void	Awake()
	{
		PanelRoot.Register(this);

		countdownLabelScale		= countdownLabel.GetComponent<TweenScale>();
		countdownLabelPosition	= countdownLabel.GetComponent<TweenPosition>();
		positionTweenDuration	= countdownLabelPosition.duration;
		scaleTweenDuration		= countdownLabelScale.duration;

		clearLabelScale			= clearLabel.GetComponent<TweenScale>();
		clearLabelAlpha			= clearLabel.GetComponent<TweenAlpha>();

		countdownLabel.enabled = false;
		clearLabel.enabled = false;
	}

	public	IEnumerator	Coroutine_StartLevel(int i_iStage)
	{
		Level_InfiniteWave level = Level.instance as Level_InfiniteWave;
		if ( null == level )
			yield break;

		waveStageText.SetActive(true);

		currentStageLabel.text = string.Format("STAGE {0}", i_iStage);

		countdownLabel.enabled = true;
		countdownLabel.text = string.Format("STAGE {0}", i_iStage);

		countdownLabelPosition.duration	= positionTweenDuration;
		countdownLabelScale.duration	= scaleTweenDuration;

		countdownLabelPosition.Reset();
		countdownLabelScale.Reset();

		countdownLabelPosition.Play(true);
		
		AudioManager.instance.PlayOneShot(2, "infinitewave_start", true);
		
		while ( true )
		{
			// Checks once a frame until the forward tween reaches factor 1.
			if ( 1 <= countdownLabelPosition.tweenFactor )
				break;

			yield return new WaitForEndOfFrame();
		}

		countdownLabelScale.Play(true);
		while ( true )
		{
			if ( 1 <= countdownLabelScale.tweenFactor )
				break;

			yield return new WaitForEndOfFrame();
		}

		float	accTime	=	0f;
		
		// Because the test is <=, the hold lasts until the first frame that pushes accTime past
		// the limit, slightly over 3 seconds by default.
		while ( accTime <= countdownPerStartLevel )
		{
			accTime	+=	Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}


		// The exit plays at double speed: a 0.4-second scale tween reverses in 0.2 seconds.
		countdownLabelScale.duration	= scaleTweenDuration / 2f;
		countdownLabelScale.Play(false);
		while ( true )
		{
			if ( 0 >= countdownLabelScale.tweenFactor )
				break;

			yield return new WaitForEndOfFrame();
		}

		countdownLabelPosition.duration	= positionTweenDuration / 2f;
		countdownLabelPosition.Play(false);
		while ( true )
		{
			if ( 0 >= countdownLabelPosition.tweenFactor )
				break;

			yield return new WaitForEndOfFrame();
		}

		countdownLabel.enabled = false;
	}

	public	IEnumerator	Coroutine_CountdownClearLevel()
	{
		Level_InfiniteWave level = Level.instance as Level_InfiniteWave;
		if ( null == level )
			yield break;

		clearLabel.enabled = true;

		clearLabelScale.Reset();
		clearLabelAlpha.Reset();

		clearLabelScale.Play(true);
		clearLabelAlpha.Play(true);

		while ( true )
		{
			if ( 1 <= clearLabelScale.tweenFactor )
				break;

			yield return new WaitForEndOfFrame();
		}

		
		
		AudioManager.instance.PlayOneShot(2, "infinitewave_clear", true);
		float	accTime	=	0f;
		while ( accTime <= countdownPerClearLevel )
		{
			accTime	+=	Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		// Only the alpha is reversed; the scale stays at its end value until Reset on the next
		// run.
		clearLabelAlpha.Play(false);
		while ( true )
		{
			if ( 0 >= clearLabelAlpha.tweenFactor )
				break;

			yield return new WaitForEndOfFrame();
		}

		clearLabel.enabled = false;
	}
}
