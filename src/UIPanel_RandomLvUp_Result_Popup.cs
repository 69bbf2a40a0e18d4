/*
 * Popup that compares a hero's stats before and after a random level-up. Callers fill the
 * beforeInfo_* fields and then assign heroInfo. The setter redraws the labels immediately, so that
 * order matters. Start plays the success sound and spawns the effect under FxTrans. Closing clears
 * the hero, hides the panel and runs the optional callback.
 */
using UnityEngine;
using System; 



// Random Lv Up 팝업창.
[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_RandomLvUp_Result_Popup", "Anchor_Center")]
public class UIPanel_RandomLvUp_Result_Popup : MonoBehaviour {

    // Before LevelUp Value
    public int		beforeInfo_Lv;
    public int		beforeInfo_Hp;
    public int		beforeInfo_Strength;
    public int		beforeInfo_Defense;
    public int		beforeInfo_MagicStrength;
    public int		beforeInfo_MagicDefense;

    public UILabel	label_Before_Lv_Value;
    public UILabel	label_Before_Hp_Value;
    public UILabel	label_Before_Strength_Value;
    public UILabel	label_Before_Defense_Value;
    public UILabel	label_Before_MagicStrength_Value;
    public UILabel	label_Before_MagicDefense_Value;

    public UILabel	label_Lv_Value;
    public UILabel	label_Hp_Value;
    public UILabel	label_Strength_Value;
    public UILabel	label_Defense_Value;
    public UILabel	label_MagicStrength_Value;
    public UILabel	label_MagicDefense_Value;
    public GameObject FxTrans;
    public GameObject FxPrefab;
    public UILabel label_LvUpMsg;

    // UI 초기화 후 world에 남아 있는 버튼 클릭후 호출 되서 다시 토글 시키는 부분을 방지 하기 위함.
    public System.Action OnClickCallBack;

    // 영웅 정보.
    private HeroInfo			m_heroInfo;
    /// <summary>
    /// Each assignment calls UpdateHeroInfo. Set the beforeInfo_* fields first, or the before
    /// labels and the level gain use stale values.
    /// </summary>
    public HeroInfo			heroInfo
    {
        get { return m_heroInfo; }
        set
        {
            m_heroInfo = value;

            UpdateHeroInfo();
        }
    }

    private void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackCommand (this, OnClick_Button_Close, false);
	}

	private void Start() {
        AudioManager.instance.PlayOneShot(AudioInstanceId.SystemER, "enchant_success_normal", true);
        // The effect is spawned at FxTrans's position and then parented to it, so it follows that
        // transform.
        GameObject fx = GameObject.Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;

        fx.transform.parent = FxTrans.transform;

    }

	private void UpdateHeroInfo()
	{
        // A null hero leaves all labels unchanged.
        if (m_heroInfo == null) return;

        label_Before_Lv_Value.text = beforeInfo_Lv.ToString();
        label_Before_Hp_Value.text = beforeInfo_Hp.ToString();
        label_Before_Strength_Value.text = beforeInfo_Strength.ToString();
        label_Before_Defense_Value.text = beforeInfo_Defense.ToString();
        label_Before_MagicStrength_Value.text = beforeInfo_MagicStrength.ToString();
        label_Before_MagicDefense_Value.text = beforeInfo_MagicDefense.ToString();

        label_Lv_Value.text = m_heroInfo.lv.ToString();
        label_Hp_Value.text = m_heroInfo.HpMax.ToString();
        label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
        label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
        label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
        label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();

        // Levels gained. For example, before 10 and now 13 gives 3, which is formatted into the
        // localized result message.
        var LvUpPoint = (int)m_heroInfo.lv - beforeInfo_Lv;
        
        label_LvUpMsg.text = string.Format(LocaleString.Find("Lobby.RandomLvUp.result"), LvUpPoint);

    }

	// 닫기 버튼.
	private void OnClick_Button_Close()
	{
        // The hero is cleared and the panel hidden before the callback runs, so the callback sees
        // the popup already closed.
        m_heroInfo = null;
		PanelRoot.Hide (this);
        if (OnClickCallBack != null)
            OnClickCallBack();
    }

}
