/*
 * Shows an avatar's HP bar and type icon above its head for a limited time. Start waits for the
 * player avatar, switches the bar sprite for avatars in the player's Group, then starts
 * Coroutine_Update, which hides both widgets and calls Update_HpProgress every frame.
 * ShowHpProgress sets the countdown and turns the widgets on; Update_HpProgress moves them,
 * refreshes the bar and hides them when the countdown reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_AvatarHUD : MonoBehaviour
{
    public Avatar avatar;
    public tk2dSprite typeSprite;
    public tk2dUIProgressBar hpProgressBar;

    /// <summary>
    /// Seconds left to show the widgets; zero makes Update_HpProgress return at once.
    /// </summary>
    protected float m_fShowHpProgressTime;

    public bool DontShow { get; set; }

    //---------------------------------------------------------------------------------------
    private IEnumerator Start()
    {
        // The Group comparison below needs the player avatar, so this polls once per frame until
        // it exists.
        while (null == AvatarManager.instance.avatarPlayer)
            yield return new WaitForEndOfFrame();

        if(avatar.Group == AvatarManager.instance.avatarPlayer.Group)
        {
            hpProgressBar.slicedSpriteBar.spriteId = hpProgressBar.slicedSpriteBar.GetSpriteIdByName("gage_st_02");
        }

        StartCoroutine(Coroutine_Update());
    }

    protected virtual IEnumerator Coroutine_Update()
    {
        hpProgressBar.gameObject.SetActive(false);
        typeSprite.gameObject.SetActive(false);

        while (true)
        {
            Update_HpProgress();

            yield return new WaitForEndOfFrame();
        }
    }

    protected virtual void Update_HpProgress()
    {
        if (m_fShowHpProgressTime == 0f)
            return;

        if (typeSprite.spriteId != typeSprite.GetSpriteIdByName(avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName))
            typeSprite.spriteId = typeSprite.GetSpriteIdByName(avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName);

        // 아바타 머리위 위치 구함.
        Vector3 temp = avatar.transform.position;
        temp.y += avatar.height;
        temp = Camera.main.WorldToScreenPoint(temp);
        temp.z = 0;

        // Maps screen pixels to a 1280x720 space; on a 1920x1080 screen, x = 960 becomes 640.
        temp.x = (temp.x / Screen.width) * 1280f;
        temp.y = (temp.y / Screen.height) * 720f;

        transform.position = temp;
        hpProgressBar.Value = avatar.formula.currentStatus.hpRate;

        // The clamp also caps any longer show time at 10: ShowHpProgress(15) drops to 10 on the
        // first update.
        m_fShowHpProgressTime = Mathf.Clamp(m_fShowHpProgressTime - Time.deltaTime, 0f, 10f);

        if (m_fShowHpProgressTime == 0f)
        {
            hpProgressBar.gameObject.SetActive(false);
            typeSprite.gameObject.SetActive(false);
        }
    }

    public virtual void ShowHpProgress(float i_fShowTime)
    {
        // Unity's overloaded equality makes this true once the component is destroyed, so calls
        // after destruction do nothing.
        if (this == null)
            return;

        if (DontShow)
            return;

        m_fShowHpProgressTime = i_fShowTime;

        // Widgets are only switched on for a positive time.
        if(m_fShowHpProgressTime > 0f)
        {
            if (hpProgressBar != null) hpProgressBar.gameObject.SetActive(true);
            if (typeSprite != null) typeSprite.gameObject.SetActive(true);
        }
    }

    public virtual void HideHpProgress()
    {
        if (this == null)
            return;

        if (hpProgressBar != null) hpProgressBar.gameObject.SetActive(false);
        if (typeSprite != null) typeSprite.gameObject.SetActive(false);
    }

    public void RestartHUD()
    {
        StartCoroutine(Coroutine_Update());
    }
}
