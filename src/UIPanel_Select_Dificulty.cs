/*
 * Difficulty popup for the current level. Enabling it shows the level name, looks up the level's
 * clear info, shows the background and scales the popup in. Closing clears the current level,
 * hides the background and scales the popup out, and the object is deactivated when that tween
 * finishes.
 */
using UnityEngine;

public class UIPanel_Select_Dificulty : MonoBehaviour {

	public UILabel		LevelName;
	public UICheckbox 	ClearCheck_Easy;
	public UICheckbox 	ClearCheck_Normal;
	public UICheckbox 	ClearCheck_Hard;

	public GameObject	PopupBg;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	#region UI EventHandler
	void OnClick_Button_Easy()
	{

	}
	
	void OnClick_Button_Normal()
	{

	}

	void OnClick_Button_Hard()
	{

	}

	void OnClick_Button_Close()
	{
		// The current level is cleared before the popup animates away.
		Player_Info.instance.CurrentLevelInfo.Clear();
		PopupBg.SetActive( false );
		PopupTweenScale( false );
	}
	#endregion

	void OnEnable()
	{
		if( LevelName )
			LevelName.text = Player_Info.instance.CurrentLevelInfo.Name;

		StageManager.StageGroup stageGrp = WorldMapManager.instance.FindLevelClearInfo( Player_Info.instance.CurrentLevelInfo.Index );
		if( stageGrp != null ) {
			if( ClearCheck_Easy ) { }
			if( ClearCheck_Normal ) { }
			if( ClearCheck_Hard ) { }
		}

		PopupBg.SetActive( true );
		PopupTweenScale( true );
	}

	/// <summary>
	/// Sets the tween's start scale, then tweens toward the target scale: opening grows from 0.1 to
	/// 1 over 0.3 seconds, and closing shrinks from 1 to 0.1 over 0.2 seconds.
	/// </summary>
	void PopupTweenScale( bool i_bActive )
	{
		TweenScale scaleTween = this.gameObject.GetComponent<TweenScale>();
		
		if( i_bActive ) {
			scaleTween.method = UITweener.Method.EaseInOut;
			scaleTween.scale = new Vector3( 0.1f, 0.1f, 0.1f );
			
			TweenScale.Begin( this.gameObject, 0.3f, new Vector3( 1.0f, 1.0f, 1.0f ) );
		} else {
			scaleTween.method = UITweener.Method.EaseInOut;
			scaleTween.scale = new Vector3( 1.0f, 1.0f, 1.0f );
			
			TweenScale.Begin( this.gameObject, 0.2f, new Vector3( 0.1f, 0.1f, 0.1f ) );
			// Only the closing tween deactivates the object when it finishes.
			scaleTween.onFinished = OnFinished;
		}
	}
	void OnFinished( UITweener tween )
	{
		this.gameObject.SetActive( false );
	}

}
