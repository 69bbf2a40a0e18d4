using System;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

[DesignerCategory("code")]
[DebuggerStepThrough]
[GeneratedCode("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_VIP_DAILY_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_mailbox_vip_daily_reward_c Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_mailbox_vip_daily_reward_c)results[0];
		}
	}

	internal P_MAILBOX_VIP_DAILY_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
