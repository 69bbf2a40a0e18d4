/*
 * Pops up a kill-streak notice with the kill count and bonus experience, fades it in, holds it,
 * fades it out and deactivates itself. NoticeMassacre is the entry point: it stops any running
 * notice, activates the object and starts the coroutine, so a new notice restarts the animation
 * instead of overlapping the old one.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


public class UINotice_Massacre : MonoBehaviour
{
	public UILabel killCountLabel;
	public UILabel bonusLabel;
	
	public PlaySoundOneShot noticeSound;
	
	public float lifeTime = 2.0f;
	
	
	List<UIWidget> listWidget = new List<UIWidget>();
	
	
	void Start()
	{
		// Child widgets are collected once in Start, so widgets added later are not faded.
		listWidget.AddRange(this.GetComponentsInChildren<UIWidget>());
	}
	
	IEnumerator Coroutine_NoticeMassacre(int i_iKillCount, int i_iBonusExp)
	{
		for(int widgetIndex = 0; widgetIndex < listWidget.Count; widgetIndex++)
		{
			listWidget[widgetIndex].alpha = 0.0f;
		}
		
		killCountLabel.text = string.Format(LocaleString.Find("Level.Notice.Massacre.KillCount"), i_iKillCount);
		bonusLabel.text = string.Format(LocaleString.Find("Level.Notice.Massacre.Bonus"), i_iBonusExp);
		
		// Each factor from Loops.LinearFactor is applied as alpha to every widget, one step per
		// frame; the fade-out below uses 1 minus the factor.
		foreach(float factor in Loops.LinearFactor(0.1f, 1.0f))
		{
			foreach(UIWidget widget in listWidget)
			{
				widget.alpha = factor;
			}
			
			yield return new WaitForEndOfFrame();
		}

		
		if(null != noticeSound)
		{
			noticeSound.Play();
		}		
		
		
		// The notice stays fully visible for lifeTime seconds after the sound, 2 by default.
		yield return new WaitForSeconds(lifeTime);
		
		
		foreach(float factor in Loops.LinearFactor(0.2f, 1.0f))
		{
			for(int widgetIndex = 0; widgetIndex < listWidget.Count; widgetIndex++)
			{
				listWidget[widgetIndex].alpha = 1.0f-factor;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		gameObject.SetActive(false);
	}
	
	public void NoticeMassacre(int i_iKillCount, int i_iBonusExp)
	{
		StopAllCoroutines();
		
		gameObject.SetActive(true);
		
		StartCoroutine(Coroutine_NoticeMassacre(i_iKillCount, i_iBonusExp));
	}
}
