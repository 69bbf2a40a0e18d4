/*
 * Drives one flippable reward card. Assigning RewardItemInfo fills in the gold, hero or rune
 * display. OpenCard uses the object's TweenRotation to turn the card between face-up (0 degrees)
 * and face-down (179 degrees). Each frame, Update shows a question mark instead of the item once
 * the Y rotation passes 90, so the visible face follows the tween. Clicks reach the level reward
 * panel only after OpenCard(false) has turned the card face-down and SetClick(true) has been
 * called.
 */
using UnityEngine;

internal class UINode_TowerRewardCard : MonoBehaviour {

    /// <summary>
    /// Only OpenCard(false) clears this; while it is true, OnClick ignores input.
    /// </summary>
    bool isOpen = true;
    public int Index = 0;
    public UIButton button;
    public GameObject Item;                             // 아이템
    public GameObject Item_QuestionMark;
    public GameObject Item_Gold;
    public UILabel label_ItemGoldAmount;
    public GameObject Item_Gem;
    public UILabel label_ItemGemAmount;
    public GameObject Item_HonorPoint;
    public UILabel label_ItemHonorPoint;
    public GameObject Item_Hero;
    public UITextureFromAssetBundle sprite_Item;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public UILabel label_Name;
    public GameObject sprite_Select;
    public GameObject sprite_gray;
    public GameObject Item_Rune;                        // 룬 정보
    public UITextureFromAssetBundle sprite_RuneItem;
    public UITextureFromAssetBundle sprite_RuneBigItem;
    public UILabel label_RuneName;
    public GameObject rune;
    public GameObject rune_big;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    /// <summary>
    /// Set by SetClick; OnClick checks it in addition to isOpen.
    /// </summary>
    bool isClickAvailable;

    Candidate_RewardItem m_rewardItemInfo;
    private HeroInfo m_heroInfo;
    private RuneInfo m_runeInfo;

    /// <summary>
    /// Setting a value rebuilds the display at once through UpdateInfo; a null value leaves the
    /// display as it was.
    /// </summary>
    public Candidate_RewardItem RewardItemInfo {
        get {
            return m_rewardItemInfo;
        }

        set {
            m_rewardItemInfo = value;
            UpdateInfo();
        }
    }

    void Start() {
        isOpen = true;
    }

    void Update() {
        // Unity reports eulerAngles.y in the range 0 to 360, so a card at 0 shows the item and a
        // card turned to 179 shows the question mark.
        if (gameObject.transform.localRotation.eulerAngles.y >= 90) {
            Item.SetActive(false);
            Item_QuestionMark.SetActive(true);
        }
        else {
            Item_QuestionMark.SetActive(false);
            Item.SetActive(true);
        }
    }

    void UpdateInfo()
    {
        if ( m_rewardItemInfo == null ) {
            return;
        }

        // Gem and HonorPoint have empty cases, so node visibility and labels stay as the
        // previously handled type left them.
        switch( m_rewardItemInfo.type ) {
            case Candidate_RewardItem.eRewardType.Gold:
                UpdateGoldInfo();
                break;

            case Candidate_RewardItem.eRewardType.Hero:
                UpdateHeroInfo();
                break;

            case Candidate_RewardItem.eRewardType.Rune:
                UpdateRuneInfo();
                break;

            case Candidate_RewardItem.eRewardType.Gem:
                break;

            case Candidate_RewardItem.eRewardType.HonorPoint:
                break;
        }
    }

    void activateNode( Candidate_RewardItem.eRewardType eType )
    {
        // Exactly one of the five type nodes ends up active: the one matching eType.
        Item_Rune.SetActive(eType == Candidate_RewardItem.eRewardType.Rune);
        Item_Hero.SetActive(eType == Candidate_RewardItem.eRewardType.Hero);
        Item_Gold.SetActive(eType == Candidate_RewardItem.eRewardType.Gold);
        Item_Gem.SetActive(eType == Candidate_RewardItem.eRewardType.Gem);
        Item_HonorPoint.SetActive(eType == Candidate_RewardItem.eRewardType.HonorPoint);
    }

    void UpdateGoldInfo()
    {
        activateNode(Candidate_RewardItem.eRewardType.Gold);
        // The text is the amount, a space, then the localized gold word; for example, value 500
        // gives "500 " followed by that word.
        label_ItemGoldAmount.text = m_rewardItemInfo.value.ToString()  + " " + LocaleString.Find("Level.Window.LevelRewardPanel.Gold");
    }

    void UpdateHeroInfo()
    {
        activateNode(Candidate_RewardItem.eRewardType.Hero);

        // The reward's value is passed as the hero index. If no hero comes back, the name, sprite
        // and icons keep their earlier contents.
        m_heroInfo = Player_Info.instance.CreateHero_ByIndex(m_rewardItemInfo.value, 1, 0, 0, 0, 0, 0);
        if (m_heroInfo != null) {
            label_Name.text = m_heroInfo.Name;
            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)(int)m_heroInfo.EssenceStemp_Step);
        }
    }

    void UpdateRuneInfo() {
        activateNode(Candidate_RewardItem.eRewardType.Rune);

        m_runeInfo = Player_Info.instance.CreateRune(m_rewardItemInfo.value, 1);

        if ( m_runeInfo != null ) {
            label_RuneName.text = m_runeInfo.Name;
            // Gold-type runes use the large rune widget and all other runes use the small one; the
            // unused widget is hidden so only one shows. The activeSelf checks skip SetActive
            // calls that would change nothing.
            if ( m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold ) {
                if ( rune.activeSelf ) {
                    rune.SetActive(false);
                }
                sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                runeClass_big.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass_big.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
                if ( !rune_big.activeSelf ) {
                    rune_big.SetActive(true);
                }
            }
            else {
                if ( rune_big.activeSelf ) {
                    rune_big.SetActive(false);
                }
                sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
                if ( !rune.activeSelf ) {
                    rune.SetActive(true);
                }
            }
        }
    }

    void OnClick()
    {
        if ( isOpen ) {
            return;
        }
        else if ( !isClickAvailable ) {
            return;
        }

        PanelRoot.Get<UIPanel_Level_Reward>().OnClick_Card(Index);
    }

    public void OnSelect() {
        sprite_gray.SetActive(false);
        sprite_Select.SetActive(true);
    }

    /// <summary>
    /// Unity also calls this when the component or its object is disabled, so a deactivated card
    /// returns to the gray, unselected look.
    /// </summary>
    public void OnDisable() {
        sprite_gray.SetActive(true);
        sprite_Select.SetActive(false);
    }

    /// <summary>
    /// Passing true plays the tween in reverse back to 0 degrees (face-up) and blocks clicks.
    /// Passing false plays it forward to 179 degrees and allows clicks once SetClick(true) has been
    /// called.
    /// </summary>
    public void OpenCard(bool i_flag){
        if ( i_flag ) {
            TweenRotation(false);
            isOpen = true;
        }
        else {
            TweenRotation(true);
            isOpen = false;
        }
    }

    public void SetClick(bool clickAvailable) {
        isClickAvailable = clickAvailable;
    }

    void TweenRotation(bool i_bActive) {

        // Each call resets the method and the 0-to-179 range. Play(true) runs toward 179 and
        // Play(false) runs back toward 0.
        TweenRotation tween = gameObject.GetComponent<TweenRotation>();
        tween.method = UITweener.Method.EaseInOut;
        tween.from = new Vector3(0.0f, 0.0f, 0.0f);
        tween.to = new Vector3(0.0f, 179.0f, 0.0f);
        tween.Play(i_bActive);
    }
}
