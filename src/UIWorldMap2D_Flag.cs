using UnityEngine;
using System.Collections;

public class UIWorldMap2D_Flag : MonoBehaviour
{
	[SerializeField] int index;
	public UILabel label;
	public UISprite spriteIcon;
	public GameObject button_Flag, Fx_FlagObject;
	private GameObject Fx_Instance;

	// Use this for initialization
	void Start ()
	{
		button_Flag.GetComponent<TweenScale>().enabled = false;
		StageManager.StageGroup StageGroup = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
		// FindStage returns null for a stage not in the current difficulty's group, and that flag
		// is shown grayed out and cannot be clicked.
		StageManager.Stage stage = StageGroup.FindStage(index);

		if (stage == null)
		{
			if (label != null)
			{
				label.color = Color.gray;
			}
			spriteIcon.color = Color.gray;
			button_Flag.GetComponent<BoxCollider>().enabled = false;
			return ;
		}

		if (label != null)
		{
			label.text = stage.stageInfo.MapIndex.ToString();
		}

		StageManager.Stage preStage = StageManager.instance.FinedStageAllGroup((int)stage.stageInfo.PreClearStageIndex);

		// A stage whose prerequisite is not cleared is locked. A stage whose prerequisite is
		// cleared but which is not itself cleared gets the effect and the scale tween, marking it
		// as the next stage to play.
		if( preStage != null)
		{
			if(preStage.isClear == false)
			{
				if (label != null)
				{
					label.color = Color.gray;
				}
				spriteIcon.color = Color.gray;
				button_Flag.GetComponent<BoxCollider>().enabled = false;
			}

			if(stage.isClear == false && preStage.isClear == true)
			{
				if(Fx_FlagObject)
				{	
					Fx_Instance = Instantiate(Fx_FlagObject, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
					Fx_Instance.transform.parent = gameObject.transform;
					Fx_Instance.transform.localPosition = new Vector3 (0, 0, 20);
				}
				button_Flag.GetComponent<TweenScale>().enabled = true;
				// 스케일 모션을 넣어준다.

			}
		}
		else if(stage.stageInfo.PreClearStageIndex == 0 && stage.isClear == false)
		{
			if(Fx_FlagObject)
			{	
				Fx_Instance = Instantiate(Fx_FlagObject, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
				Fx_Instance.transform.parent = gameObject.transform;
				Fx_Instance.transform.localPosition = new Vector3 (0, 0, 20);
			}
			button_Flag.GetComponent<TweenScale>().enabled = true;
		}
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

		// Selection continues only while the event blocker panel is shown.
		if (PanelRoot.Contains<UIPanel_UIEventBlocker>())
		{
			StartCoroutine(Coroutine_ButtonClick());
		}
	}

	IEnumerator Coroutine_ButtonClick()
	{
		//	스테이지 선택에 의해서만(버튼클릭) StartLevel_Info 내용을 채운다.
		//	그리고 다음 페이지에서도 이 Start_Level 정보를 이용하기 때문에 초기(로드 월드맵 시점)를 정해주면 되고,
		//	level 의 Global_Constant 에다가 StageID는 넣는다.
		//		※ 캐릭터 정보 등은 SelectCharState 뿐 아니라, Level 에 접근해서도 즉시 불러쓰는 여러 스크립트들이 있어서.
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnSelectStage(index);

		yield break;
	}




}
