/*
 * Arena win result window: it pops in, counts the win total up with a sound on each step, then
 * counts down to an automatic close. The exit button skips the remaining waits and closes two
 * seconds after counting ends. Whichever path hides the object first sets isDone, and OnDisable
 * stops the other coroutine.
 */
using UnityEngine;
using System.Collections;

public class UIWindow_ArenaWinResult : UIWindow_LevelResult
{
	public int winCount
	{
		get;
		private set;
	}

	public int prizeGold
	{
		get;
		private set;
	}

	public UIButton	exitButton;
	public UILabel messageLabel;

	public UILabel winCountLabel;
	
	public UINoticeText prizeGoldNoticeText;
	public PlaySoundOneShot goldSound;

	bool m_isDoneTakeSequence;
	bool m_isSkipSequence;

	public float waitTime = 10.0f;
	/// <summary>
	/// Only checked against zero. Its value is not used as the wait time; the count waits a fixed
	/// 0.5 s per step, and a skip sets it to 0 to remove the wait.
	/// </summary>
	float m_fPrizeGoldDelay = 0.5f;

	void OnDisable()
	{
		// Hiding the window ends any running coroutines, so the countdown and the skip path cannot
		// both finish.
		StopAllCoroutines();
	}

	void Start()
	{
		isDone = false;
		StartCoroutine(Coroutine_Result());
	}
	
	IEnumerator Coroutine_Result()
	{
		messageLabel.gameObject.SetActive(false);

		winCount		= 0;
		prizeGold		= 0;
		
		winCountLabel.text		= winCount.ToString();
		prizeGoldNoticeText.text= prizeGold.ToString();

		gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Scales from half size to full size over 0.2 s before the one-second pause.
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.2f);

		yield return new WaitForSeconds(1);

		if(StartLevel_Info.arenaMode == true)
		{
			// Counts from 0 to arenaWinCount + 1. For example, arenaWinCount 2 shows 1, 2, 3 with
			// three sounds, about 1.5 s apart in total unless skipped.
			while(winCount != StartLevel_Info.arenaWinCount+1)
			{
				winCount 		+=1;
				prizeGold		= prizeGold;
				
				winCountLabel.text		= winCount.ToString();
				prizeGoldNoticeText.text= prizeGold.ToString();
				goldSound.Play();

				if(m_fPrizeGoldDelay != 0.0f)
				{
					yield return new WaitForSeconds(0.5f);
				}

			}	
		}
		else if(StartLevel_Info.monsterArenaMode == true)
		{
			winCount 		+=1;
			prizeGold		= prizeGold;
			
			winCountLabel.text		= winCount.ToString();
			prizeGoldNoticeText.text= prizeGold.ToString();
			goldSound.Play();
			
			if(m_fPrizeGoldDelay != 0.0f)
			{
				yield return new WaitForSeconds(0.5f);
			}
		}
		else if(StartLevel_Info.arenaNetMode == true)
		{
			winCount		+= 1;
			prizeGold		= prizeGold;

			winCountLabel.text		= winCount.ToString();
			prizeGoldNoticeText.text= prizeGold.ToString();
			goldSound.Play();

			if(m_fPrizeGoldDelay != 0.0f)
			{
				yield return new WaitForSeconds(0.5f);
			}
		}

		// Lets a pending Coroutine_SkipExit start its two-second close.
		m_isDoneTakeSequence	= true;
		StartCoroutine(Coroutine_WaitExit());
	}
	
	IEnumerator Coroutine_WaitExit()
	{
		exitButton.gameObject.SetActive(true);
		messageLabel.gameObject.SetActive(true);
		messageLabel.text = string.Format(
			LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex),
			(int)waitTime);

		yield return new WaitForEndOfFrame();

		// With waitTime 10 the label shows 10, 9, … 1, one second apart, and then the window
		// closes.
		for(float fExitTime=waitTime; fExitTime>0; fExitTime-=1.0f)
		{
			messageLabel.text = string.Format(
				LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex),
				(int)fExitTime);
			yield return new WaitForSeconds(1);
		}
		isDone = true;
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Setting the delay to 0 makes any counting still running finish one step per frame. The
	/// window then waits for the sequence to end, and closes after two more seconds.
	/// </summary>
	IEnumerator Coroutine_SkipExit()
	{
		m_isSkipSequence		= true;
		m_fPrizeGoldDelay		= 0f;

		while(!m_isDoneTakeSequence)
		{
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(2.0f);

		isDone = true;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Only the first click starts the skip; later clicks do nothing.
	/// </summary>
	void OnClick_Button_Exit()
	{
		if(!m_isSkipSequence)
		{
			StartCoroutine(Coroutine_SkipExit());
		}
	}
}
