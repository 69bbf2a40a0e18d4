/*
 * Plays the guild tower clear screen. Start hides every element and runs one coroutine in order:
 * it fades in the background and gray overlay, plays the success music, stamps the clear sprite in
 * from triple scale with an effect, and replays the title's position tween. It then fades in the
 * result panel and then the buttons panel, and shows the new-record panel if IsNewRecord is set by
 * then. The result properties write straight to their labels, and PlayTime is shown as localized
 * minutes and seconds. The exit button runs the optional callback and then hides the panel through
 * PanelRoot.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelGuildTowerClearPanel", Anchor.Center)]
public class UIPanel_Level_GuildTowerClear : MonoBehaviour {

	public delegate	void	on_Callback	();
	/// <summary>
	/// Optional exit callback, run by OnClick_Button_Exit before the panel is hidden.
	/// </summary>
	public on_Callback _onExitcallBack;

	public UISprite graySprite;
	public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelClearSprite;
	public UIPanel Panel_Buttons;
	public UIPanel Panel_result;
	public UILabel label_honorPt_Value;
	public UILabel label_AddGuildPt_Value;
	public UILabel label_AddGuildContribution_Value;
	public UILabel label_PlayTime_Value;
	public UILabel label_TotalGuildPt_Value;
	public GameObject Title;
	public GameObject FxPrefab;	

	public PlaySoundOneShot spriteMoveSound;
	public PlaySoundOneShot scaleSound;


	int honorPt;
	public int HonorPt
	{
		get
		{
			return honorPt;
		}

		set
		{
			honorPt = value;
			label_honorPt_Value.text = honorPt.ToString();
		}
	}

	string totalGuildPt = string.Empty;
	public string TotalGuildPt
	{
		get
		{
			return totalGuildPt;
		}

		set
		{
			totalGuildPt = value;
			label_TotalGuildPt_Value.text = totalGuildPt;
		}
	}

	int playTime;
	public int PlayTime
	{
		get
		{
			return playTime;
		}
		set
		{
			playTime = value;
			label_PlayTime_Value.text = playTimeToString(playTime);
		}
	}

	int addGuildPt;
	public int AddGuildPt
	{
		get
		{
			return addGuildPt;
		}

		set
		{
			addGuildPt = value;
			label_AddGuildPt_Value.text = addGuildPt.ToString();
		}
	}

	int addGuildContribution;
	public int AddGuildContribution
	{
		get
		{
			return addGuildContribution;
		}
		
		set
		{
			addGuildContribution = value;
			label_AddGuildContribution_Value.text = addGuildContribution.ToString();
		}
	}

	/// <summary>
	/// Formats the playTime field, which the PlayTime setter assigns just before calling this.
	/// Under a minute it shows only seconds; otherwise it shows minutes, a space, then seconds,
	/// each followed by its localized unit.
	/// </summary>
	string playTimeToString(int i_playTime)
	{
		string	strTime	=	"";

		// Float division and modulo, then truncation: 125 gives 125/60f = 2.08, so 2, and 125 %
		// 60f = 5, so the result is 2 minutes 5 seconds.
		int iMinute = (int)(playTime / 60f);
		int iSecond = (int)(playTime % 60f);
		
		
		if ( 0 == iMinute )
		{
			strTime =	iSecond.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		else
		{
			strTime =	iMinute.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute")+
						" " + iSecond.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		return strTime;
	}
	

	
	/// <summary>
	/// Read only once, at the very end of the coroutine, so it must be set before the buttons panel
	/// finishes fading in.
	/// </summary>
	bool isNewRecord = false;
	public bool IsNewRecord
	{	
		get { return isNewRecord;	} 
		set { isNewRecord = value;	}
	}
	public GameObject panelnewRecord;
	
	bool	m_isDone	=	false;
	public bool isDone
	{
		get	{	return m_isDone;	}
	}

	void Awake()
	{
		PanelRoot.Register(this);
	}


	void Start() 
	{
		m_isDone	=	false;

		StartCoroutine( Coroutine_LevelWaveClear() );
	}

	IEnumerator Coroutine_LevelWaveClear()
	{
		
		// The title is put back at local y 80 each time the sequence starts.
		Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 80f, Title.transform.localPosition.z);

		Panel_Buttons.gameObject.SetActive(false);
		Panel_Buttons.alpha = 0f;
		Panel_result.gameObject.SetActive(false);
		Panel_result.alpha = 0f;
		graySprite.alpha = 0f;
		backgroundSprite.alpha = 0f;
         backgroundSprite_L.alpha = 0f;
         backgroundSprite_R.alpha = 0f;
		levelClearSprite.alpha = 0f;

		yield return new WaitForSeconds(0.5f);

		spriteMoveSound.Play();

		foreach ( float factor in FixedLoops.SinFactor(0.2f) )
		{
			// The gray overlay only reaches 0.3 alpha, while the backgrounds reach full opacity.
			graySprite.alpha = factor * 0.3f;
			backgroundSprite.alpha = factor;
               backgroundSprite_L.alpha = factor;
               backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate();
		}
		AudioManager.instance.Play(0,"BGM_MissionSuccess",false);
		yield return new WaitForSeconds(0.5f);

		scaleSound.Play();

		levelClearSprite.alpha = 1f;
		Vector3 vLevelScale = levelClearSprite.transform.localScale;
		// The sprite appears at three times its size and is tweened back to its original scale
		// over 0.3 seconds with an exponential ease-out.
		levelClearSprite.transform.localScale = vLevelScale * 3f;

		// The effect is parented to Title, so it moves with the title when the position tween
		// plays.
		GameObject fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = Title.transform;

		iTween.ScaleTo( levelClearSprite.gameObject, iTween.Hash(	"scale", vLevelScale,
																    "time", 0.3f,
																	"easetype", iTween.EaseType.easeOutExpo));

		yield return new WaitForSeconds(0.5f);

		// Reset then Play(true) replays the title tween forward from its start.
		Title.GetComponent<TweenPosition>().Reset();
		Title.GetComponent<TweenPosition>().Play(true);
		
		yield return new WaitForSeconds(0.6f);

		// Both panels were deactivated at the start, so each is reactivated here, at alpha 0,
		// before its fade-in.
		Panel_result.gameObject.SetActive(true);
		foreach ( float factor in FixedLoops.SinFactor(0.3f) )
		{
			Panel_result.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		
		Panel_Buttons.gameObject.SetActive(true);
		foreach ( float factor in FixedLoops.SinFactor(0.3f) )
		{
			Panel_Buttons.alpha = factor;
			yield return new WaitForFixedUpdate();
		}


		if ( isNewRecord )
		{
			panelnewRecord.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}
	}

	/// <summary>
	/// The callback runs before PanelRoot.Hide.
	/// </summary>
	void OnClick_Button_Exit()
	{
		if ( null != _onExitcallBack )
			_onExitcallBack();
		PanelRoot.Hide(this);
	}


}
