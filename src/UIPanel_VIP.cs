using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// VIP를 띄우기 위한 전용 패널이다.

/// <summary>
/// <see cref="UIPanel_VIP"/> is a panel to show <see cref="VIP"/>.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Panel_VIP", "Anchor_Center")]
public class UIPanel_VIP : MonoBehaviour
{
	#region For Inspector

	public UISlider ProgressBar;					// Progress를 보여주기 위함
	public UILabel Progress_Label;					// Progress의 정확 수치를 보여주기 위함
	public UILabel NextVip_Label;					// Next Vip가 몇인가
	public UILabel Middle_Vip_Label;				// 중간 Vip 표시 라벨
	public UILabel Current_Vip_Label;				// 현재 Vip 표시 라벨
	public UILabel TopDescFront_Label;				// 최상단 설명문 (앞)
	public UILabel TopDescBack_Label;				// 최상단 설명문 (뒤)
	public GameObject Sprite_Gem;					// Gem 그림
	public UnityEngine.GameObject Button_Left = null;	// Move를체크할 버튼
	public UnityEngine.GameObject Button_Right = null;	// Move를 체크할 버튼

	public UILabel Contents_Label;					// 혜택 표시 라벨
	public UILabel NextStep;						// 미리보기 텍스트 (앞)
	public UILabel PrevStep;						// 미리보기 텍스트 (뒤)

	#endregion

	public int RemainGem = 4444;

	// Auto Value
	private float dist = 6.2f;

	private Vector3 PositionVec = new Vector3(0f, 0f, 0f);
	private int NextLv = 0;

	private VIPManager.StepValue currentValue = new VIPManager.StepValue();

	private int SelectCount = 1;

	[UnityEngine.SerializeField]
	private UITextureFromAssetBundle m_Bg;

	void Awake()
	{
		PanelRoot.Register<UIPanel_VIP>(this);
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}


	IEnumerator Start()
	{
		PositionVec = Sprite_Gem.transform.localPosition;
		dist = 6.2f;

		if ( null != m_Bg )
		{
			m_Bg.spriteName = "vip_win";
		}

		Refesh_Vip();

		// 만약 Vip 등급 체크가 정확히 되지 않았다면
		if ((int)VIPManager.instance.Vip_grade != VIPManager.instance.GetCurrentStep().Step)
		{
			yield return StartCoroutine(VIPManager.instance.Coroutine_Vip_Grade_Check());
		}
	}

	public void Refesh_Vip()
	{
		currentValue = VIPManager.instance.GetCurrentStep();
		if (currentValue != null)
		{
			SelectCount = currentValue.Step;
			MoveStep(0);
		}
		else
		{
			SelectCount = 1;
			MoveStep(0);
		}
		// The current step fetched above is reused here, with the same null check.
		if (currentValue != null)
		{
			Current_Vip_Label.text = currentValue.Step.ToString();
		}
	}

	// Ratio Count 만큼 다음 Step으로 Next Lv을 이동시킨다.
	public void MoveStep(int count)
	{
		SelectCount += count;

		if ( 1 >= SelectCount )
		{
			SelectCount = 1;
			Button_Left.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			Button_Left.GetComponent<UIButton>().isEnabled = true;
		}

		if ( VIPManager.instance.MaxStep - 1 <= SelectCount )
		{
			SelectCount = VIPManager.instance.MaxStep - 1;
			Button_Right.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			Button_Right.GetComponent<UIButton>().isEnabled = true;
		}
	}

	float delaTime = 1.0f;
	float activeTime = 0.5f;
	void Update()
	{
		// delaTime starts above activeTime and is never reset, so after the first frame this runs
		// every frame.
		delaTime += Time.deltaTime;

		if (delaTime < activeTime)
		{
			return;
		}

		// 기본 CurrentStep Update
		if (currentValue == null)
		{
			Debug.Log("currentValue null!!");
			return;
		}

		// Progress Bar 갱신
		ProgressBar.sliderValue = (float)VIPManager.instance.CurrentGem / (float)(currentValue.MaxGem + 1);       ///< 각 원형은 100%의 비율을 갖진 않는다는 점에 주의해야함
		Progress_Label.text = string.Format("{0} / {1}", VIPManager.instance.CurrentGem, currentValue.MaxGem + 1);

		// 다음 원형까지의 남은 양을 Update
		if (VIPManager.instance.MaxStep <= (int)VIPManager.instance.Vip_grade + 1)
		{
			RemainGem = currentValue.MaxGem;
			NextLv = VIPManager.instance.MaxStep - 1;
			NextVip_Label.text = (VIPManager.instance.MaxStep - 1).ToString();
		}
		else
		{
			RemainGem = currentValue.MaxGem - VIPManager.instance.CurrentGem + 1;
			NextLv = currentValue.Step + 1;
			NextVip_Label.text = (currentValue.Step + 1).ToString();
		}

		// 혜택 표시 창을 Update
		Middle_Vip_Label.text = SelectCount.ToString();         ///< 중간에 표시되는 숫자에 SelectCount를 입력한다.
		Current_Vip_Label.text = VIPManager.instance.GetCurrentStep().Step.ToString();  ///< 현재 Lv을 갱신하기 위함.

		PrevStep.text = (SelectCount - 1).ToString();       ///< 미리보기 대상 str (앞)
		NextStep.text = (SelectCount + 1).ToString();       ///< 미리보기 대상 str (뒤)

		Contents_Label.text = VIPManager.instance.GetCurrentText(SelectCount);  ///< 현재 Set되어있는 Text를 받아온다.

		// Gem Img Setting
		float moveDist = (RemainGem.ToString().Length - 1) * dist;   ///< M Pos 에서 숫자 길이만큼 앞으로 잡아준다.
		Vector3 gemPos = new Vector3(PositionVec.x + moveDist, PositionVec.y, PositionVec.z);
		Sprite_Gem.transform.localPosition = gemPos;

		TopDescFront_Label.text = string.Format(LocaleString.Find("Lobby.VipDescFront"), VIPManager.instance.GetCurrentStep().Step, RemainGem, NextLv);
	}

	void OnClick_Button_Charge()
	{
		// Ignored until the notices on the character screen have finished. The lock taken below is
		// not released here.
		if (SceneState_SelectChar.instance.isAfterNoticeEnded == false)
			return;

		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		UIPanel_Store panel = PanelRoot.Show<UIPanel_Store>();
		panel.CurrentTabState = UIPanel_Store.eTabState.eGem;
	}

	void OnClick_Button_Left()
	{
		MoveStep(-1);
	}

	void OnClick_Button_Right()
	{
		MoveStep(1);
	}

	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
