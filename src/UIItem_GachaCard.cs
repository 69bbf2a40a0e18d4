/*
 * Drives one flip card in a reward reveal: assigning heroInfo or runeInfo fills in the card face,
 * OpenCard starts a rotation tween around Y, and each frame a rune card swaps Back for Front once
 * its rotation passes 90 degrees. A hero card is forced face-up as soon as its info is set. A rune
 * card starts on its back and is turned by OpenCard(true), which also plays a sound and spawns an
 * effect when the tween ends. Refresh puts the card back unrotated and back-facing so it can be
 * reused.
 */
using UnityEngine;
using Protocol_Item_Info;
using Protocol_Rune;

public class UIItem_GachaCard : MonoBehaviour {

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
    
    public GameObject Sprite_New;
    
    HeroInfo m_heroInfo = null;
    /// <summary>
    /// Setting this redraws the hero face at once; setting null leaves the old visuals, because
    /// UpdateHeroInfo does nothing on null.
    /// </summary>
    public HeroInfo heroInfo
    {
        get { return m_heroInfo; }
        set 
        {   
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }
    

    RuneInfo m_runeInfo = null;

    /// <summary>
    /// Same pattern as heroInfo: the setter stores the value and redraws the rune face, and null
    /// changes nothing on screen.
    /// </summary>
    public RuneInfo runeInfo
    {
        get { return m_runeInfo; }
        set
        {
            m_runeInfo = value;
            UpdateRuneInfo();
        }
    }



	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // The front/back swap runs only while a rune is assigned. During the 0 to 179 degree
	    // tween, Back shows below y = 90 and Front shows from 90 on.
	    if(runeInfo != null)
        {
            if (this.gameObject.transform.localRotation.eulerAngles.y >= 90)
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
	}

    void UpdateHeroInfo()
    {
        if (m_heroInfo != null)
        {
            Item_Rune.SetActive(false);
            Item_Hero.SetActive(true);
            Back.SetActive(false);
            Front.SetActive(true);
            // Front's own rotation is cleared as well, so the hero face is not drawn tilted from
            // an earlier flip.
            Front.transform.localRotation = Quaternion.identity;

            // The New badge is hidden when the hero's index is already in
            // UIPanel_Rooting_Heroes_Popup.BeforIllustList, and shown otherwise.
            if (UIPanel_Rooting_Heroes_Popup.BeforIllustList.Contains((int)m_heroInfo.index))
            {
                Sprite_New.SetActive(false);
            }
            else
            {
                Sprite_New.SetActive(true);
            }
            
            label_Name.text = m_heroInfo.Name;

            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            // The class icon is set with step 0 here, not with the hero's own EssenceStemp_Step.
            ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, 0);

        }
    }

    void UpdateRuneInfo()
    {
        if(m_runeInfo != null)
        {
            Item_Hero.SetActive(false);
            Item_Rune.SetActive(true);

            label_Name.text = m_runeInfo.Name;
            // Gold runes use the big rune visual and every other type uses the normal one. The
            // other visual is switched off first, so only one is active at a time.
            if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
            {
                if (rune.activeSelf)
                {
                    rune.SetActive(false);
                }
                
                sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass_big.RuneClassMax = (int)(m_runeInfo.recordRuneInfo.ClassMax);
                runeClass_big.RuneClass = (int)(m_runeInfo.recordRuneInfo.Class);

                if (!rune_big.activeSelf)
                {
                    rune_big.SetActive(true);
                }
                
            }
            else
            {
                if(rune_big.activeSelf)
                {
                    rune_big.SetActive(false);
                }

                sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

                runeClass.RuneClassMax = (int)(m_runeInfo.recordRuneInfo.ClassMax);
                runeClass.RuneClass = (int)(m_runeInfo.recordRuneInfo.Class);

                if (!rune.activeSelf)
                {
                    rune.SetActive(true);
                }
                
            }
        }
    }

    public void OpenCard(bool i_flag)
    {
        if(i_flag)
        {
            // Opening tweens only when no hero is assigned, because a hero card is already
            // face-up. Closing always plays the tween backward.
            if(m_heroInfo == null)
            {
                TweenRotation(true);
            }
        }
        else
        {
            TweenRotation(false);
        }
    }

    void TweenRotation(bool i_bActive)
    {
        if (i_bActive)
        {
            AudioManager.instance.PlayOneShot(AudioManager.SOURCE_INDEX.UI, "enchant_success_normal", true);
        }

        // Reset restarts the tween before it is reconfigured. Play(true) then runs from 0 to 179
        // degrees, and Play(false) runs back toward 0.
        TweenRotation tweenRotation = this.gameObject.GetComponent<TweenRotation>();
        tweenRotation.Reset();
        tweenRotation.method = UITweener.Method.EaseInOut;
        tweenRotation.from = new Vector3(0, 0, 0);
        tweenRotation.to = new Vector3(0, 179, 0);
        tweenRotation.Play(i_bActive);

        // The finish callback is attached only for an opening flip, so only a completed forward
        // turn spawns the effect. Clearing it on close stops a reverse tween from spawning one.
        if (i_bActive)
        {
            tweenRotation.onFinished = OnFinished;
        }
        else
        {
            tweenRotation.onFinished = null;
        }
    }

   
    public void ShowHeroSimpleInfo()
    {
        // IsUseGem is set on the popup before its hero is assigned, and the popup is then placed
        // at z = -100.
        PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>().IsUseGem = true;
        PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>().heroInfo = m_heroInfo;
        PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>().transform.localPosition = new Vector3(0,0,-100);
    }


    void OnFinished(UITweener tween)
    {
        // Each completed opening adds a new effect instance at FxTrans and parents it there.
        // Nothing here removes earlier instances.
        GameObject gobj = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        gobj.transform.parent = FxTrans.transform;
    }

    public void Refresh()
    {
        // This matches what Update chooses at y = 0 for a rune card: the card sits unrotated with
        // Back showing.
        this.gameObject.transform.localRotation = Quaternion.identity;
        Front.SetActive(false);
        Back.SetActive(true);
    }

	
}
