using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="CommunitySoap", Namespace="http://dev.community.example:7069")]
public class Community : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback GetPushServerOperationCompleted;
    
    private EShd eShdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;

    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback P_USER_LOGINOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_USER_CREATEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_USER_METADATA_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_SEARCH_NICKNAMEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_REQUEST_ADDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_REQUEST_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_REQUEST_DELETEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_DELETEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_READ_RECOMMEND_USEROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_TAG_CUOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_TAG_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_READ_PLATFORM_v24OperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_SENDED_REQUEST_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_SENDED_REQUEST_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_INVITE_GAME_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_INVITE_GAME_CUOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_BATTLE_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_BATTLE_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CURRENT_PARTY_CHAR_INFOS_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_FRIEND_HELP_REWARD_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_USER_UPDATE_NICKNAMEOperationCompleted;
    
    public Community() {
        this.Url = "http://203.0.113.10:7095/Service/v25/Community.asmx";
    }
    
    public event GetPushServerCompletedEventHandler GetPushServerCompleted;
    
    public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;

    public event P_USER_LOGINCompletedEventHandler1 P_USER_LOGINCompleted;
    
    public event P_USER_CREATECompletedEventHandler P_USER_CREATECompleted;
    
    public event P_USER_METADATA_UCompletedEventHandler P_USER_METADATA_UCompleted;
    
    public event P_FRIEND_SEARCH_NICKNAMECompletedEventHandler P_FRIEND_SEARCH_NICKNAMECompleted;
    
    public event P_FRIEND_REQUEST_ADDCompletedEventHandler P_FRIEND_REQUEST_ADDCompleted;
    
    public event P_FRIEND_REQUEST_READCompletedEventHandler P_FRIEND_REQUEST_READCompleted;
    
    public event P_FRIEND_REQUEST_DELETECompletedEventHandler P_FRIEND_REQUEST_DELETECompleted;
    
    public event P_FRIEND_READCompletedEventHandler P_FRIEND_READCompleted;
    
    public event P_FRIEND_DELETECompletedEventHandler P_FRIEND_DELETECompleted;
    
    public event P_READ_RECOMMEND_USERCompletedEventHandler P_READ_RECOMMEND_USERCompleted;
    
    public event P_FRIEND_TAG_CUCompletedEventHandler P_FRIEND_TAG_CUCompleted;
    
    public event P_FRIEND_TAG_RCompletedEventHandler P_FRIEND_TAG_RCompleted;
    
    public event P_FRIEND_READ_PLATFORM_v24CompletedEventHandler P_FRIEND_READ_PLATFORM_v24Completed;
    
    public event P_FRIEND_SENDED_REQUEST_READCompletedEventHandler P_FRIEND_SENDED_REQUEST_READCompleted;
    
    public event P_FRIEND_SENDED_REQUEST_DCompletedEventHandler P_FRIEND_SENDED_REQUEST_DCompleted;
    
    public event P_FRIEND_INVITE_GAME_RCompletedEventHandler P_FRIEND_INVITE_GAME_RCompleted;
    
    public event P_FRIEND_INVITE_GAME_CUCompletedEventHandler P_FRIEND_INVITE_GAME_CUCompleted;
    
    public event P_FRIEND_BATTLE_STARTCompletedEventHandler P_FRIEND_BATTLE_STARTCompleted;
    
    public event P_FRIEND_BATTLE_ENDCompletedEventHandler P_FRIEND_BATTLE_ENDCompleted;
    
    public event P_CURRENT_PARTY_CHAR_INFOS_RCompletedEventHandler P_CURRENT_PARTY_CHAR_INFOS_RCompleted;
    
    public event P_FRIEND_HELP_REWARD_UCompletedEventHandler P_FRIEND_HELP_REWARD_UCompleted;
    
    public event P_USER_UPDATE_NICKNAMECompletedEventHandler1 P_USER_UPDATE_NICKNAMECompleted;
    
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
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/GetPushServer", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_pushserver_info GetPushServer() {
        object[] results = this.Invoke("GetPushServer", new object[0]);
        return ((o_pushserver_info)(results[0]));
    }
    
    public System.IAsyncResult BeginGetPushServer(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetPushServer", new object[0], callback, asyncState);
    }
    
    public o_pushserver_info EndGetPushServer(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_pushserver_info)(results[0]));
    }
    
    public void GetPushServerAsync() {
        this.GetPushServerAsync(null);
    }
    
    public void GetPushServerAsync(object userState) {
        if ((this.GetPushServerOperationCompleted == null)) {
            this.GetPushServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPushServerOperationCompleted);
        }
        this.InvokeAsync("GetPushServer", new object[0], this.GetPushServerOperationCompleted, userState);
    }
    
    private void OnGetPushServerOperationCompleted(object arg) {
        if ((this.GetPushServerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetPushServerCompleted(this, new GetPushServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
    
    public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName) {
        this.SP_CALL_RAWAsync(inputBinary, methodName, null);
    }
    
    public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName, object userState) {
        if ((this.SP_CALL_RAWOperationCompleted == null)) {
            this.SP_CALL_RAWOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSP_CALL_RAWOperationCompleted);
        }
        this.InvokeAsync("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName}, this.SP_CALL_RAWOperationCompleted, userState);
    }
    
    private void OnSP_CALL_RAWOperationCompleted(object arg) {
        if ((this.SP_CALL_RAWCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SP_CALL_RAWCompleted(this, new SP_CALL_RAWCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_USER_LOGIN", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_login P_USER_LOGIN(i_user_login input) {
        object[] results = this.Invoke("P_USER_LOGIN", new object[] {
                    input});
        return ((o_user_login)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_LOGIN(i_user_login input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_LOGIN", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_login EndP_USER_LOGIN(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_login)(results[0]));
    }
    
    public void P_USER_LOGINAsync(i_user_login input) {
        this.P_USER_LOGINAsync(input, null);
    }
    
    public void P_USER_LOGINAsync(i_user_login input, object userState) {
        if ((this.P_USER_LOGINOperationCompleted == null)) {
            this.P_USER_LOGINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_LOGINOperationCompleted);
        }
        this.InvokeAsync("P_USER_LOGIN", new object[] {
                    input}, this.P_USER_LOGINOperationCompleted, userState);
    }
    
    private void OnP_USER_LOGINOperationCompleted(object arg) {
        if ((this.P_USER_LOGINCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_USER_LOGINCompleted(this, new P_USER_LOGINCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_USER_CREATE", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_create P_USER_CREATE(i_user_create input) {
        object[] results = this.Invoke("P_USER_CREATE", new object[] {
                    input});
        return ((o_user_create)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_CREATE(i_user_create input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_CREATE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_create EndP_USER_CREATE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_create)(results[0]));
    }
    
    public void P_USER_CREATEAsync(i_user_create input) {
        this.P_USER_CREATEAsync(input, null);
    }
    
    public void P_USER_CREATEAsync(i_user_create input, object userState) {
        if ((this.P_USER_CREATEOperationCompleted == null)) {
            this.P_USER_CREATEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_CREATEOperationCompleted);
        }
        this.InvokeAsync("P_USER_CREATE", new object[] {
                    input}, this.P_USER_CREATEOperationCompleted, userState);
    }
    
    private void OnP_USER_CREATEOperationCompleted(object arg) {
        if ((this.P_USER_CREATECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_USER_CREATECompleted(this, new P_USER_CREATECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_USER_METADATA_U", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_metadata_u P_USER_METADATA_U(i_user_metadata_u input) {
        object[] results = this.Invoke("P_USER_METADATA_U", new object[] {
                    input});
        return ((o_user_metadata_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_METADATA_U(i_user_metadata_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_METADATA_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_metadata_u EndP_USER_METADATA_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_metadata_u)(results[0]));
    }
    
    public void P_USER_METADATA_UAsync(i_user_metadata_u input) {
        this.P_USER_METADATA_UAsync(input, null);
    }
    
    public void P_USER_METADATA_UAsync(i_user_metadata_u input, object userState) {
        if ((this.P_USER_METADATA_UOperationCompleted == null)) {
            this.P_USER_METADATA_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_METADATA_UOperationCompleted);
        }
        this.InvokeAsync("P_USER_METADATA_U", new object[] {
                    input}, this.P_USER_METADATA_UOperationCompleted, userState);
    }
    
    private void OnP_USER_METADATA_UOperationCompleted(object arg) {
        if ((this.P_USER_METADATA_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_USER_METADATA_UCompleted(this, new P_USER_METADATA_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_SEARCH_NICKNAME", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_search_nickname P_FRIEND_SEARCH_NICKNAME(i_friend_search_nickname input) {
        object[] results = this.Invoke("P_FRIEND_SEARCH_NICKNAME", new object[] {
                    input});
        return ((o_friend_search_nickname)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_SEARCH_NICKNAME(i_friend_search_nickname input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_SEARCH_NICKNAME", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_search_nickname EndP_FRIEND_SEARCH_NICKNAME(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_search_nickname)(results[0]));
    }
    
    public void P_FRIEND_SEARCH_NICKNAMEAsync(i_friend_search_nickname input) {
        this.P_FRIEND_SEARCH_NICKNAMEAsync(input, null);
    }
    
    public void P_FRIEND_SEARCH_NICKNAMEAsync(i_friend_search_nickname input, object userState) {
        if ((this.P_FRIEND_SEARCH_NICKNAMEOperationCompleted == null)) {
            this.P_FRIEND_SEARCH_NICKNAMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_SEARCH_NICKNAMEOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_SEARCH_NICKNAME", new object[] {
                    input}, this.P_FRIEND_SEARCH_NICKNAMEOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_SEARCH_NICKNAMEOperationCompleted(object arg) {
        if ((this.P_FRIEND_SEARCH_NICKNAMECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_SEARCH_NICKNAMECompleted(this, new P_FRIEND_SEARCH_NICKNAMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_REQUEST_ADD", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_request_add P_FRIEND_REQUEST_ADD(i_friend_request_add input) {
        object[] results = this.Invoke("P_FRIEND_REQUEST_ADD", new object[] {
                    input});
        return ((o_friend_request_add)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_REQUEST_ADD(i_friend_request_add input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_REQUEST_ADD", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_request_add EndP_FRIEND_REQUEST_ADD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_request_add)(results[0]));
    }
    
    public void P_FRIEND_REQUEST_ADDAsync(i_friend_request_add input) {
        this.P_FRIEND_REQUEST_ADDAsync(input, null);
    }
    
    public void P_FRIEND_REQUEST_ADDAsync(i_friend_request_add input, object userState) {
        if ((this.P_FRIEND_REQUEST_ADDOperationCompleted == null)) {
            this.P_FRIEND_REQUEST_ADDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_REQUEST_ADDOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_REQUEST_ADD", new object[] {
                    input}, this.P_FRIEND_REQUEST_ADDOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_REQUEST_ADDOperationCompleted(object arg) {
        if ((this.P_FRIEND_REQUEST_ADDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_REQUEST_ADDCompleted(this, new P_FRIEND_REQUEST_ADDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_REQUEST_READ", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_request_read P_FRIEND_REQUEST_READ(i_friend_request_read input) {
        object[] results = this.Invoke("P_FRIEND_REQUEST_READ", new object[] {
                    input});
        return ((o_friend_request_read)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_REQUEST_READ(i_friend_request_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_REQUEST_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_request_read EndP_FRIEND_REQUEST_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_request_read)(results[0]));
    }
    
    public void P_FRIEND_REQUEST_READAsync(i_friend_request_read input) {
        this.P_FRIEND_REQUEST_READAsync(input, null);
    }
    
    public void P_FRIEND_REQUEST_READAsync(i_friend_request_read input, object userState) {
        if ((this.P_FRIEND_REQUEST_READOperationCompleted == null)) {
            this.P_FRIEND_REQUEST_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_REQUEST_READOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_REQUEST_READ", new object[] {
                    input}, this.P_FRIEND_REQUEST_READOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_REQUEST_READOperationCompleted(object arg) {
        if ((this.P_FRIEND_REQUEST_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_REQUEST_READCompleted(this, new P_FRIEND_REQUEST_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_REQUEST_DELETE", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_request_delete P_FRIEND_REQUEST_DELETE(i_friend_request_delete input) {
        object[] results = this.Invoke("P_FRIEND_REQUEST_DELETE", new object[] {
                    input});
        return ((o_friend_request_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_REQUEST_DELETE(i_friend_request_delete input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_REQUEST_DELETE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_request_delete EndP_FRIEND_REQUEST_DELETE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_request_delete)(results[0]));
    }
    
    public void P_FRIEND_REQUEST_DELETEAsync(i_friend_request_delete input) {
        this.P_FRIEND_REQUEST_DELETEAsync(input, null);
    }
    
    public void P_FRIEND_REQUEST_DELETEAsync(i_friend_request_delete input, object userState) {
        if ((this.P_FRIEND_REQUEST_DELETEOperationCompleted == null)) {
            this.P_FRIEND_REQUEST_DELETEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_REQUEST_DELETEOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_REQUEST_DELETE", new object[] {
                    input}, this.P_FRIEND_REQUEST_DELETEOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_REQUEST_DELETEOperationCompleted(object arg) {
        if ((this.P_FRIEND_REQUEST_DELETECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_REQUEST_DELETECompleted(this, new P_FRIEND_REQUEST_DELETECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_READ", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_read_v25 P_FRIEND_READ(i_friend_read input) {
        object[] results = this.Invoke("P_FRIEND_READ", new object[] {
                    input});
        return ((o_friend_read_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_READ(i_friend_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_read_v25 EndP_FRIEND_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_read_v25)(results[0]));
    }
    
    public void P_FRIEND_READAsync(i_friend_read input) {
        this.P_FRIEND_READAsync(input, null);
    }
    
    public void P_FRIEND_READAsync(i_friend_read input, object userState) {
        if ((this.P_FRIEND_READOperationCompleted == null)) {
            this.P_FRIEND_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_READOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_READ", new object[] {
                    input}, this.P_FRIEND_READOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_READOperationCompleted(object arg) {
        if ((this.P_FRIEND_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_READCompleted(this, new P_FRIEND_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_DELETE", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_delete P_FRIEND_DELETE(i_friend_delete input) {
        object[] results = this.Invoke("P_FRIEND_DELETE", new object[] {
                    input});
        return ((o_friend_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_DELETE(i_friend_delete input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_DELETE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_delete EndP_FRIEND_DELETE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_delete)(results[0]));
    }
    
    public void P_FRIEND_DELETEAsync(i_friend_delete input) {
        this.P_FRIEND_DELETEAsync(input, null);
    }
    
    public void P_FRIEND_DELETEAsync(i_friend_delete input, object userState) {
        if ((this.P_FRIEND_DELETEOperationCompleted == null)) {
            this.P_FRIEND_DELETEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_DELETEOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_DELETE", new object[] {
                    input}, this.P_FRIEND_DELETEOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_DELETEOperationCompleted(object arg) {
        if ((this.P_FRIEND_DELETECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_DELETECompleted(this, new P_FRIEND_DELETECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_READ_RECOMMEND_USER", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_read_recommend_user P_READ_RECOMMEND_USER(i_read_recommend_user input) {
        object[] results = this.Invoke("P_READ_RECOMMEND_USER", new object[] {
                    input});
        return ((o_read_recommend_user)(results[0]));
    }
    
    public System.IAsyncResult BeginP_READ_RECOMMEND_USER(i_read_recommend_user input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_READ_RECOMMEND_USER", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_read_recommend_user EndP_READ_RECOMMEND_USER(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_read_recommend_user)(results[0]));
    }
    
    public void P_READ_RECOMMEND_USERAsync(i_read_recommend_user input) {
        this.P_READ_RECOMMEND_USERAsync(input, null);
    }
    
    public void P_READ_RECOMMEND_USERAsync(i_read_recommend_user input, object userState) {
        if ((this.P_READ_RECOMMEND_USEROperationCompleted == null)) {
            this.P_READ_RECOMMEND_USEROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_READ_RECOMMEND_USEROperationCompleted);
        }
        this.InvokeAsync("P_READ_RECOMMEND_USER", new object[] {
                    input}, this.P_READ_RECOMMEND_USEROperationCompleted, userState);
    }
    
    private void OnP_READ_RECOMMEND_USEROperationCompleted(object arg) {
        if ((this.P_READ_RECOMMEND_USERCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_READ_RECOMMEND_USERCompleted(this, new P_READ_RECOMMEND_USERCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_TAG_CU", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_tag_cu_v25 P_FRIEND_TAG_CU(i_friend_tag_cu input) {
        object[] results = this.Invoke("P_FRIEND_TAG_CU", new object[] {
                    input});
        return ((o_friend_tag_cu_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_TAG_CU(i_friend_tag_cu input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_TAG_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_tag_cu_v25 EndP_FRIEND_TAG_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_tag_cu_v25)(results[0]));
    }
    
    public void P_FRIEND_TAG_CUAsync(i_friend_tag_cu input) {
        this.P_FRIEND_TAG_CUAsync(input, null);
    }
    
    public void P_FRIEND_TAG_CUAsync(i_friend_tag_cu input, object userState) {
        if ((this.P_FRIEND_TAG_CUOperationCompleted == null)) {
            this.P_FRIEND_TAG_CUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_TAG_CUOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_TAG_CU", new object[] {
                    input}, this.P_FRIEND_TAG_CUOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_TAG_CUOperationCompleted(object arg) {
        if ((this.P_FRIEND_TAG_CUCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_TAG_CUCompleted(this, new P_FRIEND_TAG_CUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_TAG_R", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_tag_r_v25 P_FRIEND_TAG_R(i_friend_tag_r input) {
        object[] results = this.Invoke("P_FRIEND_TAG_R", new object[] {
                    input});
        return ((o_friend_tag_r_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_TAG_R(i_friend_tag_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_TAG_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_tag_r_v25 EndP_FRIEND_TAG_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_tag_r_v25)(results[0]));
    }
    
    public void P_FRIEND_TAG_RAsync(i_friend_tag_r input) {
        this.P_FRIEND_TAG_RAsync(input, null);
    }
    
    public void P_FRIEND_TAG_RAsync(i_friend_tag_r input, object userState) {
        if ((this.P_FRIEND_TAG_ROperationCompleted == null)) {
            this.P_FRIEND_TAG_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_TAG_ROperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_TAG_R", new object[] {
                    input}, this.P_FRIEND_TAG_ROperationCompleted, userState);
    }
    
    private void OnP_FRIEND_TAG_ROperationCompleted(object arg) {
        if ((this.P_FRIEND_TAG_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_TAG_RCompleted(this, new P_FRIEND_TAG_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_READ_PLATFORM_v24", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_read_platform P_FRIEND_READ_PLATFORM_v24(i_friend_read_platform_v24 input) {
        object[] results = this.Invoke("P_FRIEND_READ_PLATFORM_v24", new object[] {
                    input});
        return ((o_friend_read_platform)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_READ_PLATFORM_v24(i_friend_read_platform_v24 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_READ_PLATFORM_v24", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_read_platform EndP_FRIEND_READ_PLATFORM_v24(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_read_platform)(results[0]));
    }
    
    public void P_FRIEND_READ_PLATFORM_v24Async(i_friend_read_platform_v24 input) {
        this.P_FRIEND_READ_PLATFORM_v24Async(input, null);
    }
    
    public void P_FRIEND_READ_PLATFORM_v24Async(i_friend_read_platform_v24 input, object userState) {
        if ((this.P_FRIEND_READ_PLATFORM_v24OperationCompleted == null)) {
            this.P_FRIEND_READ_PLATFORM_v24OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_READ_PLATFORM_v24OperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_READ_PLATFORM_v24", new object[] {
                    input}, this.P_FRIEND_READ_PLATFORM_v24OperationCompleted, userState);
    }
    
    private void OnP_FRIEND_READ_PLATFORM_v24OperationCompleted(object arg) {
        if ((this.P_FRIEND_READ_PLATFORM_v24Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_READ_PLATFORM_v24Completed(this, new P_FRIEND_READ_PLATFORM_v24CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_SENDED_REQUEST_READ", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_sended_request_read_v25 P_FRIEND_SENDED_REQUEST_READ(i_friend_sended_request_read input) {
        object[] results = this.Invoke("P_FRIEND_SENDED_REQUEST_READ", new object[] {
                    input});
        return ((o_friend_sended_request_read_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_SENDED_REQUEST_READ(i_friend_sended_request_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_SENDED_REQUEST_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_sended_request_read_v25 EndP_FRIEND_SENDED_REQUEST_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_sended_request_read_v25)(results[0]));
    }
    
    public void P_FRIEND_SENDED_REQUEST_READAsync(i_friend_sended_request_read input) {
        this.P_FRIEND_SENDED_REQUEST_READAsync(input, null);
    }
    
    public void P_FRIEND_SENDED_REQUEST_READAsync(i_friend_sended_request_read input, object userState) {
        if ((this.P_FRIEND_SENDED_REQUEST_READOperationCompleted == null)) {
            this.P_FRIEND_SENDED_REQUEST_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_SENDED_REQUEST_READOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_SENDED_REQUEST_READ", new object[] {
                    input}, this.P_FRIEND_SENDED_REQUEST_READOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_SENDED_REQUEST_READOperationCompleted(object arg) {
        if ((this.P_FRIEND_SENDED_REQUEST_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_SENDED_REQUEST_READCompleted(this, new P_FRIEND_SENDED_REQUEST_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_SENDED_REQUEST_D", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_sended_request_d P_FRIEND_SENDED_REQUEST_D(i_friend_sended_request_d input) {
        object[] results = this.Invoke("P_FRIEND_SENDED_REQUEST_D", new object[] {
                    input});
        return ((o_friend_sended_request_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_SENDED_REQUEST_D(i_friend_sended_request_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_SENDED_REQUEST_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_sended_request_d EndP_FRIEND_SENDED_REQUEST_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_sended_request_d)(results[0]));
    }
    
    public void P_FRIEND_SENDED_REQUEST_DAsync(i_friend_sended_request_d input) {
        this.P_FRIEND_SENDED_REQUEST_DAsync(input, null);
    }
    
    public void P_FRIEND_SENDED_REQUEST_DAsync(i_friend_sended_request_d input, object userState) {
        if ((this.P_FRIEND_SENDED_REQUEST_DOperationCompleted == null)) {
            this.P_FRIEND_SENDED_REQUEST_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_SENDED_REQUEST_DOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_SENDED_REQUEST_D", new object[] {
                    input}, this.P_FRIEND_SENDED_REQUEST_DOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_SENDED_REQUEST_DOperationCompleted(object arg) {
        if ((this.P_FRIEND_SENDED_REQUEST_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_SENDED_REQUEST_DCompleted(this, new P_FRIEND_SENDED_REQUEST_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_INVITE_GAME_R", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_invite_game_r P_FRIEND_INVITE_GAME_R(i_friend_invite_game_r input) {
        object[] results = this.Invoke("P_FRIEND_INVITE_GAME_R", new object[] {
                    input});
        return ((o_friend_invite_game_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_INVITE_GAME_R(i_friend_invite_game_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_INVITE_GAME_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_invite_game_r EndP_FRIEND_INVITE_GAME_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_invite_game_r)(results[0]));
    }
    
    public void P_FRIEND_INVITE_GAME_RAsync(i_friend_invite_game_r input) {
        this.P_FRIEND_INVITE_GAME_RAsync(input, null);
    }
    
    public void P_FRIEND_INVITE_GAME_RAsync(i_friend_invite_game_r input, object userState) {
        if ((this.P_FRIEND_INVITE_GAME_ROperationCompleted == null)) {
            this.P_FRIEND_INVITE_GAME_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_INVITE_GAME_ROperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_INVITE_GAME_R", new object[] {
                    input}, this.P_FRIEND_INVITE_GAME_ROperationCompleted, userState);
    }
    
    private void OnP_FRIEND_INVITE_GAME_ROperationCompleted(object arg) {
        if ((this.P_FRIEND_INVITE_GAME_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_INVITE_GAME_RCompleted(this, new P_FRIEND_INVITE_GAME_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_INVITE_GAME_CU", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_invite_game_cu P_FRIEND_INVITE_GAME_CU(i_friend_invite_game_cu input) {
        object[] results = this.Invoke("P_FRIEND_INVITE_GAME_CU", new object[] {
                    input});
        return ((o_friend_invite_game_cu)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_INVITE_GAME_CU(i_friend_invite_game_cu input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_INVITE_GAME_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_invite_game_cu EndP_FRIEND_INVITE_GAME_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_invite_game_cu)(results[0]));
    }
    
    public void P_FRIEND_INVITE_GAME_CUAsync(i_friend_invite_game_cu input) {
        this.P_FRIEND_INVITE_GAME_CUAsync(input, null);
    }
    
    public void P_FRIEND_INVITE_GAME_CUAsync(i_friend_invite_game_cu input, object userState) {
        if ((this.P_FRIEND_INVITE_GAME_CUOperationCompleted == null)) {
            this.P_FRIEND_INVITE_GAME_CUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_INVITE_GAME_CUOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_INVITE_GAME_CU", new object[] {
                    input}, this.P_FRIEND_INVITE_GAME_CUOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_INVITE_GAME_CUOperationCompleted(object arg) {
        if ((this.P_FRIEND_INVITE_GAME_CUCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_INVITE_GAME_CUCompleted(this, new P_FRIEND_INVITE_GAME_CUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_BATTLE_START", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_battle_start_v25 P_FRIEND_BATTLE_START(i_friend_battle_start input) {
        object[] results = this.Invoke("P_FRIEND_BATTLE_START", new object[] {
                    input});
        return ((o_friend_battle_start_v25)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_BATTLE_START(i_friend_battle_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_BATTLE_START", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_battle_start_v25 EndP_FRIEND_BATTLE_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_battle_start_v25)(results[0]));
    }
    
    public void P_FRIEND_BATTLE_STARTAsync(i_friend_battle_start input) {
        this.P_FRIEND_BATTLE_STARTAsync(input, null);
    }
    
    public void P_FRIEND_BATTLE_STARTAsync(i_friend_battle_start input, object userState) {
        if ((this.P_FRIEND_BATTLE_STARTOperationCompleted == null)) {
            this.P_FRIEND_BATTLE_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_BATTLE_STARTOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_BATTLE_START", new object[] {
                    input}, this.P_FRIEND_BATTLE_STARTOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_BATTLE_STARTOperationCompleted(object arg) {
        if ((this.P_FRIEND_BATTLE_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_BATTLE_STARTCompleted(this, new P_FRIEND_BATTLE_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_BATTLE_END", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_battle_end P_FRIEND_BATTLE_END(i_friend_battle_end input) {
        object[] results = this.Invoke("P_FRIEND_BATTLE_END", new object[] {
                    input});
        return ((o_friend_battle_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_BATTLE_END(i_friend_battle_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_BATTLE_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_battle_end EndP_FRIEND_BATTLE_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_battle_end)(results[0]));
    }
    
    public void P_FRIEND_BATTLE_ENDAsync(i_friend_battle_end input) {
        this.P_FRIEND_BATTLE_ENDAsync(input, null);
    }
    
    public void P_FRIEND_BATTLE_ENDAsync(i_friend_battle_end input, object userState) {
        if ((this.P_FRIEND_BATTLE_ENDOperationCompleted == null)) {
            this.P_FRIEND_BATTLE_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_BATTLE_ENDOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_BATTLE_END", new object[] {
                    input}, this.P_FRIEND_BATTLE_ENDOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_BATTLE_ENDOperationCompleted(object arg) {
        if ((this.P_FRIEND_BATTLE_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_BATTLE_ENDCompleted(this, new P_FRIEND_BATTLE_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_CURRENT_PARTY_CHAR_INFOS_R", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_current_party_char_infos_r P_CURRENT_PARTY_CHAR_INFOS_R(i_current_party_char_infos_r input) {
        object[] results = this.Invoke("P_CURRENT_PARTY_CHAR_INFOS_R", new object[] {
                    input});
        return ((o_current_party_char_infos_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CURRENT_PARTY_CHAR_INFOS_R(i_current_party_char_infos_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CURRENT_PARTY_CHAR_INFOS_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_current_party_char_infos_r EndP_CURRENT_PARTY_CHAR_INFOS_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_current_party_char_infos_r)(results[0]));
    }
    
    public void P_CURRENT_PARTY_CHAR_INFOS_RAsync(i_current_party_char_infos_r input) {
        this.P_CURRENT_PARTY_CHAR_INFOS_RAsync(input, null);
    }
    
    public void P_CURRENT_PARTY_CHAR_INFOS_RAsync(i_current_party_char_infos_r input, object userState) {
        if ((this.P_CURRENT_PARTY_CHAR_INFOS_ROperationCompleted == null)) {
            this.P_CURRENT_PARTY_CHAR_INFOS_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CURRENT_PARTY_CHAR_INFOS_ROperationCompleted);
        }
        this.InvokeAsync("P_CURRENT_PARTY_CHAR_INFOS_R", new object[] {
                    input}, this.P_CURRENT_PARTY_CHAR_INFOS_ROperationCompleted, userState);
    }
    
    private void OnP_CURRENT_PARTY_CHAR_INFOS_ROperationCompleted(object arg) {
        if ((this.P_CURRENT_PARTY_CHAR_INFOS_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CURRENT_PARTY_CHAR_INFOS_RCompleted(this, new P_CURRENT_PARTY_CHAR_INFOS_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_FRIEND_HELP_REWARD_U", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_friend_help_reward_u P_FRIEND_HELP_REWARD_U(i_friend_help_reward_u input) {
        object[] results = this.Invoke("P_FRIEND_HELP_REWARD_U", new object[] {
                    input});
        return ((o_friend_help_reward_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_FRIEND_HELP_REWARD_U(i_friend_help_reward_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_FRIEND_HELP_REWARD_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_friend_help_reward_u EndP_FRIEND_HELP_REWARD_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_friend_help_reward_u)(results[0]));
    }
    
    public void P_FRIEND_HELP_REWARD_UAsync(i_friend_help_reward_u input) {
        this.P_FRIEND_HELP_REWARD_UAsync(input, null);
    }
    
    public void P_FRIEND_HELP_REWARD_UAsync(i_friend_help_reward_u input, object userState) {
        if ((this.P_FRIEND_HELP_REWARD_UOperationCompleted == null)) {
            this.P_FRIEND_HELP_REWARD_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_FRIEND_HELP_REWARD_UOperationCompleted);
        }
        this.InvokeAsync("P_FRIEND_HELP_REWARD_U", new object[] {
                    input}, this.P_FRIEND_HELP_REWARD_UOperationCompleted, userState);
    }
    
    private void OnP_FRIEND_HELP_REWARD_UOperationCompleted(object arg) {
        if ((this.P_FRIEND_HELP_REWARD_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_FRIEND_HELP_REWARD_UCompleted(this, new P_FRIEND_HELP_REWARD_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.community.example:7069/P_USER_UPDATE_NICKNAME", RequestNamespace="http://dev.community.example:7069", ResponseNamespace="http://dev.community.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_update_nickname P_USER_UPDATE_NICKNAME(i_user_update_nickname1 input) {
        object[] results = this.Invoke("P_USER_UPDATE_NICKNAME", new object[] {
                    input});
        return ((o_user_update_nickname)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_UPDATE_NICKNAME(i_user_update_nickname1 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_UPDATE_NICKNAME", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_update_nickname EndP_USER_UPDATE_NICKNAME(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_update_nickname)(results[0]));
    }
    
    public void P_USER_UPDATE_NICKNAMEAsync(i_user_update_nickname1 input) {
        this.P_USER_UPDATE_NICKNAMEAsync(input, null);
    }
    
    public void P_USER_UPDATE_NICKNAMEAsync(i_user_update_nickname1 input, object userState) {
        if ((this.P_USER_UPDATE_NICKNAMEOperationCompleted == null)) {
            this.P_USER_UPDATE_NICKNAMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_UPDATE_NICKNAMEOperationCompleted);
        }
        this.InvokeAsync("P_USER_UPDATE_NICKNAME", new object[] {
                    input}, this.P_USER_UPDATE_NICKNAMEOperationCompleted, userState);
    }
    
    private void OnP_USER_UPDATE_NICKNAMEOperationCompleted(object arg) {
        if ((this.P_USER_UPDATE_NICKNAMECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_USER_UPDATE_NICKNAMECompleted(this, new P_USER_UPDATE_NICKNAMECompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}
