using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[DebuggerStepThrough]
[GeneratedCode("wsdl", "4.0.30319.18020")]
[DesignerCategory("code")]
public class FTT_MAILBOX_COUPON_REWARDCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_ftt_mailbox_coupon_reward_c Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_ftt_mailbox_coupon_reward_c)results[0];
		}
	}

	internal FTT_MAILBOX_COUPON_REWARDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
