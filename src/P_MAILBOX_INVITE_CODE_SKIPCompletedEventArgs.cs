using System;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public class P_MAILBOX_INVITE_CODE_SKIPCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_mailbox_invite_code_skip Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_mailbox_invite_code_skip)results[0];
		}
	}

	internal P_MAILBOX_INVITE_CODE_SKIPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
