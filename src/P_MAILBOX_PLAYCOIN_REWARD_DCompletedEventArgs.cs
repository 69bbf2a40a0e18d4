using System;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

[DebuggerStepThrough]
[DesignerCategory("code")]
[GeneratedCode("wsdl", "4.0.30319.18020")]
public class P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_mailbox_playcoin_reward_d Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_mailbox_playcoin_reward_d)results[0];
		}
	}

	internal P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
