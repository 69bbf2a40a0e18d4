/*
 * Takes a coupon code, sends it through MailManager and, on success, refreshes mail, shows a
 * success message and hides the panel. The bClick flag blocks repeat submits until the request has
 * finished on every path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/Panel_Coupon", "Anchor_Center" )]
public class UIPanel_Coupon : MonoBehaviour
{
	public UIInput input_Coupon;

	bool bClick = false;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Coupon>( this );
		UndoRoot.StackCommand( this, OnClick_Exit );
	}

	void Start()
	{
		
	}

	void OnClick_Confirm()
	{
		if (bClick == true)
			return;

		// The flag is set before validation so that taps arriving while the coroutine runs are
		// ignored. Each exit path clears it again.
		bClick = true;
		
		if (string.IsNullOrEmpty(input_Coupon.text) == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Coupon.Msg1");
			bClick = false;
			return;
		}

		StartCoroutine(Coroutine_CouponReward());
	}

	void OnClick_Exit()
	{
		bClick = false;
		PanelRoot.Hide( this );
	}



	IEnumerator Coroutine_CouponReward()
	{
		string couponNum = input_Coupon.text;

		yield return StartCoroutine(MailManager.instance.Coroutine_FttCouponReward(couponNum));

		// On failure, the flag is cleared, the panel stays open and no message is shown here.
		if (MailManager.instance.RewardCheker == true)
		{
			yield return StartCoroutine(MailManager.instance.Coroutine_MailCheck(true));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Coupon.Success");
			bClick = false;
			PanelRoot.Hide(this);
		}
		else
		{
			bClick = false;
		}
	
	}
}
