using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[DesignerCategory("code")]
[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
public class P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_mailbox_update_nickname_d Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_mailbox_update_nickname_d)results[0];
		}
	}

	internal P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
