/*
 * Shows a hero's stats before and after a strengthen, with the hero rendered to a texture, a
 * lighting change and a spawned effect. The caller fills the public before-value fields and then
 * assigns heroInfo. The setter fills every label right away, so before-values assigned later never
 * appear. Setting heroInfo also shows a random comment that fades out after two seconds. Closing
 * undoes the lights and the render target, hides this panel and any strengthen event panel, fires
 * the close event, then runs OnClickCallBack.
 */
using UnityEngine;
using System.Collections;

using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Strengthen_Result_Popup", "Anchor_Center")]
public class UIPanel_Strengthen_Result_Popup : MonoBehaviour
{
	public UILabel  label_LvnName;
	
	public UILabel  label_HeroViewStrengthen_;

	public UILabel label_Success;
	
	// 보강 성공 전 수치
	public int beforeInfo_Strengthen;		// 보강레벨
	
	/// <summary>
	/// These before-values are read only inside UpdateHeroInfo, so they must be assigned before
	/// heroInfo is set.
	/// </summary>
	public int   beforeInfo_Hp;				// HP
	public int beforeInfo_Strength;			// 공격력
	public int beforeInfo_Defense;			// 방어력
	
	public int   beforeInfo_MagicStrength;	// 마법 공격력
	public int   beforeInfo_MagicDefense;	// 마법 방어력
	
	// 보강 화면
	public UILabel label_Before_Strengthen_Value;		// 보강레벨
	public UILabel label_Before_Hp_Value;					// HP
	public UILabel label_Before_Strength_Value;			// 공격력
	public UILabel label_Before_Defense_Value;			// 방어력
	
	public UILabel label_Before_MagicStrength_Value;		// 마법 공격력
	public UILabel label_Before_MagicDefense_Value;		// 마법 방어력
	
	public UILabel  label_Strengthen_Value;
	public UILabel  label_Hp_Value;
	public UILabel  label_Strength_Value;
	public UILabel  label_Defense_Value;
	public UILabel  label_MagicStrength_Value;
	public UILabel  label_MagicDefense_Value;

	public UIClassIcon classIcon;
	public GameObject FxTrans;
	
	public GameObject FxPrefab;
	
	public GameObject targetTexture;
	
	public UIPanel panel_comment;
	public UISprite sprite_comment;
	public UILabel label_comment;
	
	public GameObject UIFx;
	
	public System.Action OnClickCallBack;
	
	HeroInfo m_heroInfo = null;
	/// <summary>
	/// Each assignment refreshes every label. Assigning null stores null and returns early, so the
	/// labels keep their previous text.
	/// </summary>
	public HeroInfo heroInfo
	{
		get{ return m_heroInfo; }
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();	
		}
	}
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Strengthen_Result_Popup>(this);
		// Registers the close handler with UndoRoot, so undoing this panel runs the same cleanup
		// as the close button.
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}
	
	void Start()
	{
		// 조명 켜기
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);	
		
		// 이펙트
		UIFx.SetActive(true);
		// Each Start spawns a new effect instance at FxTrans's world position and parents it
		// there. A parent object that is destroyed takes the effect with it.
		GameObject fxObject = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fxObject.transform.parent = FxTrans.transform;	
	}
	
	void UpdateHeroInfo()
	{
		if(m_heroInfo == null) return;
		
		UpdateComment();
		
		
		// The avatar render target created here is destroyed only in OnClick_Button_Close.
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		
		// 타겟 켜기
		targetTexture.SetActive(true);
		
		// 계급
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		
		// 이름
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() +  "[-] " + m_heroInfo.Name;
		
		
		
		// 증폭 화면 보강 레벨
		label_Before_Strengthen_Value.text = "+" + beforeInfo_Strengthen.ToString();
		label_Before_Hp_Value.text = beforeInfo_Hp.ToString();
		label_Before_Strength_Value.text = beforeInfo_Strength.ToString();
		label_Before_Defense_Value.text = beforeInfo_Defense.ToString();
		label_Before_MagicStrength_Value.text = beforeInfo_MagicStrength.ToString();
		label_Before_MagicDefense_Value.text = beforeInfo_MagicDefense.ToString();
		
		
		// 영웅 뷰
		label_HeroViewStrengthen_.text = "+" + m_heroInfo.enchant_lv.ToString();
		
		// 이후 정보
		label_Strengthen_Value.text = "+" + m_heroInfo.enchant_lv.ToString();
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();
		
		// Every assignment of heroInfo starts another fade coroutine. Two assignments less than
		// two seconds apart leave two fades writing the same alpha.
		StartCoroutine(Coroutine_CommentFadeOut());
	}
	
	void UpdateComment()
	{
		// Random.Range with int arguments excludes the upper bound, so the key suffix runs from 1
		// to 7.
		string key = "Lobby.MixMsg." + Random.Range(1, 8).ToString();
		label_comment.text = LocaleString.Find(key);
		// The background sprite width is the text width in pixels plus 32 of padding. For example,
		// a relativeSize.x of 5 with a font size of 20 gives 32 + 100 = 132.
		float x = 32.0f + label_comment.relativeSize.x * label_comment.font.size;
		sprite_comment.transform.localScale = new Vector3(x, sprite_comment.transform.localScale.y, sprite_comment.transform.localScale.z);
		panel_comment.gameObject.SetActive(true);
	}
	
	void OnClick_Button_Close()
	{
		// 조명 끄기
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);	
		
		// 렌더 타겟 없애기
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		
		// 타겟 끄기
		targetTexture.SetActive(false);
		
		// The cleanup steps above run before the panel hides, so the avatar and lights never
		// outlive the popup.
		PanelRoot.Hide(this);	
		
		if(PanelRoot.Contains<UIPanel_StrengthenEvent>())
		{
			PanelRoot.Hide<UIPanel_StrengthenEvent>();	
		}
		
		// Resets the comment alpha so a fade that is still running or a later reopen does not
		// start fully visible.
		panel_comment.alpha = 0.0f;
		GameKernel.Document.GetClass<EventManager>().TryExecute("CloseStrengthenResult",false);
		
		if(OnClickCallBack != null)		OnClickCallBack();
	}
	
	public IEnumerator Coroutine_CommentFadeOut()
	{
		// The comment stays fully visible for two seconds before the fade begins.
		yield return new WaitForSeconds(2.0f);
		
		panel_comment.alpha = 1.0f;
		
		// Alpha follows one minus each factor that SinFactor yields, moving one step per fixed
		// update.
		foreach (var factor in  FixedLoops.SinFactor(0.5f, 1.0f))
		{
			panel_comment.alpha = 1.0f - factor;
			yield return new WaitForFixedUpdate();
		}
		
		// The comment panel is deactivated once the fade ends. UpdateComment reactivates it the
		// next time heroInfo is set.
		panel_comment.gameObject.SetActive(false);
		
	}

}
