/// <summary>
/// Cash service proxy: gem purchases and the platform balance go encrypted through SP_CALL_RAW; the purchase summary is a plain call.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Web.Services.WebServiceBindingAttribute(Name="CashSoap", Namespace="http://dev.cash.example:7069")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Cash : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private Shd shdValueField;
    
    public Cash() {
        this.Url = "http://203.0.113.10:7095/Service/v22/Cash.asmx";
    }
    
    public EShd EShdValue {
        get {
            return this.eShdValueField;
        }
        set {
            this.eShdValueField = value;
        }
    }
    
    public Shd ShdValue {
        get {
            return this.shdValueField;
        }
        set {
            this.shdValueField = value;
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.cash.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.cash.example:7069", ResponseNamespace="http://dev.cash.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] SP_CALL_RAW([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inputBinary, string methodName) {
        object[] results = this.Invoke("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName});
        return ((byte[])(results[0]));
    }
    
    public System.IAsyncResult BeginSP_CALL_RAW(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName}, callback, asyncState);
    }
    
    public byte[] EndSP_CALL_RAW(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((byte[])(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.cash.example:7069/P_ITEM_BILLING_PURCHASE_SUMMARY_R", RequestNamespace="http://dev.cash.example:7069", ResponseNamespace="http://dev.cash.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_item_billing_purchase_summary_r P_ITEM_BILLING_PURCHASE_SUMMARY_R(i_item_billing_purchase_summary_r input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_SUMMARY_R", new object[] {
                    input});
        return ((o_item_billing_purchase_summary_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_SUMMARY_R(i_item_billing_purchase_summary_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_SUMMARY_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_summary_r EndP_ITEM_BILLING_PURCHASE_SUMMARY_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_summary_r)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.cash.example:7069/P_ITEM_BILLING_PURCHASE_BY_GEM", RequestNamespace="http://dev.cash.example:7069", ResponseNamespace="http://dev.cash.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_item_billing_purchase_by_gem P_ITEM_BILLING_PURCHASE_BY_GEM(i_item_billing_purchase_by_gem input) {
        object[] results = this.Invoke("P_ITEM_BILLING_PURCHASE_BY_GEM", new object[] {
                    input});
        return ((o_item_billing_purchase_by_gem)(results[0]));
    }
    
    public System.IAsyncResult BeginP_ITEM_BILLING_PURCHASE_BY_GEM(i_item_billing_purchase_by_gem input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_ITEM_BILLING_PURCHASE_BY_GEM", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_item_billing_purchase_by_gem EndP_ITEM_BILLING_PURCHASE_BY_GEM(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_item_billing_purchase_by_gem)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.cash.example:7069/GopGetBalance", RequestNamespace="http://dev.cash.example:7069", ResponseNamespace="http://dev.cash.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public GetBalanceResponse GopGetBalance(GetBalanceRequest input) {
        object[] results = this.Invoke("GopGetBalance", new object[] {
                    input});
        return ((GetBalanceResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginGopGetBalance(GetBalanceRequest input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GopGetBalance", new object[] {
                    input}, callback, asyncState);
    }
    
    public GetBalanceResponse EndGopGetBalance(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((GetBalanceResponse)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.cash.example:7069/GopSendPointDebug", RequestNamespace="http://dev.cash.example:7069", ResponseNamespace="http://dev.cash.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public SendPointResponse GopSendPointDebug(SendPointRequest input) {
        object[] results = this.Invoke("GopSendPointDebug", new object[] {
                    input});
        return ((SendPointResponse)(results[0]));
    }
    
    public System.IAsyncResult BeginGopSendPointDebug(SendPointRequest input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GopSendPointDebug", new object[] {
                    input}, callback, asyncState);
    }
    
    public SendPointResponse EndGopSendPointDebug(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((SendPointResponse)(results[0]));
    }
}
