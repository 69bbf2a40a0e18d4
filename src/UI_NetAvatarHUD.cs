/*
 * Health bar widget for a networked avatar, extending the base avatar HUD with an MP bar.
 * Coroutine_Update polls at each frame end and skips frames while the avatar is missing or
 * destroyed. Update_HpProgress refreshes the type icon, places the widget above the avatar in
 * 1280x720 space, sets HP and MP, and counts down the show timer. When the timer reaches zero it
 * hides the widgets. ShowHpProgress and HideHpProgress switch the three widgets on and off.
 */
using UnityEngine;
using System.Collections;

public class UI_NetAvatarHUD : UI_AvatarHUD
{
	public Avatar_Net	avatarNet		= null;
	public tk2dUIProgressBar mpProgressBar	= null;

    protected override IEnumerator Coroutine_Update()
    {
        while (true)
        {
            if (null == avatar || avatar.IsDestroyed())
            {
                yield return new WaitForEndOfFrame();
                continue;
            }

            Update_HpProgress();

            yield return new WaitForEndOfFrame();
        }
    }

    protected override void Update_HpProgress()
    {
        // A zero timer means the widgets are hidden, so no positioning or bar updates happen.
        if (m_fShowHpProgressTime == 0f) return;

        // Ÿϵ 缳.
        if (typeSprite.spriteId != typeSprite.GetSpriteIdByName(avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName))
        {
            // Reassigns the icon only when the hero's icon name maps to a different sprite id.
            typeSprite.spriteId = typeSprite.GetSpriteIdByName(avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName);
        }

        Vector3 pos = avatar.transform.position;
        pos.y = pos.y + avatar.height;
        // Scales the head height rather than adding a margin, so a top at y 2.0 becomes 2.05, and
        // taller avatars get a larger gap.
        pos.y = pos.y * 1.025f;
        pos = Camera.main.WorldToScreenPoint(pos);
        pos.z = 0f;
        pos.x = (pos.x / Screen.width) * 1280f;
        pos.y = (pos.y / Screen.height) * 720f;
        this.transform.position = pos;
        hpProgressBar.Value = avatar.formula.currentStatus.hpRate;
		mpProgressBar.Value = avatarNet.netFormula.mpRate;

        // The clamp at 0 lets the equality test below fire exactly once the time runs out.
        m_fShowHpProgressTime = Mathf.Clamp(m_fShowHpProgressTime - Time.deltaTime, 0f, 100000f);

        // ð ٵǸ.
        if (m_fShowHpProgressTime == 0f)
        {
			if( null != hpProgressBar )
	            hpProgressBar.gameObject.SetActive(false);
			if( null != typeSprite )
            	typeSprite.gameObject.SetActive(false);
			if( null != mpProgressBar )
				mpProgressBar.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Any requested time under 1000, including 0 or negative, becomes 100000. A 3 s request
    /// therefore keeps the bars up until they are hidden. Values of 1000 or more are used as given.
    /// </summary>
    public override void ShowHpProgress(float i_fShowTime)
    {
        // Unity overloads == so this is true for a destroyed component, which makes the call a
        // no-op.
        if (null == this)
            return;

        if (DontShow) return;

        if (i_fShowTime < 1000.0f)
            i_fShowTime = 100000.0f;

        m_fShowHpProgressTime = i_fShowTime;
        if (m_fShowHpProgressTime > 0f)
        {
			if( null != hpProgressBar )
	            hpProgressBar.gameObject.SetActive(true);
			if( null != typeSprite )
            	typeSprite.gameObject.SetActive(true);
			if( null != mpProgressBar )
				mpProgressBar.gameObject.SetActive(true);
        }
    }

    public override void HideHpProgress()
    {
        if (null == this)
            return;

		if( null != hpProgressBar )
        	hpProgressBar.gameObject.SetActive(false);
		if( null != typeSprite )
        	typeSprite.gameObject.SetActive(false);
		if( null != mpProgressBar )
			mpProgressBar.gameObject.SetActive(false);
    }
}
