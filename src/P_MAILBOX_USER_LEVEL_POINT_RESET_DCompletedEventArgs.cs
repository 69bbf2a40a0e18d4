using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public class P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_mailbox_user_level_point_reset_d Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_mailbox_user_level_point_reset_d)results[0];
		}
	}

	internal P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
