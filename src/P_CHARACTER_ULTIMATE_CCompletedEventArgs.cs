using System.Diagnostics;
using System.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public class P_CHARACTER_ULTIMATE_CCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal P_CHARACTER_ULTIMATE_CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public o_ultimate_crush Result
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (o_ultimate_crush)(this.results[0]);
        }
    }
}
