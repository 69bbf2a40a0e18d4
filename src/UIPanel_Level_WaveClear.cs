/*
 * Shows the wave-clear result screen. Setting the HonorPt, RankPt, PlayTime and ClearStage
 * properties writes their labels at once. Start runs one coroutine that hides everything, fades in
 * the backgrounds, drops in the title with an effect, slides the title, then fades in results and
 * buttons. isDone stays false until OnClick_Button_Exit runs, not when the animation ends.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelWaveClearPanel", "Anchor_Center")]
public class UIPanel_Level_WaveClear : MonoBehaviour
{
	public UISprite graySprite;
	public UISprite backgroundSprite;
	public UISprite backgroundSprite_L;
	public UISprite backgroundSprite_R;
	public UISprite levelClearSprite;

	public UIPanel Panel_Buttons;
 	public UIPanel Panel_result;
	public UILabel label_honorPt_Value;
	public UILabel label_RankPt_Value;
	public UILabel label_PlayTime_Value;
	public UILabel label_ClearStage_Value;
	public GameObject	Title;
	public GameObject FxPrefab;

	public UIRewardCardItem_Result		RewardCard;

	public PlaySoundOneShot spriteMoveSound;
	public PlaySoundOneShot scaleSound;

	public GameObject		panelnewRecord;
	
	int	honorPt;
	public int HonorPt
	{
		get { return honorPt; }
		set
		{
			honorPt = value;
			label_honorPt_Value.text = honorPt.ToString();
		}
	}
	
	int	rankPt;
	public int RankPt
	{
		get { return rankPt; }
		set
		{
			rankPt = value;
			label_RankPt_Value.text = rankPt.ToString();
		}
	}
	
	int	playTime;
	public int PlayTime
	{
		get { return playTime; }
		set
		{
			playTime = value;
			label_PlayTime_Value.text = playTimeToString(playTime);
		}
	}
	int clearStage;
	public int ClearStage
	{
		get { return clearStage; }
		set{
			clearStage = value;
			label_ClearStage_Value.text = clearStage.ToString();
				}
	}

	/// <summary>
	/// Read only at the very end of the coroutine, so it must be set before the buttons finish
	/// fading in.
	/// </summary>
	bool isNewRecord = false;
	public bool IsNewRecord
	{
		get { return isNewRecord; }
		set
		{
			isNewRecord = value;
		}
	}

	/// <summary>
	/// For a play time of 125, this gives min 2 and sec 5, so the result is 2, the minute text, a
	/// space, 5 and the second text. For 45, min is 0, so only the seconds part is produced.
	/// </summary>
	private string playTimeToString(int i_playTime)
	{
		string results;
		int min = (int)(playTime / 60);
		int sec = (int)(playTime % 60);

		if ( min == 0 )  //only output second.
		{
			results = sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}else{
		results = min.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " +
					sec.ToString() + "" +LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		return results;
	}
	bool m_isDone;
	public bool isDone { get { return m_isDone; } }

	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_WaveClear>( this );
	}

	void Start()
	{
		m_isDone = false;
		StartCoroutine( Coroutine_LevelWaveClear() );
	}
	
	IEnumerator Coroutine_LevelWaveClear()
	{
		// Resets the title to y 80 each time, so the TweenPosition played later always starts from
		// the same place.
		Title.transform.localPosition = new Vector3( Title.transform.localPosition.x, 80f ,Title.transform.localPosition.z);
		
		Panel_Buttons.gameObject.SetActive( false );
		Panel_Buttons.alpha = 0.0f;
		
		Panel_result.gameObject.SetActive( false );
		Panel_result.alpha = 0.0f;

		graySprite.alpha = 0.0f;
		backgroundSprite.alpha = 0.0f;
		backgroundSprite_L.alpha = 0.0f;
		backgroundSprite_R.alpha = 0.0f;
		levelClearSprite.alpha = 0.0f;

		yield return new WaitForSeconds( 0.5f );

		spriteMoveSound.Play();
		// These fades advance once per fixed update, and the gray overlay stops at 0.3 of the
		// factor while the backgrounds reach full opacity.
		foreach( float factor in FixedLoops.SinFactor( 0.2f, 1f ) )
		{
			graySprite.alpha = factor * 0.3f;
			backgroundSprite.alpha = factor;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			
			yield return new WaitForFixedUpdate();
		}

		AudioManager.instance.Play( AudioChannel.BGM, "BGM_MissionSuccess", false );

		yield return new WaitForSeconds( 0.5f );

		scaleSound.Play();
		levelClearSprite.alpha = 1.0f;
		// The sprite's scale is saved, tripled, and then tweened back to the saved value over 0.3
		// seconds.
		Vector3 vLevelScale = levelClearSprite.transform.localScale;
		levelClearSprite.transform.localScale = vLevelScale * 3f;
		GameObject fx = Instantiate( FxPrefab, Title.transform.position, Quaternion.identity ) as GameObject;
		// The effect is parented to Title so it moves with the title when the title slides.
		fx.transform.parent = Title.transform;

		iTween.ScaleTo( levelClearSprite.gameObject,
						iTween.Hash(	"scale", vLevelScale,
										"time", 0.3f,
										"easetype", iTween.EaseType.easeOutExpo ) );
		yield return new WaitForSeconds( 0.5f );

		Title.GetComponent<TweenPosition>().Reset();
		Title.GetComponent<TweenPosition>().Play( true );
	
		yield return new WaitForSeconds( 0.6f );
		Panel_result.gameObject.SetActive( true );
		foreach( float factor in FixedLoops.SinFactor( 0.3f, 1f ) )
		{
			Panel_result.alpha = factor;

			yield return new WaitForFixedUpdate();
		}

		Panel_Buttons.gameObject.SetActive( true );
		foreach( float factor in FixedLoops.SinFactor( 0.3f, 1f ) )
		{
			Panel_Buttons.alpha = factor;

			yield return new WaitForFixedUpdate();
		}
		if( isNewRecord )
		{
			panelnewRecord.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}
	}


	void OnClick_Button_Exit()
	{
		m_isDone = true;
	}
}
