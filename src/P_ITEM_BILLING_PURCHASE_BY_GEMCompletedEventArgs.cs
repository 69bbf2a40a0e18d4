using System;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    
    internal P_ITEM_BILLING_PURCHASE_BY_GEMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public o_item_billing_purchase_by_gem Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((o_item_billing_purchase_by_gem)(this.results[0]));
        }
    }
}
