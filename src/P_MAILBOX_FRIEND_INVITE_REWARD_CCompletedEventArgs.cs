using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public class P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_mailbox_friend_invite_reward_c Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_mailbox_friend_invite_reward_c)results[0];
		}
	}

	internal P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
