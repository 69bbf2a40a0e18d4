using System.Diagnostics;
using System.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public class P_CHARACTER_SOUL_STONE_GCompletedEventArgs : AsyncCompletedEventArgs
{

    private object[] results;

    internal P_CHARACTER_SOUL_STONE_GCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public o_soul_stone_gacha Result
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (o_soul_stone_gacha)(this.results[0]);
        }
    }
}
