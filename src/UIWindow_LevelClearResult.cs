/*
 * Level clear result window: it counts collected gold up to the player's gold, then counts the max
 * combo and adds one bonus gold for every three combos. It writes the new total back to the
 * player's gold, then counts down to an automatic close. The exit button sets all delays to zero
 * so the counting finishes quickly, then closes two seconds after it ends.
 */
using UnityEngine;
using System.Collections;

public class UIWindow_LevelClearResult : UIWindow_LevelResult
{
	public int takeGold
	{
		get;
		private set;
	}

	public int takeSoulStone
	{
		get;
		private set;
	}

	public int maxComboCount
	{
		get;
		private set;
	}

	public int totalGold
	{
		get;
		private set;
	}

	public int totalSoulStone
	{
		get;
		private set;
	}


	public UIButton	exitButton;
	public UILabel messageLabel;

	public UILabel goldCountLabel;
	public UILabel soulStoneCountLabel;
	public UILabel maxComboCountLabel;
	
	public UINoticeText totalGoldNoticeText;
	public UINoticeText totalSoulStoneCountNoticeText;
	public PlaySoundOneShot goldSound;
	public PlaySoundOneShot beadSound;

	bool m_isDoneTakeSequence;
	bool m_isSkipSequence;

	public float waitTime = 10.0f;
	/// <summary>
	/// Per-step waits for the gold and combo counts and the pause between them; Coroutine_SkipExit
	/// sets all three to zero.
	/// </summary>
	float m_fTakeGoldDelay = 0.01f;
	float m_fMaxComboDelay = 0.06f;
	float m_fStepDelay = 0.5f;

	void OnDisable()
	{
		// Stops whichever of the countdown and the skip close is still running once the window
		// hides.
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

		takeGold		= 0;
		takeSoulStone	= 0;
		maxComboCount	= 0;

		totalGold		= 0;
		totalSoulStone	= 0;
		
		goldCountLabel.text		= takeGold.ToString();
		soulStoneCountLabel.text= takeSoulStone.ToString();
		maxComboCountLabel.text	= maxComboCount.ToString();

		totalSoulStoneCountNoticeText.text	= totalSoulStone.ToString();
		totalGoldNoticeText.text			= totalGold.ToString();

		gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.2f);

		yield return new WaitForSeconds(1);
						
		// Plays once at the start of the gold count, not on each step.
		goldSound.Play();

		// Each step waits at least one frame, so a large gold value takes a long time to count
		// unless the player skips.
		while(takeGold != AvatarManager.instance.avatarPlayer.formula.gold)
		{
			takeGold 		+=1;
			totalGold		+=1;
			
			goldCountLabel.text					= takeGold.ToString();
			totalGoldNoticeText.text			= totalGold.ToString();

			if(m_fTakeGoldDelay != 0.0f)
			{
				yield return new WaitForSeconds(m_fTakeGoldDelay);
			}
		}


		yield return new WaitForSeconds(m_fStepDelay);

		int iCount = 0;
		while(maxComboCount != AvatarManager.instance.avatarPlayer.formula.maxKillCount)
		{
			maxComboCount +=1;
			iCount++;
			maxComboCountLabel.text = maxComboCount.ToString();

			// Example: maxKillCount 7 adds bonus gold at combos 3 and 6, so 50 collected gold
			// becomes a total of 52.
			if(iCount >= 3)
			{
				iCount = 0;
				totalGold		+=1;
				totalGoldNoticeText.text			= totalGold.ToString();
				goldSound.Play();
			}

			if(m_fMaxComboDelay != 0.0f)
			{
				yield return new WaitForSeconds(m_fMaxComboDelay);
			}
		}

		// Gold is written back only after both counts finish; a window hidden earlier leaves the
		// player's gold unchanged.
		AvatarManager.instance.avatarPlayer.formula.gold = totalGold;

		m_isDoneTakeSequence	= true;
		StartCoroutine(Coroutine_WaitExit());
	}
	
	IEnumerator Coroutine_WaitExit()
	{
		messageLabel.gameObject.SetActive(true);
		messageLabel.text = string.Format(
			LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex),
			(int)waitTime);

		yield return new WaitForEndOfFrame();

		// With waitTime 10 this shows 10 down to 1, one second apart, then sets isDone and hides
		// the window.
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
	
	IEnumerator Coroutine_SkipExit()
	{
		m_isSkipSequence		= true;
		m_fTakeGoldDelay		= 0f;
		m_fMaxComboDelay		= 0f;
		m_fStepDelay			= 0f;

		// Waits frame by frame until Coroutine_Result sets m_isDoneTakeSequence, so the gold
		// write-back still happens before the close.
		while(!m_isDoneTakeSequence)
		{
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(2.0f);

		isDone = true;
		gameObject.SetActive(false);
	}

	void OnClick_Button_Exit()
	{
		if(!m_isSkipSequence)
		{
			StartCoroutine(Coroutine_SkipExit());
		}
	}
}
