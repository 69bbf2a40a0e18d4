using UnityEngine;

public class UIWorldMap2D_TutorialFlag : MonoBehaviour
{
	[SerializeField] int index;
	public UILabel label;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
	
	}



	/// <summary>
	/// Clears earlier start data and the reward list so the replayed tutorial grants no rewards,
	/// then sets the stage record and loads "Level".
	/// </summary>
	void callbackYes()
	{
		// 스테이지 선택은 여기에서만 한다.

		StartLevel_Info.Clear();

		//tutorial 보상은 없다.
		Reward_Info.instance.RewardItemList.Clear();

		StartLevel_Info.recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(index);

		// level로 시작 
		LevelFacade.LoadLevel("Level");
	}

	void OnButtonClick()
	{
		// 2013/02/21 스토리보는 중에도 월드맵화면을 볼 수 있어서, 
		// 사진 보다가 이 함수가 호출돼서 레벨시작을 못하는 버그 수정. 
		if( false == SceneState_SelectChar.instance.isAfterNoticeEnded )
		{
			return;
		}
		
		if( true != UITouchBlocker.TryLock(string.Empty) )
			return;
		
		// The yes/no prompt opens only while the event blocker panel is present; confirming calls
		// callbackYes.
		if( false == PanelRoot.Contains<UIPanel_UIEventBlocker>() )
			return;

		
		// YES , NO 메시지가 이벤트를 가진다.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
			LocaleString.Find("Lobby.tutorial.reStart"),
			new UIPanel_Message_YesNo.on_Callback(callbackYes));
	}




}
