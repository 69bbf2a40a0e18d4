/// <summary>
/// Quest service proxy: quest progress and rewards, all sent encrypted through SP_CALL_RAW.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Web.Services.WebServiceBindingAttribute(Name="QuestSoap", Namespace="http://dev.quest.example:7069")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Quest : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private Shd shdValueField;
    
    public Quest() {
        this.Url = "http://203.0.113.10:7095/Service/v22/Quest.asmx";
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
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/P_QUEST_PROGRESS_U_10", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_u_10 P_QUEST_PROGRESS_U_10(i_quest_progress_u_10 input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_U_10", new object[] {
                    input});
        return ((o_quest_progress_u_10)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_U_10(i_quest_progress_u_10 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_U_10", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_u_10 EndP_QUEST_PROGRESS_U_10(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_u_10)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/P_QUEST_PROGRESS_C_5", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_c_5 P_QUEST_PROGRESS_C_5(i_quest_progress_c_5 input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_C_5", new object[] {
                    input});
        return ((o_quest_progress_c_5)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_C_5(i_quest_progress_c_5 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_C_5", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_c_5 EndP_QUEST_PROGRESS_C_5(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_c_5)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/P_QUEST_PROGRESS_R", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_r P_QUEST_PROGRESS_R(i_quest_progress_r input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_R", new object[] {
                    input});
        return ((o_quest_progress_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_R(i_quest_progress_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_r EndP_QUEST_PROGRESS_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_r)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/P_QUEST_PROGRESS_D", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_progress_d P_QUEST_PROGRESS_D(i_quest_progress_d_v19 input) {
        object[] results = this.Invoke("P_QUEST_PROGRESS_D", new object[] {
                    input});
        return ((o_quest_progress_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_PROGRESS_D(i_quest_progress_d_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_PROGRESS_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_progress_d EndP_QUEST_PROGRESS_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_progress_d)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/P_QUEST_COMPLETE_R", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_complete_r P_QUEST_COMPLETE_R(i_quest_complete_r input) {
        object[] results = this.Invoke("P_QUEST_COMPLETE_R", new object[] {
                    input});
        return ((o_quest_complete_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_COMPLETE_R(i_quest_complete_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_COMPLETE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_complete_r EndP_QUEST_COMPLETE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_complete_r)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.quest.example:7069/P_QUEST_CHAR_ILLUST_PROGRESS_D", RequestNamespace="http://dev.quest.example:7069", ResponseNamespace="http://dev.quest.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_quest_char_illust_progress_d P_QUEST_CHAR_ILLUST_PROGRESS_D(i_quest_char_illust_progress_d input) {
        object[] results = this.Invoke("P_QUEST_CHAR_ILLUST_PROGRESS_D", new object[] {
                    input});
        return ((o_quest_char_illust_progress_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_QUEST_CHAR_ILLUST_PROGRESS_D(i_quest_char_illust_progress_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_QUEST_CHAR_ILLUST_PROGRESS_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_quest_char_illust_progress_d EndP_QUEST_CHAR_ILLUST_PROGRESS_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_quest_char_illust_progress_d)(results[0]));
    }
}
