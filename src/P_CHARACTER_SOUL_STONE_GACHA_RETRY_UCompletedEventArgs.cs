using System.Diagnostics;
using System.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[GeneratedCode("wsdl", "4.0.30319.18020")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public class P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public o_soul_stone_gacha_retry_u Result
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (o_soul_stone_gacha_retry_u)(this.results[0]);
        }
    }
}
