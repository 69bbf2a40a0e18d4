using System.Diagnostics;
using System.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[DesignerCategory("code")]
[DebuggerStepThrough]
[GeneratedCode("wsdl", "4.0.30319.18020")]
public class P_NICK_NAME_CHECKCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal P_NICK_NAME_CHECKCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public o_nick_name_check Result
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (o_nick_name_check)(this.results[0]);
        }
    }
}
