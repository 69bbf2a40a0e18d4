using UnityEngine;


/// <summary>
/// Popup comparing a selected hero with a replacement before swapping them in the party. The caller
/// sets both heroes before Start, or calls UpdateChangeInfo again after setting them.
/// </summary>
[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_ChangePopup", "Anchor_Center")]
public class UIPanel_ChangePopup : MonoBehaviour {
	// 처음 선택되었던 HeroInfo
	HeroInfo m_SRC_heroInfo;
	// 변경하려는 HeroInfo
	HeroInfo m_DEST_heroInfo;
	
	//처음 Hero정보 초기화--->
	public UIItem_PartySlot SRC_HeroSlot;
	public UILabel label_SRC_Name;
	public UILabel label_SRC_Job_Value;
	public UILabel label_SRC_Hp_Value;
	public UILabel label_SRC_Strength_Value;
	public UILabel label_SRC_Defense_Value;
	public UILabel label_SRC_MagicStrength_Value;
	public UILabel label_SRC_MagicDefense_Value;
	//처음 Hero정보 초기화<---
	
	//변하는 Hero정보 초기화--->
	public UIItem_PartySlot DESC_HeroSlot;
	public UILabel label_DESC_Name;
	public UILabel label_DESC_Job_Value;
	public UILabel label_DESC_Hp_Value;
	public UILabel label_DESC_Strength_Value;
	public UILabel label_DESC_Defense_Value;
	public UILabel label_DESC_MagicStrength_Value;
	public UILabel label_DESC_MagicDefense_Value;
	
	//2가지의 HeroInfo정보를 비교하여 각각 HeroInfo값에 수치를 한눈에 볼수 있게 화살표 이미지로 표시합니다. 증감 변화에 따라 화살표 이미지의 회전 값과 색이 달라집니다.
	public UISprite Sprite_Hp_Allow;
	public UISprite Sprite_Strength_Allow;
	public UISprite Sprite_Defense_Allow;
	public UISprite Sprite_MagicStrength_Allow;
	public UISprite Sprite_MagicDefense_Allow;
	//변하는 Hero정보 초기화<---
	
	//외부 클레스에서 접근 하기 위한 프로퍼티 -->
	public HeroInfo src_heroInfo{
		get{
			return m_SRC_heroInfo;
		}
		set{			
			m_SRC_heroInfo = value;
		}
	}
	
	public HeroInfo dest_heroInfo{
		get{
			return m_DEST_heroInfo;
		}
		set{			
			m_DEST_heroInfo = value;
		}
	}
	//외부 클레스에서 접근 하기 위한 프로퍼티 <--
	
	private int srcSlotIndex = -1;
	public int Src_SlotIndex{
		get{
			return srcSlotIndex;
		}
		set{
			srcSlotIndex = value;
		}
	}
	
	
	void Awake()
	{
		PanelRoot.Register(this);
		
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}
	
	void Start () {
		UpdateChangeInfo();
	}
	
    public void UpdateChangeInfo()
	{
		//처음값 또는 변경값의 정보가 없을 시 유닛 정보는 불러 오지 않습니다.
		if(m_SRC_heroInfo == null || m_DEST_heroInfo == null)
			return;

		//처음 HeroInfo정보를 입력 받습니다.
		SRC_HeroSlot.heroInfo = m_SRC_heroInfo;
		SRC_HeroSlot.IsEmpty = false;
		SRC_HeroSlot.UpdateInfo();
		
		//마지막 HeroInfo정보를 입력 받습니다.
		DESC_HeroSlot.heroInfo = m_DEST_heroInfo;
		DESC_HeroSlot.IsEmpty = false;
		DESC_HeroSlot.UpdateInfo();
		
		label_SRC_Name.text = m_SRC_heroInfo.Name;
		label_SRC_Job_Value.text = m_SRC_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		label_SRC_Hp_Value.text = m_SRC_heroInfo.HpMax.ToString();
		label_SRC_Strength_Value.text = m_SRC_heroInfo.AttackPower.ToString();
		label_SRC_Defense_Value.text = m_SRC_heroInfo.DefensivePower.ToString();
		label_SRC_MagicStrength_Value.text = m_SRC_heroInfo.MagicPower.ToString();
		label_SRC_MagicDefense_Value.text = m_SRC_heroInfo.MagicDefensivePower.ToString();
		
		label_DESC_Name.text = m_DEST_heroInfo.Name;
		label_DESC_Job_Value.text = m_DEST_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		label_DESC_Hp_Value.text = m_DEST_heroInfo.HpMax.ToString();
		label_DESC_Strength_Value.text = m_DEST_heroInfo.AttackPower.ToString();
		label_DESC_Defense_Value.text = m_DEST_heroInfo.DefensivePower.ToString();
		label_DESC_MagicStrength_Value.text = m_DEST_heroInfo.MagicPower.ToString();
		label_DESC_MagicDefense_Value.text = m_DEST_heroInfo.MagicDefensivePower.ToString(); 
		
		//HP
		////처음HP가 마지막HP보다 낮으면----------------------------------------------
		if(m_SRC_heroInfo.HpMax < m_DEST_heroInfo.HpMax)
		{
			Sprite_Hp_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_Hp_Allow.color = Color.green;						//색변경
			Sprite_Hp_Allow.transform.localRotation = Quaternion.Euler(0,0,90);	//화살표를 위쪽방향으로 회전
			
		}
		////처음HP가 마지막HP보다 높으면----------------------------------------------
		else if(m_SRC_heroInfo.HpMax > m_DEST_heroInfo.HpMax)
		{
			Sprite_Hp_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_Hp_Allow.color = Color.red; 							//색변경
			Sprite_Hp_Allow.transform.localRotation = Quaternion.Euler(0,0,-90);		//화살표를 아래쪽방향으로 회전
		}
		////처음HP가 마지막HP와 같으면-----------------------------------------------
		else
		{
			Sprite_Hp_Allow.gameObject.SetActive(false);				//숨김
		}
		
		//공격력
		////처음값이 마지막값보다 낮으면----------------------
		if(m_SRC_heroInfo.AttackPower < m_DEST_heroInfo.AttackPower)
		{
			Sprite_Strength_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_Strength_Allow.color = Color.green;						//색변경
			Sprite_Strength_Allow.transform.localRotation = Quaternion.Euler(0,0,90);	//화살표를 위쪽방향으로 회전

		}
		////처음값이 마지막값보다 높으면----------------------
		else if(m_SRC_heroInfo.AttackPower > m_DEST_heroInfo.AttackPower)
		{
			Sprite_Strength_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_Strength_Allow.color = Color.red; 							//색변경
			Sprite_Strength_Allow.transform.localRotation = Quaternion.Euler(0,0,-90);	//화살표를 아래쪽방향으로 회전
		}
		////처음값이 마지막값과 같으면----------------------
		else
		{
			Sprite_Strength_Allow.gameObject.SetActive(false);				//숨김
		}
		
		//방어력
		////처음값이 마지막값보다 낮으면----------------------
		if(m_SRC_heroInfo.DefensivePower < m_DEST_heroInfo.DefensivePower)
		{
			Sprite_Defense_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_Defense_Allow.color = Color.green;						//색변경
			Sprite_Defense_Allow.transform.localRotation = Quaternion.Euler(0,0,90);	//화살표를 위쪽방향으로 회전
		}
		////처음값이 마지막값보다 높으면----------------------
		else if(m_SRC_heroInfo.DefensivePower > m_DEST_heroInfo.DefensivePower)
		{
			Sprite_Defense_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_Defense_Allow.color = Color.red; 							//색변경
			Sprite_Defense_Allow.transform.localRotation = Quaternion.Euler(0,0,-90);		//화살표를 아래쪽방향으로 회전
		}
		////처음값이 마지막값과 같으면----------------------
		else
		{
			Sprite_Defense_Allow.gameObject.SetActive(false);				//숨김
		}
		
		//마법공격력
		////처음값이 마지막값보다 낮으면----------------------
		if(m_SRC_heroInfo.MagicPower < m_DEST_heroInfo.MagicPower)
		{
			Sprite_MagicStrength_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_MagicStrength_Allow.color = Color.green;						//색변경
			Sprite_MagicStrength_Allow.transform.localRotation = Quaternion.Euler(0,0,90);	//화살표를 위쪽방향으로 회전
		}
		////처음값이 마지막값보다 높으면----------------------
		else if(m_SRC_heroInfo.MagicPower > m_DEST_heroInfo.MagicPower)
		{
			Sprite_MagicStrength_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_MagicStrength_Allow.color = Color.red; 							//색변경
			Sprite_MagicStrength_Allow.transform.localRotation = Quaternion.Euler(0,0,-90);		//화살표를 아래쪽방향으로 회전
		}
		////처음값이 마지막값과 같으면----------------------
		else
		{
			Sprite_MagicStrength_Allow.gameObject.SetActive(false);					//숨김
		}
		
		//마법방어력
		////처음값이 마지막값보다 낮으면----------------------
		if(m_SRC_heroInfo.MagicDefensivePower < m_DEST_heroInfo.MagicDefensivePower)
		{
			Sprite_MagicDefense_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_MagicDefense_Allow.color = Color.green;						//색변경
			Sprite_MagicDefense_Allow.transform.localRotation = Quaternion.Euler(0,0,90);	//화살표를 위쪽방향으로 회전		
		}
		////처음값이 마지막값보다 높으면----------------------
		else if(m_SRC_heroInfo.MagicDefensivePower > m_DEST_heroInfo.MagicDefensivePower)
		{
			Sprite_MagicDefense_Allow.gameObject.SetActive(true);					//보여주고
			Sprite_MagicDefense_Allow.color = Color.red; 							//색변경
			Sprite_MagicDefense_Allow.transform.localRotation = Quaternion.Euler(0,0,-90);		//화살표를 아래쪽방향으로 회전
		}
		////처음값이 마지막값과 같으면----------------------
		else
		{
			Sprite_MagicDefense_Allow.gameObject.SetActive(false);				//숨김
		}
	}
	
	/// <summary>
	/// Close and Undo share the cancel path, so the selected hero is cleared on every dismissal.
	/// </summary>
	void OnClick_Button_Close()
	{
		OnClick_Cancel();
	}
	
	void OnClick_Change()
	{
		if (UITouchBlocker.TryLock() == false)
			return;

		// The actual swap is done by the team setting panel, which must already be registered.
		PanelRoot.Get<UIPanel_TeamSetting>().OnChangeParty(m_SRC_heroInfo,m_DEST_heroInfo);
		
		PanelRoot.Hide(this);
	}

	void OnClick_Cancel()
	{
		if (UITouchBlocker.TryLock() == false)
			return;

		PanelRoot.Get<UIPanel_TeamSetting>().ClearSelectedHero();
		PanelRoot.Hide(this);
	}
	
}
