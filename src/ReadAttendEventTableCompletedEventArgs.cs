using System;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

[DebuggerStepThrough]
[GeneratedCode("wsdl", "4.0.30319.18020")]
[DesignerCategory("code")]
public class ReadAttendEventTableCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public o_ReadAttendEventInfo Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (o_ReadAttendEventInfo)results[0];
		}
	}

	internal ReadAttendEventTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
