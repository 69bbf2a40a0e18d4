/*
 * Shows an avatar's name, HP bar, a lagging damage bar and skill effects. Assigning a non-null
 * avatar activates the object, fills both bars from current HP and starts Coroutine_AvatarStatus.
 * Each frame, that coroutine restarts the damage-bar animation when the HP bar differs from
 * hpRate, and it hides the object once the avatar dies.
 */
using System.Collections;
using UnityEngine;

public class UIAvatarStatus : MonoBehaviour
{
	public UILabel nameLabel;

	public UIProgressDefault hpProgressBar;

	public UISlider hpDamageProgressBar;

	public UISkillEffectStatus skillEffectStatus;

	private Avatar m_avatar;

	public Avatar avatar
	{
		get
		{
			return m_avatar;
		}
		set
		{
			m_avatar = value;
			// Assigning null only clears the field; the UI is left as it was.
			if (null == m_avatar)
			{
				return;
			}
			base.gameObject.SetActive(value: true);
			skillEffectStatus.formula = m_avatar.formula;
			hpProgressBar.MaxValue = avatar.formula.currentStatus.maxHp;
			hpProgressBar.Value = avatar.formula.currentStatus.hp;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			StartCoroutine(Coroutine_AvatarStatus());
		}
	}

	private IEnumerator Coroutine_AvatarStatus()
	{
		nameLabel.text = avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
		while (!avatar.formula.isDead)
		{
			if (hpProgressBar.sliderValue != avatar.formula.currentStatus.hpRate)
			{
				// Name-based stop and start replaces a running bar animation instead of stacking a
				// second one.
				StopCoroutine("Coroutine_UpdateDamageProgressBar");
				StartCoroutine("Coroutine_UpdateDamageProgressBar");
			}
			skillEffectStatus.Build_SkillEffect();
			yield return new WaitForEndOfFrame();
		}
		base.gameObject.SetActive(value: false);
	}

	private IEnumerator Coroutine_UpdateDamageProgressBar()
	{
		// A rise of more than 1% (healing) snaps both bars to the new rate with no animation.
		if (0.01f < avatar.formula.currentStatus.hpRate - hpProgressBar.sliderValue)
		{
			hpProgressBar.sliderValue = avatar.formula.currentStatus.hpRate;
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			yield break;
		}
		bool isWait = false;
		// A drop of more than 5% holds the damage bar at the old value and waits 0.2 s before it
		// shrinks.
		if (0.05f < hpProgressBar.sliderValue - avatar.formula.currentStatus.hpRate)
		{
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue;
			isWait = true;
		}
		hpProgressBar.MaxValue = avatar.formula.currentStatus.maxHp;
		hpProgressBar.Value = avatar.formula.currentStatus.hp;
		if (isWait)
		{
			yield return new WaitForSeconds(0.2f);
		}
		foreach (float factor in Loops.LinearFactor(0.5f, 1f))
		{
			float gap = hpDamageProgressBar.sliderValue - hpProgressBar.sliderValue;
			// Each frame sets the damage bar to the HP value plus (1 - factor) of the remaining
			// gap, so it trails the HP bar.
			hpDamageProgressBar.sliderValue = hpProgressBar.sliderValue + (1f - factor) * gap;
			yield return new WaitForEndOfFrame();
		}
	}
}
