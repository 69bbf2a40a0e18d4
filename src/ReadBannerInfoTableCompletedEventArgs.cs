using System.Diagnostics;
using System.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[DebuggerStepThrough]
[DesignerCategory("code")]
[GeneratedCode("wsdl", "4.0.30319.18020")]
public class ReadBannerInfoTableCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal ReadBannerInfoTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public BannerInfo[] Result
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (BannerInfo[])(this.results[0]);
        }
    }
}
