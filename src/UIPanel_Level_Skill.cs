using UnityEngine;
using System.Collections;

public class UIPanel_Level_Skill : MonoBehaviour
{
	public UITextureFromAssetBundle		texture;
	public UIButton_Level_Skill[]		skillSlotButtons = new UIButton_Level_Skill[ 3 ];
	public Vector3						skillSlotButtonGap = new Vector3( 0, 120.0f, 0 );

	public Formula_Status			formulaStatus
	{
		get { return m_formulaStatus; }
		protected set 
		{
			// Rebuilding restarts the slide animation, so it happens only when the avatar's status
			// object actually changes; FixedUpdate assigns it every step.
			if( m_formulaStatus == value ) return;
			m_formulaStatus = value;

			// Stops any slide in progress so two builds never move the panel at once.
			StopAllCoroutines();
			StartCoroutine( Coroutine_Build_SlotButtons() );
		} // set
	} // formulaStatus

	// <SUMMARY>
	// 좌끉 스킬 강조 표시 여부 처리. 
	// blur. 
	// </SUMMARY>
	public bool					highlightSkill
	{
		set 
		{
			foreach( UIButton_Level_Skill buttonSkill in skillSlotButtons )
			{
				buttonSkill.highlight = value;
			} // foreach
		} // highlight
	} // highlightSkill

	public bool					isStarted
	{
		get; private set;
	}

	// <SUMMARY>
	// 스킬 버튼들을 갱신한다. 
	// 예) AvatarPlayer가 생성되어 정보가 갱신된 시점에 강제
	// </SUMMARY>
	public void Refresh()
	{
		StopAllCoroutines();
		StartCoroutine( Coroutine_Build_SlotButtons() );
	} // Refresh()

	IEnumerator Start()
	{
		highlightSkill = false;

		// Waits until the level scene is done and the player avatar has a hero before FixedUpdate
		// may start reading its status.
		while( true )
		{
			if( null != SceneState_Level.instance && SceneState_Level.instance.isDone && 
				null != AvatarManager.instance.avatarPlayer && 
				AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo != null
				)
			{
				break;
			} // if
			yield return new WaitForFixedUpdate();
		} // while
	
		isStarted = true;
	} // Start()

	protected Formula_Status		m_formulaStatus;
	void FixedUpdate()
	{
		if( isStarted == false ) return;

		if( null == AvatarManager.instance.avatarPlayer ) return;
		formulaStatus = AvatarManager.instance.avatarPlayer.formula.currentStatus;
	} // FixedUpdate()
	
	IEnumerator Coroutine_Build_SlotButtons()
	{
		const float fArriveTime = 0.15f;

		Vector3 vStart = this.transform.localPosition;
		// Slides 150 units right to hide, rebuilds the buttons off screen, then slides back.
		Vector3 vHide = this.transform.localPosition + new Vector3( 150, 0, 0 );
		foreach( float factor in Loops.SinFactor( fArriveTime ) )
		{
			this.transform.localPosition = Vector3.Lerp( vStart, vHide, factor );
			yield return new WaitForEndOfFrame();
		} // foreach

		Build_SlotButtons();

		foreach( float factor in Loops.SinFactor( fArriveTime ) )
		{
			this.transform.localPosition = Vector3.Lerp( vHide, vStart, factor );
			yield return new WaitForEndOfFrame();
		} // foreach

		// Snaps x and y to 0 at the end, so the panel settles at zero on those axes even if it
		// started elsewhere.
		vStart.x = vStart.y = 0;
		transform.localPosition = vStart;
	} // Coroutine_Build_SlotButtons ()

	void Build_SlotButtons()
	{
		// All three slots are hidden first so slots beyond the valid skill count stay hidden.
		for( int i = 0; i < 3; i++ )
		{
			skillSlotButtons[ i ].gameObject.SetActive( false );
		}

		int			nIndex = 0;
		Vector3		v3Buffer = skillSlotButtons[ 0 ].transform.localPosition;
		foreach( Formula_Skill skillFormula in AvatarManager.instance.avatarPlayer.formula.currentStatus.heroSkills )
		{
			if( skillFormula.isValid == false ) continue;

			skillSlotButtons[ nIndex ].formulaSkill = skillFormula;
			// Slot n is stacked from slot 0's position by gap times n, e.g. 0, 120, 240 on y with
			// the default gap.
			skillSlotButtons[ nIndex ].gameObject.transform.localPosition =  v3Buffer + skillSlotButtonGap * nIndex;
			skillSlotButtons[ nIndex ].gameObject.SetActive( true );
			nIndex++;
			// At most three buttons exist; further valid skills are ignored.
			if( nIndex >= 3 ) break;
		} // foreach
	} // Build_SlotButtons()
		
	// UI Callback functions.
	public void OnPress_SkillButton( UIButton_Level_Skill i_skillButton )
	{
		if( null != Level.instance )
		{
			// 대천재 경기장이면 스킬 버튼 눌러도 작동하지 않게.(스킬 작동하지 않도록..)
			if( Level.instance is Level_MonsterArena ) {
				return;
			}

			// In a networked arena skills work only while the level is in play.
			if( Level.instance is Level_ArenaNet && Level.instance.state != Level.eState.InLevel )
			{
				return;
			} // if

			if( Level.instance.state == Level.eState.InLevel && AvatarManager.instance.pause == true )
			{
				return;
			} // if
		} // if

		AvatarManager.instance.avatarPlayer.avatarController.CastSkill( i_skillButton.formulaSkill.skillSlot );
	} // OnPress_SkillButton()

	public void OnPress_SkillButton( int skillButtonSlotIndex ) {
		if( null != Level.instance )
		{
			if( Level.instance is Level_ArenaNet && Level.instance.state != Level.eState.InLevel )
			{
				return;
			} // if

			// 대천재 경기장이면 스킬 버튼 눌러도 작동하지 않게.(스킬 작동하지 않도록..)
			if( Level.instance is Level_MonsterArena ) {
				return;
			}

			if( Level.instance.state == Level.eState.InLevel && AvatarManager.instance.pause == true )
			{
				return;
			} // if
		} // if

		// The slot must exist and its button must be shown; it may be hidden after a build with
		// fewer skills.
		if( skillButtonSlotIndex >= skillSlotButtons.Length || skillSlotButtons[ skillButtonSlotIndex ].gameObject.activeSelf == false ) {
			return;
		} // if

		AvatarManager.instance.avatarPlayer.avatarController.CastSkill( skillSlotButtons[ skillButtonSlotIndex ].formulaSkill.skillSlot );
	} // OnPress_SkillButton ()

	public IEnumerator FadeIn( float i_fTime ) {

		UIPanel			panel = gameObject.GetComponent< UIPanel >();
		if( null == panel ) {
			yield break;
		} // if
				
		// Real-time factor so the fade runs even when game time is paused or scaled.
		foreach( float factor in RealTimeLoops.LinearFactor( i_fTime ) )
		{
			panel.alpha = factor;
			yield return new WaitForEndOfFrame();
		} // foreach		
	} // FadeIn()
} // UIPanel_Level_Skill
