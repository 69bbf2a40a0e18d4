/*
 * Shows one selectable card that displays either a hero or a rune and flips between its back and
 * front faces. Assigning HeroInfo or runeInfo stores the value and immediately redraws the
 * matching face content. OpenCard runs a rotation tween between 180 and 0 degrees about Y. Every
 * frame, Update picks which face is visible from the current angle. Clicking the card reports it
 * to UIPanel_SelectPackage and opens a hero or rune detail popup.
 */
using System;
using UnityEngine;


public class UIItem_PackageSelectCard : MonoBehaviour
{
    public GameObject Front;
    public GameObject Back;
    public UILabel label_Name;

    public GameObject Item_Hero;
    public UITextureFromAssetBundle sprite_Item;
    public GameObject TypeIcon;
    public GameObject ClassIcon;

    public GameObject Item_Rune;
    public UITextureFromAssetBundle sprite_RuneItem;
    public UITextureFromAssetBundle sprite_RuneBigItem;
    public GameObject rune;
    public GameObject rune_big;
    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    public GameObject FxTrans;
    public GameObject FxPrefab;

    public GameObject sprite_Select;
    public GameObject sprite_gray;

    public int Card_Index;

    private HeroInfo m_heroInfo;
    public HeroInfo HeroInfo
    {
        get { return m_heroInfo; }
        set
        {
            // The field is set before UpdateHeroInfo runs, because that method reads m_heroInfo.
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }

    private RuneInfo m_runeInfo;
    public RuneInfo runeInfo
    {
        get { return m_runeInfo; }
        set
        {
            m_runeInfo = value;
            UpdateRuneInfo();
        }
    }

    void Awake()
    {

        // Both overlays start hidden until ShowSelected is called.
        sprite_Select.SetActive(false);
        sprite_gray.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {
        Quaternion q = this.gameObject.transform.localRotation;
        Vector3 e = q.eulerAngles;
        // The front shows while the Y angle is at most 90 or at least 270. For example, at 180
        // (the tween's start) the back shows, and once the angle passes below 90 toward 0 the
        // front shows.
        if (e.y <= 90.0f || this.gameObject.transform.localRotation.eulerAngles.y >= 270.0f)
        {
            Back.SetActive(false);
            Front.SetActive(true);
        }
        else
        {
            Front.SetActive(false);
            Back.SetActive(true);
        }

    }
    void Onfinished()
    {
        Front.SetActive(false);
        Back.SetActive(true);
    }

    void UpdateHeroInfo()
    {
        // A null hero leaves the card as it was.
        if (m_heroInfo != null)
        {
            Item_Rune.SetActive(false);
            Item_Hero.SetActive(true);
            label_Name.text = m_heroInfo.Name;
            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            // The essence step is cast to int and then to byte before it is passed to the class
            // icon.
            ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)(int)m_heroInfo.EssenceStemp_Step);
        }
    }

    void UpdateRuneInfo()
    {
        if (m_runeInfo != null)
        {
            Item_Hero.SetActive(false);
            Item_Rune.SetActive(true);
            label_Name.text = m_runeInfo.Name;
            // Gold runes use the big sprite and class icon; every other rune type uses the small
            // ones. Whichever group does not apply is hidden, so only one is active.
            if (m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
            {
                // Calls to SetActive are skipped when the object is already in the requested
                // state.
                if (rune.activeSelf)
                {
                    rune.SetActive(false);
                }
                sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                runeClass_big.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass_big.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
                if (!rune_big.activeSelf)
                {
                    rune_big.SetActive(true);
                }
            }
            else
            {
                if (rune_big.activeSelf)
                {
                    rune_big.SetActive(false);
                }
                sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
                runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
                runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
                if (!rune.activeSelf)
                {
                    rune.SetActive(true);
                }
            }

        }
    }

    public void OpenCard(bool i_flag)
    {
        if (i_flag)
        {
            TweenRotation(true);
        }
        else
        {
            TweenRotation(false);
        }
    }

    private void TweenRotation(bool i_bActive)
    {
        // The sound plays only when opening the card.
        if (i_bActive)
            AudioManager.instance.PlayOneShot(2, "enchant_success_normal", true);

        TweenRotation tweenRotation_ = base.gameObject.GetComponent<TweenRotation>();
        // Reset comes first so that the new from and to values apply to a fresh run.
        tweenRotation_.Reset();
        tweenRotation_.method = UITweener.Method.EaseInOut;
        tweenRotation_.from = new Vector3(0, 180, 0);
        tweenRotation_.to = new Vector3(0, 0, 0);
        // Playing forward turns the card from 180 to 0 degrees, to its front; Play(false) runs the
        // same tween in reverse.
        tweenRotation_.Play(i_bActive);

        if (i_bActive)
            tweenRotation_.onFinished = OnFinished;
        else
            tweenRotation_.onFinished = null;
    }

    void OnFinished(UITweener tween)
    {
    }

    void OnClick_Detail()
    {

    }

    void OnClick_SelectCard()
    {
        // If the touch lock cannot be taken, the click is ignored.
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // The selection panel is told first, then a popup opens; a card holding both a hero and a
        // rune would open both popups.
        PanelRoot.Get<UIPanel_SelectPackage>().OnSelectedItem(this);

        if (m_heroInfo != null)
        {
            PanelRoot.Show<UIPanel_HeroInfo_Gacha_Popup>().heroInfo = m_heroInfo;
        }
        if (m_runeInfo != null)
        {
            UIPanel_RunePackageInfo_Popup runeInfoPopup = PanelRoot.Show<UIPanel_RunePackageInfo_Popup>();
            runeInfoPopup.runeInfo = m_runeInfo;
        }

    }

    public void ShowSelected()
    {
        sprite_Select.SetActive(true);
    }

    /// <summary>
    /// Clears the highlight that ShowSelected turned on.
    /// </summary>
    public void ShowGray()
    {
        sprite_Select.SetActive(false);
    }

}
