using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DesignerCategory("code")]
[DebuggerStepThrough]
public class ReadPackageListCompletedEventArgs : AsyncCompletedEventArgs
{
	private object[] results;

	public PackageList Result
	{
		get
		{
			RaiseExceptionIfNecessary();
			return (PackageList)results[0];
		}
	}

	internal ReadPackageListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
		: base(exception, cancelled, userState)
	{
		this.results = results;
	}
}
