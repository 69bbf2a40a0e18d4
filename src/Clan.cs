#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="ClanSoap", Namespace="http://dev.gameservice.example:7069")]
public class Clan : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private EShd eShdValueField;
    
    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_LOGINOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_ACCEPTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_REJECTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BUFF_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BUFF_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_NAME_CHECKOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_NAME_CHANGEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_CREATEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_DESTROYOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_GRADE_UPOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_LEAVEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_READOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_SEARCHOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_RECOMMEND_SEARCHOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_CHANGE_MASTEROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_SUBMASTER_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_KICKOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_READ_ALLOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_MESSAGE_UPDATEOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_TOWER_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_TOWER_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_TOWER_REWARDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BOSS_STARTOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLAN_BOSS_ENDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_INFO_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_CLANNER_BOSS_PLAYERS_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_BOSS_HELPER_RECORD_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_BOSS_HELPER_RECORD_DOperationCompleted;

    private System.Threading.SendOrPostCallback READ_CLAN_ACTION_LOGOperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_ARRANGE_ROperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_ARRANGE_COperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_COUNT_UOperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_BUY_BUFF_COperationCompleted;

    private System.Threading.SendOrPostCallback P_CLANNER_NICKNAME_UOperationCompleted;

    private System.Threading.SendOrPostCallback P_CLAN_SHOP_PESTER_ROperationCompleted;

    public Clan() {
        this.Url = "http://203.0.113.10:7095/Service/v24/Clan.asmx";
    }
    
    public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;
    
    public event P_CLANNER_LOGINCompletedEventHandler P_CLANNER_LOGINCompleted;
    
    public event P_CLAN_APPLICATION_ACCEPTCompletedEventHandler P_CLAN_APPLICATION_ACCEPTCompleted;
    
    public event P_CLAN_APPLICATION_READCompletedEventHandler P_CLAN_APPLICATION_READCompleted;
    
    public event P_CLAN_APPLICATION_REJECTCompletedEventHandler P_CLAN_APPLICATION_REJECTCompleted;
    
    public event P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventHandler P_CLAN_APPLICATION_SUBMIT_CANCELCompleted;
    
    public event P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventHandler P_CLAN_APPLICATION_SUBMIT_OR_JOINCompleted;
    
    public event P_CLAN_BUFF_CCompletedEventHandler P_CLAN_BUFF_CCompleted;
    
    public event P_CLAN_BUFF_RCompletedEventHandler P_CLAN_BUFF_RCompleted;
    
    public event P_CLAN_NAME_CHECKCompletedEventHandler P_CLAN_NAME_CHECKCompleted;
    
    public event P_CLAN_NAME_CHANGECompletedEventHandler P_CLAN_NAME_CHANGECompleted;
    
    public event P_CLAN_CREATECompletedEventHandler P_CLAN_CREATECompleted;
    
    public event P_CLAN_DESTROYCompletedEventHandler P_CLAN_DESTROYCompleted;
    
    public event P_CLAN_GRADE_UPCompletedEventHandler P_CLAN_GRADE_UPCompleted;
    
    public event P_CLAN_LEAVECompletedEventHandler P_CLAN_LEAVECompleted;
    
    public event P_CLAN_READCompletedEventHandler P_CLAN_READCompleted;
    
    public event P_CLAN_SEARCHCompletedEventHandler P_CLAN_SEARCHCompleted;
    
    public event P_CLAN_RECOMMEND_SEARCHCompletedEventHandler P_CLAN_RECOMMEND_SEARCHCompleted;
    
    public event P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventHandler P_CLANNER_ATTEND_AND_REWARD_CUCompleted;
    
    public event P_CLANNER_CHANGE_MASTERCompletedEventHandler P_CLANNER_CHANGE_MASTERCompleted;
    
    public event P_CLANNER_CHANGE_MASTER_DIVECompletedEventHandler P_CLANNER_CHANGE_MASTER_DIVECompleted;
    
    public event P_CLANNER_SUBMASTER_UCompletedEventHandler P_CLANNER_SUBMASTER_UCompleted;
    
    public event P_CLANNER_KICKCompletedEventHandler P_CLANNER_KICKCompleted;
    
    public event P_CLANNER_READ_ALLCompletedEventHandler P_CLANNER_READ_ALLCompleted;
    
    public event P_CLANNER_MESSAGE_UPDATECompletedEventHandler P_CLANNER_MESSAGE_UPDATECompleted;
    
    public event P_CLANNER_INFO_UCompletedEventHandler P_CLANNER_INFO_UCompleted;
    
    public event P_CLAN_INFO_UCompletedEventHandler P_CLAN_INFO_UCompleted;
    
    public event P_CLANNER_GAME_PLAY_BOARD_RCompletedEventHandler P_CLANNER_GAME_PLAY_BOARD_RCompleted;
    
    public event P_CLAN_TOWER_STARTCompletedEventHandler P_CLAN_TOWER_STARTCompleted;
    
    public event P_CLAN_TOWER_ENDCompletedEventHandler P_CLAN_TOWER_ENDCompleted;
    
    public event P_CLAN_TOWER_REWARDCompletedEventHandler P_CLAN_TOWER_REWARDCompleted;
    
    public event P_CLANNER_TOWER_REWARD_INFO_UCompletedEventHandler P_CLANNER_TOWER_REWARD_INFO_UCompleted;
    
    public event P_CLAN_MISSION_CLEAR_INFO_RCompletedEventHandler P_CLAN_MISSION_CLEAR_INFO_RCompleted;
    
    public event P_CLAN_BOSS_STARTCompletedEventHandler P_CLAN_BOSS_STARTCompleted;
    
    public event P_CLAN_BOSS_ENDCompletedEventHandler P_CLAN_BOSS_ENDCompleted;
    
    public event P_CLANNER_BOSS_REWARD_INFO_UCompletedEventHandler P_CLANNER_BOSS_REWARD_INFO_UCompleted;
    
    public event P_CLANNER_BOSS_INFO_RCompletedEventHandler P_CLANNER_BOSS_INFO_RCompleted;
    
    public event P_CLANNER_BOSS_PLAYERS_RCompletedEventHandler P_CLANNER_BOSS_PLAYERS_RCompleted;
    
    public event P_BOSS_HELPER_RECORD_RCompletedEventHandler P_BOSS_HELPER_RECORD_RCompleted;
    
    public event P_BOSS_HELPER_RECORD_DCompletedEventHandler P_BOSS_HELPER_RECORD_DCompleted;

    public event READ_CLAN_ACTION_LOGCompletedEventHandler READ_CLAN_ACTION_LOGCompleted;

    public event P_CLAN_SHOP_ARRANGE_RCompletedEventHandler P_CLAN_SHOP_ARRANGE_RCompleted;

    public event P_CLAN_SHOP_ARRANGE_CCompletedEventHandler P_CLAN_SHOP_ARRANGE_CCompleted;

    public event P_CLAN_SHOP_BUY_DETAIL_UCompletedEventHandler P_CLAN_SHOP_BUY_DETAIL_UCompleted;

    public event P_CLAN_SHOP_BUY_COUNT_UCompletedEventHandler P_CLAN_SHOP_BUY_COUNT_UCompleted;

    public event P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventHandler P_CLAN_SHOP_BUY_PLAYCOIN_UCompleted;

    public event P_CLAN_SHOP_BUY_BUFF_CCompletedEventHandler P_CLAN_SHOP_BUY_BUFF_CCompleted;

    public event P_CLANNER_NICKNAME_UCompletedEventHandler P_CLANNER_NICKNAME_UCompleted;

    public event P_CLAN_SHOP_PESTER_RCompletedEventHandler P_CLAN_SHOP_PESTER_RCompleted;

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
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_LOGIN", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_login P_CLANNER_LOGIN(i_clanner_login input) {
        object[] results = this.Invoke("P_CLANNER_LOGIN", new object[] {
                    input});
        return ((o_clanner_login)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_LOGIN(i_clanner_login input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_LOGIN", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_login EndP_CLANNER_LOGIN(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_login)(results[0]));
    }
    
    public void P_CLANNER_LOGINAsync(i_clanner_login input) {
        this.P_CLANNER_LOGINAsync(input, null);
    }
    
    public void P_CLANNER_LOGINAsync(i_clanner_login input, object userState) {
        if ((this.P_CLANNER_LOGINOperationCompleted == null)) {
            this.P_CLANNER_LOGINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_LOGINOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_LOGIN", new object[] {
                    input}, this.P_CLANNER_LOGINOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_LOGINOperationCompleted(object arg) {
        if ((this.P_CLANNER_LOGINCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_LOGINCompleted(this, new P_CLANNER_LOGINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_APPLICATION_ACCEPT", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_application_accept P_CLAN_APPLICATION_ACCEPT(i_clan_application_accept input) {
        object[] results = this.Invoke("P_CLAN_APPLICATION_ACCEPT", new object[] {
                    input});
        return ((o_clan_application_accept)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_APPLICATION_ACCEPT(i_clan_application_accept input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_APPLICATION_ACCEPT", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_application_accept EndP_CLAN_APPLICATION_ACCEPT(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_application_accept)(results[0]));
    }
    
    public void P_CLAN_APPLICATION_ACCEPTAsync(i_clan_application_accept input) {
        this.P_CLAN_APPLICATION_ACCEPTAsync(input, null);
    }
    
    public void P_CLAN_APPLICATION_ACCEPTAsync(i_clan_application_accept input, object userState) {
        if ((this.P_CLAN_APPLICATION_ACCEPTOperationCompleted == null)) {
            this.P_CLAN_APPLICATION_ACCEPTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_ACCEPTOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_APPLICATION_ACCEPT", new object[] {
                    input}, this.P_CLAN_APPLICATION_ACCEPTOperationCompleted, userState);
    }
    
    private void OnP_CLAN_APPLICATION_ACCEPTOperationCompleted(object arg) {
        if ((this.P_CLAN_APPLICATION_ACCEPTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_APPLICATION_ACCEPTCompleted(this, new P_CLAN_APPLICATION_ACCEPTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_APPLICATION_READ", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_application_read P_CLAN_APPLICATION_READ(i_clan_application_read input) {
        object[] results = this.Invoke("P_CLAN_APPLICATION_READ", new object[] {
                    input});
        return ((o_clan_application_read)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_APPLICATION_READ(i_clan_application_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_APPLICATION_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_application_read EndP_CLAN_APPLICATION_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_application_read)(results[0]));
    }
    
    public void P_CLAN_APPLICATION_READAsync(i_clan_application_read input) {
        this.P_CLAN_APPLICATION_READAsync(input, null);
    }
    
    public void P_CLAN_APPLICATION_READAsync(i_clan_application_read input, object userState) {
        if ((this.P_CLAN_APPLICATION_READOperationCompleted == null)) {
            this.P_CLAN_APPLICATION_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_READOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_APPLICATION_READ", new object[] {
                    input}, this.P_CLAN_APPLICATION_READOperationCompleted, userState);
    }
    
    private void OnP_CLAN_APPLICATION_READOperationCompleted(object arg) {
        if ((this.P_CLAN_APPLICATION_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_APPLICATION_READCompleted(this, new P_CLAN_APPLICATION_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_APPLICATION_REJECT", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_application_reject P_CLAN_APPLICATION_REJECT(i_clan_application_reject input) {
        object[] results = this.Invoke("P_CLAN_APPLICATION_REJECT", new object[] {
                    input});
        return ((o_clan_application_reject)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_APPLICATION_REJECT(i_clan_application_reject input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_APPLICATION_REJECT", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_application_reject EndP_CLAN_APPLICATION_REJECT(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_application_reject)(results[0]));
    }
    
    public void P_CLAN_APPLICATION_REJECTAsync(i_clan_application_reject input) {
        this.P_CLAN_APPLICATION_REJECTAsync(input, null);
    }
    
    public void P_CLAN_APPLICATION_REJECTAsync(i_clan_application_reject input, object userState) {
        if ((this.P_CLAN_APPLICATION_REJECTOperationCompleted == null)) {
            this.P_CLAN_APPLICATION_REJECTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_REJECTOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_APPLICATION_REJECT", new object[] {
                    input}, this.P_CLAN_APPLICATION_REJECTOperationCompleted, userState);
    }
    
    private void OnP_CLAN_APPLICATION_REJECTOperationCompleted(object arg) {
        if ((this.P_CLAN_APPLICATION_REJECTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_APPLICATION_REJECTCompleted(this, new P_CLAN_APPLICATION_REJECTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_APPLICATION_SUBMIT_CANCEL", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_application_submit_cancel P_CLAN_APPLICATION_SUBMIT_CANCEL(i_clan_application_submit_cancel input) {
        object[] results = this.Invoke("P_CLAN_APPLICATION_SUBMIT_CANCEL", new object[] {
                    input});
        return ((o_clan_application_submit_cancel)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_APPLICATION_SUBMIT_CANCEL(i_clan_application_submit_cancel input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_APPLICATION_SUBMIT_CANCEL", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_application_submit_cancel EndP_CLAN_APPLICATION_SUBMIT_CANCEL(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_application_submit_cancel)(results[0]));
    }
    
    public void P_CLAN_APPLICATION_SUBMIT_CANCELAsync(i_clan_application_submit_cancel input) {
        this.P_CLAN_APPLICATION_SUBMIT_CANCELAsync(input, null);
    }
    
    public void P_CLAN_APPLICATION_SUBMIT_CANCELAsync(i_clan_application_submit_cancel input, object userState) {
        if ((this.P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted == null)) {
            this.P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_APPLICATION_SUBMIT_CANCEL", new object[] {
                    input}, this.P_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted, userState);
    }
    
    private void OnP_CLAN_APPLICATION_SUBMIT_CANCELOperationCompleted(object arg) {
        if ((this.P_CLAN_APPLICATION_SUBMIT_CANCELCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_APPLICATION_SUBMIT_CANCELCompleted(this, new P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_APPLICATION_SUBMIT_OR_JOIN", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_application_submit_or_join P_CLAN_APPLICATION_SUBMIT_OR_JOIN(i_clan_application_submit_or_join input) {
        object[] results = this.Invoke("P_CLAN_APPLICATION_SUBMIT_OR_JOIN", new object[] {
                    input});
        return ((o_clan_application_submit_or_join)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_APPLICATION_SUBMIT_OR_JOIN(i_clan_application_submit_or_join input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_APPLICATION_SUBMIT_OR_JOIN", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_application_submit_or_join EndP_CLAN_APPLICATION_SUBMIT_OR_JOIN(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_application_submit_or_join)(results[0]));
    }
    
    public void P_CLAN_APPLICATION_SUBMIT_OR_JOINAsync(i_clan_application_submit_or_join input) {
        this.P_CLAN_APPLICATION_SUBMIT_OR_JOINAsync(input, null);
    }
    
    public void P_CLAN_APPLICATION_SUBMIT_OR_JOINAsync(i_clan_application_submit_or_join input, object userState) {
        if ((this.P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted == null)) {
            this.P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_APPLICATION_SUBMIT_OR_JOIN", new object[] {
                    input}, this.P_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted, userState);
    }
    
    private void OnP_CLAN_APPLICATION_SUBMIT_OR_JOINOperationCompleted(object arg) {
        if ((this.P_CLAN_APPLICATION_SUBMIT_OR_JOINCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_APPLICATION_SUBMIT_OR_JOINCompleted(this, new P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_BUFF_C", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_buff_c P_CLAN_BUFF_C(i_clan_buff_c input) {
        object[] results = this.Invoke("P_CLAN_BUFF_C", new object[] {
                    input});
        return ((o_clan_buff_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BUFF_C(i_clan_buff_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_BUFF_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_buff_c EndP_CLAN_BUFF_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_buff_c)(results[0]));
    }
    
    public void P_CLAN_BUFF_CAsync(i_clan_buff_c input) {
        this.P_CLAN_BUFF_CAsync(input, null);
    }
    
    public void P_CLAN_BUFF_CAsync(i_clan_buff_c input, object userState) {
        if ((this.P_CLAN_BUFF_COperationCompleted == null)) {
            this.P_CLAN_BUFF_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BUFF_COperationCompleted);
        }
        this.InvokeAsync("P_CLAN_BUFF_C", new object[] {
                    input}, this.P_CLAN_BUFF_COperationCompleted, userState);
    }
    
    private void OnP_CLAN_BUFF_COperationCompleted(object arg) {
        if ((this.P_CLAN_BUFF_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_BUFF_CCompleted(this, new P_CLAN_BUFF_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_BUFF_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_buff_r P_CLAN_BUFF_R(i_clan_buff_r input) {
        object[] results = this.Invoke("P_CLAN_BUFF_R", new object[] {
                    input});
        return ((o_clan_buff_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BUFF_R(i_clan_buff_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_BUFF_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_buff_r EndP_CLAN_BUFF_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_buff_r)(results[0]));
    }
    
    public void P_CLAN_BUFF_RAsync(i_clan_buff_r input) {
        this.P_CLAN_BUFF_RAsync(input, null);
    }
    
    public void P_CLAN_BUFF_RAsync(i_clan_buff_r input, object userState) {
        if ((this.P_CLAN_BUFF_ROperationCompleted == null)) {
            this.P_CLAN_BUFF_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BUFF_ROperationCompleted);
        }
        this.InvokeAsync("P_CLAN_BUFF_R", new object[] {
                    input}, this.P_CLAN_BUFF_ROperationCompleted, userState);
    }
    
    private void OnP_CLAN_BUFF_ROperationCompleted(object arg) {
        if ((this.P_CLAN_BUFF_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_BUFF_RCompleted(this, new P_CLAN_BUFF_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_NAME_CHECK", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_name_check P_CLAN_NAME_CHECK(i_clan_name_check input) {
        object[] results = this.Invoke("P_CLAN_NAME_CHECK", new object[] {
                    input});
        return ((o_clan_name_check)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_NAME_CHECK(i_clan_name_check input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_NAME_CHECK", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_name_check EndP_CLAN_NAME_CHECK(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_name_check)(results[0]));
    }
    
    public void P_CLAN_NAME_CHECKAsync(i_clan_name_check input) {
        this.P_CLAN_NAME_CHECKAsync(input, null);
    }
    
    public void P_CLAN_NAME_CHECKAsync(i_clan_name_check input, object userState) {
        if ((this.P_CLAN_NAME_CHECKOperationCompleted == null)) {
            this.P_CLAN_NAME_CHECKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_NAME_CHECKOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_NAME_CHECK", new object[] {
                    input}, this.P_CLAN_NAME_CHECKOperationCompleted, userState);
    }
    
    private void OnP_CLAN_NAME_CHECKOperationCompleted(object arg) {
        if ((this.P_CLAN_NAME_CHECKCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_NAME_CHECKCompleted(this, new P_CLAN_NAME_CHECKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_NAME_CHANGE", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_name_change P_CLAN_NAME_CHANGE(i_clan_name_change input) {
        object[] results = this.Invoke("P_CLAN_NAME_CHANGE", new object[] {
                    input});
        return ((o_clan_name_change)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_NAME_CHANGE(i_clan_name_change input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_NAME_CHANGE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_name_change EndP_CLAN_NAME_CHANGE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_name_change)(results[0]));
    }
    
    public void P_CLAN_NAME_CHANGEAsync(i_clan_name_change input) {
        this.P_CLAN_NAME_CHANGEAsync(input, null);
    }
    
    public void P_CLAN_NAME_CHANGEAsync(i_clan_name_change input, object userState) {
        if ((this.P_CLAN_NAME_CHANGEOperationCompleted == null)) {
            this.P_CLAN_NAME_CHANGEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_NAME_CHANGEOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_NAME_CHANGE", new object[] {
                    input}, this.P_CLAN_NAME_CHANGEOperationCompleted, userState);
    }
    
    private void OnP_CLAN_NAME_CHANGEOperationCompleted(object arg) {
        if ((this.P_CLAN_NAME_CHANGECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_NAME_CHANGECompleted(this, new P_CLAN_NAME_CHANGECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_CREATE", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_create P_CLAN_CREATE(i_clan_create input) {
        object[] results = this.Invoke("P_CLAN_CREATE", new object[] {
                    input});
        return ((o_clan_create)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_CREATE(i_clan_create input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_CREATE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_create EndP_CLAN_CREATE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_create)(results[0]));
    }
    
    public void P_CLAN_CREATEAsync(i_clan_create input) {
        this.P_CLAN_CREATEAsync(input, null);
    }
    
    public void P_CLAN_CREATEAsync(i_clan_create input, object userState) {
        if ((this.P_CLAN_CREATEOperationCompleted == null)) {
            this.P_CLAN_CREATEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_CREATEOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_CREATE", new object[] {
                    input}, this.P_CLAN_CREATEOperationCompleted, userState);
    }
    
    private void OnP_CLAN_CREATEOperationCompleted(object arg) {
        if ((this.P_CLAN_CREATECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_CREATECompleted(this, new P_CLAN_CREATECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_DESTROY", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_destroy P_CLAN_DESTROY(i_clan_destroy input) {
        object[] results = this.Invoke("P_CLAN_DESTROY", new object[] {
                    input});
        return ((o_clan_destroy)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_DESTROY(i_clan_destroy input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_DESTROY", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_destroy EndP_CLAN_DESTROY(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_destroy)(results[0]));
    }
    
    public void P_CLAN_DESTROYAsync(i_clan_destroy input) {
        this.P_CLAN_DESTROYAsync(input, null);
    }
    
    public void P_CLAN_DESTROYAsync(i_clan_destroy input, object userState) {
        if ((this.P_CLAN_DESTROYOperationCompleted == null)) {
            this.P_CLAN_DESTROYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_DESTROYOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_DESTROY", new object[] {
                    input}, this.P_CLAN_DESTROYOperationCompleted, userState);
    }
    
    private void OnP_CLAN_DESTROYOperationCompleted(object arg) {
        if ((this.P_CLAN_DESTROYCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_DESTROYCompleted(this, new P_CLAN_DESTROYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_GRADE_UP", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_grade_up P_CLAN_GRADE_UP(i_clan_grade_up input) {
        object[] results = this.Invoke("P_CLAN_GRADE_UP", new object[] {
                    input});
        return ((o_clan_grade_up)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_GRADE_UP(i_clan_grade_up input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_GRADE_UP", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_grade_up EndP_CLAN_GRADE_UP(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_grade_up)(results[0]));
    }
    
    public void P_CLAN_GRADE_UPAsync(i_clan_grade_up input) {
        this.P_CLAN_GRADE_UPAsync(input, null);
    }
    
    public void P_CLAN_GRADE_UPAsync(i_clan_grade_up input, object userState) {
        if ((this.P_CLAN_GRADE_UPOperationCompleted == null)) {
            this.P_CLAN_GRADE_UPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_GRADE_UPOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_GRADE_UP", new object[] {
                    input}, this.P_CLAN_GRADE_UPOperationCompleted, userState);
    }
    
    private void OnP_CLAN_GRADE_UPOperationCompleted(object arg) {
        if ((this.P_CLAN_GRADE_UPCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_GRADE_UPCompleted(this, new P_CLAN_GRADE_UPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_LEAVE", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_leave P_CLAN_LEAVE(i_clan_leave input) {
        object[] results = this.Invoke("P_CLAN_LEAVE", new object[] {
                    input});
        return ((o_clan_leave)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_LEAVE(i_clan_leave input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_LEAVE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_leave EndP_CLAN_LEAVE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_leave)(results[0]));
    }
    
    public void P_CLAN_LEAVEAsync(i_clan_leave input) {
        this.P_CLAN_LEAVEAsync(input, null);
    }
    
    public void P_CLAN_LEAVEAsync(i_clan_leave input, object userState) {
        if ((this.P_CLAN_LEAVEOperationCompleted == null)) {
            this.P_CLAN_LEAVEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_LEAVEOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_LEAVE", new object[] {
                    input}, this.P_CLAN_LEAVEOperationCompleted, userState);
    }
    
    private void OnP_CLAN_LEAVEOperationCompleted(object arg) {
        if ((this.P_CLAN_LEAVECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_LEAVECompleted(this, new P_CLAN_LEAVECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_READ", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_read P_CLAN_READ(i_clan_read input) {
        object[] results = this.Invoke("P_CLAN_READ", new object[] {
                    input});
        return ((o_clan_read)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_READ(i_clan_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_read EndP_CLAN_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_read)(results[0]));
    }
    
    public void P_CLAN_READAsync(i_clan_read input) {
        this.P_CLAN_READAsync(input, null);
    }
    
    public void P_CLAN_READAsync(i_clan_read input, object userState) {
        if ((this.P_CLAN_READOperationCompleted == null)) {
            this.P_CLAN_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_READOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_READ", new object[] {
                    input}, this.P_CLAN_READOperationCompleted, userState);
    }
    
    private void OnP_CLAN_READOperationCompleted(object arg) {
        if ((this.P_CLAN_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_READCompleted(this, new P_CLAN_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SEARCH", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_search P_CLAN_SEARCH(i_clan_search input) {
        object[] results = this.Invoke("P_CLAN_SEARCH", new object[] {
                    input});
        return ((o_clan_search)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_SEARCH(i_clan_search input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SEARCH", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_search EndP_CLAN_SEARCH(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_search)(results[0]));
    }
    
    public void P_CLAN_SEARCHAsync(i_clan_search input) {
        this.P_CLAN_SEARCHAsync(input, null);
    }
    
    public void P_CLAN_SEARCHAsync(i_clan_search input, object userState) {
        if ((this.P_CLAN_SEARCHOperationCompleted == null)) {
            this.P_CLAN_SEARCHOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SEARCHOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SEARCH", new object[] {
                    input}, this.P_CLAN_SEARCHOperationCompleted, userState);
    }
    
    private void OnP_CLAN_SEARCHOperationCompleted(object arg) {
        if ((this.P_CLAN_SEARCHCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SEARCHCompleted(this, new P_CLAN_SEARCHCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_RECOMMEND_SEARCH", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_recommend_search P_CLAN_RECOMMEND_SEARCH(i_clan_recommend_search input) {
        object[] results = this.Invoke("P_CLAN_RECOMMEND_SEARCH", new object[] {
                    input});
        return ((o_clan_recommend_search)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_RECOMMEND_SEARCH(i_clan_recommend_search input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_RECOMMEND_SEARCH", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_recommend_search EndP_CLAN_RECOMMEND_SEARCH(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_recommend_search)(results[0]));
    }
    
    public void P_CLAN_RECOMMEND_SEARCHAsync(i_clan_recommend_search input) {
        this.P_CLAN_RECOMMEND_SEARCHAsync(input, null);
    }
    
    public void P_CLAN_RECOMMEND_SEARCHAsync(i_clan_recommend_search input, object userState) {
        if ((this.P_CLAN_RECOMMEND_SEARCHOperationCompleted == null)) {
            this.P_CLAN_RECOMMEND_SEARCHOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_RECOMMEND_SEARCHOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_RECOMMEND_SEARCH", new object[] {
                    input}, this.P_CLAN_RECOMMEND_SEARCHOperationCompleted, userState);
    }
    
    private void OnP_CLAN_RECOMMEND_SEARCHOperationCompleted(object arg) {
        if ((this.P_CLAN_RECOMMEND_SEARCHCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_RECOMMEND_SEARCHCompleted(this, new P_CLAN_RECOMMEND_SEARCHCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_ATTEND_AND_REWARD_CU", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_attend_and_reward_cu P_CLANNER_ATTEND_AND_REWARD_CU(i_clanner_attend_and_reward_cu input) {
        object[] results = this.Invoke("P_CLANNER_ATTEND_AND_REWARD_CU", new object[] {
                    input});
        return ((o_clanner_attend_and_reward_cu)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_ATTEND_AND_REWARD_CU(i_clanner_attend_and_reward_cu input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_ATTEND_AND_REWARD_CU", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_attend_and_reward_cu EndP_CLANNER_ATTEND_AND_REWARD_CU(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_attend_and_reward_cu)(results[0]));
    }
    
    public void P_CLANNER_ATTEND_AND_REWARD_CUAsync(i_clanner_attend_and_reward_cu input) {
        this.P_CLANNER_ATTEND_AND_REWARD_CUAsync(input, null);
    }
    
    public void P_CLANNER_ATTEND_AND_REWARD_CUAsync(i_clanner_attend_and_reward_cu input, object userState) {
        if ((this.P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted == null)) {
            this.P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_ATTEND_AND_REWARD_CU", new object[] {
                    input}, this.P_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_ATTEND_AND_REWARD_CUOperationCompleted(object arg) {
        if ((this.P_CLANNER_ATTEND_AND_REWARD_CUCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_ATTEND_AND_REWARD_CUCompleted(this, new P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_CHANGE_MASTER", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clanner_change_master P_CLANNER_CHANGE_MASTER(i_clanner_change_master input) {
        object[] results = this.Invoke("P_CLANNER_CHANGE_MASTER", new object[] {
                    input});
        return ((o_clanner_change_master)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_CHANGE_MASTER(i_clanner_change_master input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_CHANGE_MASTER", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_change_master EndP_CLANNER_CHANGE_MASTER(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_change_master)(results[0]));
    }
    
    public void P_CLANNER_CHANGE_MASTERAsync(i_clanner_change_master input) {
        this.P_CLANNER_CHANGE_MASTERAsync(input, null);
    }
    
    public void P_CLANNER_CHANGE_MASTERAsync(i_clanner_change_master input, object userState) {
        if ((this.P_CLANNER_CHANGE_MASTEROperationCompleted == null)) {
            this.P_CLANNER_CHANGE_MASTEROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_CHANGE_MASTEROperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_CHANGE_MASTER", new object[] {
                    input}, this.P_CLANNER_CHANGE_MASTEROperationCompleted, userState);
    }
    
    private void OnP_CLANNER_CHANGE_MASTEROperationCompleted(object arg) {
        if ((this.P_CLANNER_CHANGE_MASTERCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_CHANGE_MASTERCompleted(this, new P_CLANNER_CHANGE_MASTERCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_CHANGE_MASTER_DIVE", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_change_master_dive P_CLANNER_CHANGE_MASTER_DIVE(i_clanner_change_master_dive input) {
        object[] results = this.Invoke("P_CLANNER_CHANGE_MASTER_DIVE", new object[] {
                    input});
        return ((o_clanner_change_master_dive)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_CHANGE_MASTER_DIVE(i_clanner_change_master_dive input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_CHANGE_MASTER_DIVE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_change_master_dive EndP_CLANNER_CHANGE_MASTER_DIVE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_change_master_dive)(results[0]));
    }
    
    public void P_CLANNER_CHANGE_MASTER_DIVEAsync(i_clanner_change_master_dive input) {
        this.P_CLANNER_CHANGE_MASTER_DIVEAsync(input, null);
    }
    
    public void P_CLANNER_CHANGE_MASTER_DIVEAsync(i_clanner_change_master_dive input, object userState) {
        if ((this.P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted == null)) {
            this.P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_CHANGE_MASTER_DIVEOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_CHANGE_MASTER_DIVE", new object[] {
                    input}, this.P_CLANNER_CHANGE_MASTER_DIVEOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_CHANGE_MASTER_DIVEOperationCompleted(object arg) {
        if ((this.P_CLANNER_CHANGE_MASTER_DIVECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_CHANGE_MASTER_DIVECompleted(this, new P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_SUBMASTER_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_submaster_u P_CLANNER_SUBMASTER_U(i_clanner_submaster_u input) {
        object[] results = this.Invoke("P_CLANNER_SUBMASTER_U", new object[] {
                    input});
        return ((o_clanner_submaster_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_SUBMASTER_U(i_clanner_submaster_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_SUBMASTER_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_submaster_u EndP_CLANNER_SUBMASTER_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_submaster_u)(results[0]));
    }
    
    public void P_CLANNER_SUBMASTER_UAsync(i_clanner_submaster_u input) {
        this.P_CLANNER_SUBMASTER_UAsync(input, null);
    }
    
    public void P_CLANNER_SUBMASTER_UAsync(i_clanner_submaster_u input, object userState) {
        if ((this.P_CLANNER_SUBMASTER_UOperationCompleted == null)) {
            this.P_CLANNER_SUBMASTER_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_SUBMASTER_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_SUBMASTER_U", new object[] {
                    input}, this.P_CLANNER_SUBMASTER_UOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_SUBMASTER_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_SUBMASTER_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_SUBMASTER_UCompleted(this, new P_CLANNER_SUBMASTER_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_KICK", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_kick P_CLANNER_KICK(i_clanner_kick input) {
        object[] results = this.Invoke("P_CLANNER_KICK", new object[] {
                    input});
        return ((o_clanner_kick)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_KICK(i_clanner_kick input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_KICK", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_kick EndP_CLANNER_KICK(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_kick)(results[0]));
    }
    
    public void P_CLANNER_KICKAsync(i_clanner_kick input) {
        this.P_CLANNER_KICKAsync(input, null);
    }
    
    public void P_CLANNER_KICKAsync(i_clanner_kick input, object userState) {
        if ((this.P_CLANNER_KICKOperationCompleted == null)) {
            this.P_CLANNER_KICKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_KICKOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_KICK", new object[] {
                    input}, this.P_CLANNER_KICKOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_KICKOperationCompleted(object arg) {
        if ((this.P_CLANNER_KICKCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_KICKCompleted(this, new P_CLANNER_KICKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_READ_ALL", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_read_all P_CLANNER_READ_ALL(i_clanner_read_all input) {
        object[] results = this.Invoke("P_CLANNER_READ_ALL", new object[] {
                    input});
        return ((o_clanner_read_all)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_READ_ALL(i_clanner_read_all input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_READ_ALL", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_read_all EndP_CLANNER_READ_ALL(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_read_all)(results[0]));
    }
    
    public void P_CLANNER_READ_ALLAsync(i_clanner_read_all input) {
        this.P_CLANNER_READ_ALLAsync(input, null);
    }
    
    public void P_CLANNER_READ_ALLAsync(i_clanner_read_all input, object userState) {
        if ((this.P_CLANNER_READ_ALLOperationCompleted == null)) {
            this.P_CLANNER_READ_ALLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_READ_ALLOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_READ_ALL", new object[] {
                    input}, this.P_CLANNER_READ_ALLOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_READ_ALLOperationCompleted(object arg) {
        if ((this.P_CLANNER_READ_ALLCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_READ_ALLCompleted(this, new P_CLANNER_READ_ALLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_MESSAGE_UPDATE", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clanner_message_update P_CLANNER_MESSAGE_UPDATE(i_clanner_message_update input) {
        object[] results = this.Invoke("P_CLANNER_MESSAGE_UPDATE", new object[] {
                    input});
        return ((o_clanner_message_update)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_MESSAGE_UPDATE(i_clanner_message_update input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_MESSAGE_UPDATE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_message_update EndP_CLANNER_MESSAGE_UPDATE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_message_update)(results[0]));
    }
    
    public void P_CLANNER_MESSAGE_UPDATEAsync(i_clanner_message_update input) {
        this.P_CLANNER_MESSAGE_UPDATEAsync(input, null);
    }
    
    public void P_CLANNER_MESSAGE_UPDATEAsync(i_clanner_message_update input, object userState) {
        if ((this.P_CLANNER_MESSAGE_UPDATEOperationCompleted == null)) {
            this.P_CLANNER_MESSAGE_UPDATEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_MESSAGE_UPDATEOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_MESSAGE_UPDATE", new object[] {
                    input}, this.P_CLANNER_MESSAGE_UPDATEOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_MESSAGE_UPDATEOperationCompleted(object arg) {
        if ((this.P_CLANNER_MESSAGE_UPDATECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_MESSAGE_UPDATECompleted(this, new P_CLANNER_MESSAGE_UPDATECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_INFO_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_info_u P_CLANNER_INFO_U(i_clanner_info_u input) {
        object[] results = this.Invoke("P_CLANNER_INFO_U", new object[] {
                    input});
        return ((o_clanner_info_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_INFO_U(i_clanner_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_info_u EndP_CLANNER_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_info_u)(results[0]));
    }
    
    public void P_CLANNER_INFO_UAsync(i_clanner_info_u input) {
        this.P_CLANNER_INFO_UAsync(input, null);
    }
    
    public void P_CLANNER_INFO_UAsync(i_clanner_info_u input, object userState) {
        if ((this.P_CLANNER_INFO_UOperationCompleted == null)) {
            this.P_CLANNER_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_INFO_U", new object[] {
                    input}, this.P_CLANNER_INFO_UOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_INFO_UCompleted(this, new P_CLANNER_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_INFO_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_info_u P_CLAN_INFO_U(i_clan_info_u input) {
        object[] results = this.Invoke("P_CLAN_INFO_U", new object[] {
                    input});
        return ((o_clan_info_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_INFO_U(i_clan_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_info_u EndP_CLAN_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_info_u)(results[0]));
    }
    
    public void P_CLAN_INFO_UAsync(i_clan_info_u input) {
        this.P_CLAN_INFO_UAsync(input, null);
    }
    
    public void P_CLAN_INFO_UAsync(i_clan_info_u input, object userState) {
        if ((this.P_CLAN_INFO_UOperationCompleted == null)) {
            this.P_CLAN_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_INFO_U", new object[] {
                    input}, this.P_CLAN_INFO_UOperationCompleted, userState);
    }
    
    private void OnP_CLAN_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLAN_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_INFO_UCompleted(this, new P_CLAN_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_GAME_PLAY_BOARD_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_game_play_board_r P_CLANNER_GAME_PLAY_BOARD_R(i_clanner_game_play_board_r input) {
        object[] results = this.Invoke("P_CLANNER_GAME_PLAY_BOARD_R", new object[] {
                    input});
        return ((o_clanner_game_play_board_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_GAME_PLAY_BOARD_R(i_clanner_game_play_board_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_GAME_PLAY_BOARD_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_game_play_board_r EndP_CLANNER_GAME_PLAY_BOARD_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_game_play_board_r)(results[0]));
    }
    
    public void P_CLANNER_GAME_PLAY_BOARD_RAsync(i_clanner_game_play_board_r input) {
        this.P_CLANNER_GAME_PLAY_BOARD_RAsync(input, null);
    }
    
    public void P_CLANNER_GAME_PLAY_BOARD_RAsync(i_clanner_game_play_board_r input, object userState) {
        if ((this.P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted == null)) {
            this.P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_GAME_PLAY_BOARD_ROperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_GAME_PLAY_BOARD_R", new object[] {
                    input}, this.P_CLANNER_GAME_PLAY_BOARD_ROperationCompleted, userState);
    }
    
    private void OnP_CLANNER_GAME_PLAY_BOARD_ROperationCompleted(object arg) {
        if ((this.P_CLANNER_GAME_PLAY_BOARD_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_GAME_PLAY_BOARD_RCompleted(this, new P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_TOWER_START", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_tower_start P_CLAN_TOWER_START(i_clan_tower_start input) {
        object[] results = this.Invoke("P_CLAN_TOWER_START", new object[] {
                    input});
        return ((o_clan_tower_start)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_TOWER_START(i_clan_tower_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_TOWER_START", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_tower_start EndP_CLAN_TOWER_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_tower_start)(results[0]));
    }
    
    public void P_CLAN_TOWER_STARTAsync(i_clan_tower_start input) {
        this.P_CLAN_TOWER_STARTAsync(input, null);
    }
    
    public void P_CLAN_TOWER_STARTAsync(i_clan_tower_start input, object userState) {
        if ((this.P_CLAN_TOWER_STARTOperationCompleted == null)) {
            this.P_CLAN_TOWER_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_TOWER_STARTOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_TOWER_START", new object[] {
                    input}, this.P_CLAN_TOWER_STARTOperationCompleted, userState);
    }
    
    private void OnP_CLAN_TOWER_STARTOperationCompleted(object arg) {
        if ((this.P_CLAN_TOWER_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_TOWER_STARTCompleted(this, new P_CLAN_TOWER_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_TOWER_END", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_tower_end P_CLAN_TOWER_END(i_clan_tower_end input) {
        object[] results = this.Invoke("P_CLAN_TOWER_END", new object[] {
                    input});
        return ((o_clan_tower_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_TOWER_END(i_clan_tower_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_TOWER_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_tower_end EndP_CLAN_TOWER_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_tower_end)(results[0]));
    }
    
    public void P_CLAN_TOWER_ENDAsync(i_clan_tower_end input) {
        this.P_CLAN_TOWER_ENDAsync(input, null);
    }
    
    public void P_CLAN_TOWER_ENDAsync(i_clan_tower_end input, object userState) {
        if ((this.P_CLAN_TOWER_ENDOperationCompleted == null)) {
            this.P_CLAN_TOWER_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_TOWER_ENDOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_TOWER_END", new object[] {
                    input}, this.P_CLAN_TOWER_ENDOperationCompleted, userState);
    }
    
    private void OnP_CLAN_TOWER_ENDOperationCompleted(object arg) {
        if ((this.P_CLAN_TOWER_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_TOWER_ENDCompleted(this, new P_CLAN_TOWER_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_TOWER_REWARD", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_v19 P_CLAN_TOWER_REWARD(i_game_round_reward_v19 input) {
        object[] results = this.Invoke("P_CLAN_TOWER_REWARD", new object[] {
                    input});
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_TOWER_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_TOWER_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_round_reward_v19 EndP_CLAN_TOWER_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public void P_CLAN_TOWER_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_CLAN_TOWER_REWARDAsync(input, null);
    }
    
    public void P_CLAN_TOWER_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_CLAN_TOWER_REWARDOperationCompleted == null)) {
            this.P_CLAN_TOWER_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_TOWER_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_TOWER_REWARD", new object[] {
                    input}, this.P_CLAN_TOWER_REWARDOperationCompleted, userState);
    }
    
    private void OnP_CLAN_TOWER_REWARDOperationCompleted(object arg) {
        if ((this.P_CLAN_TOWER_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_TOWER_REWARDCompleted(this, new P_CLAN_TOWER_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_TOWER_REWARD_INFO_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_tower_reward_info_u P_CLANNER_TOWER_REWARD_INFO_U(i_clanner_tower_reward_info_u input) {
        object[] results = this.Invoke("P_CLANNER_TOWER_REWARD_INFO_U", new object[] {
                    input});
        return ((o_clanner_tower_reward_info_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_TOWER_REWARD_INFO_U(i_clanner_tower_reward_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_TOWER_REWARD_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_tower_reward_info_u EndP_CLANNER_TOWER_REWARD_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_tower_reward_info_u)(results[0]));
    }
    
    public void P_CLANNER_TOWER_REWARD_INFO_UAsync(i_clanner_tower_reward_info_u input) {
        this.P_CLANNER_TOWER_REWARD_INFO_UAsync(input, null);
    }
    
    public void P_CLANNER_TOWER_REWARD_INFO_UAsync(i_clanner_tower_reward_info_u input, object userState) {
        if ((this.P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted == null)) {
            this.P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_TOWER_REWARD_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_TOWER_REWARD_INFO_U", new object[] {
                    input}, this.P_CLANNER_TOWER_REWARD_INFO_UOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_TOWER_REWARD_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_TOWER_REWARD_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_TOWER_REWARD_INFO_UCompleted(this, new P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_MISSION_CLEAR_INFO_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_clan_mission_clear_info_r P_CLAN_MISSION_CLEAR_INFO_R(i_clan_mission_clear_info_r input) {
        object[] results = this.Invoke("P_CLAN_MISSION_CLEAR_INFO_R", new object[] {
                    input});
        return ((o_clan_mission_clear_info_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_MISSION_CLEAR_INFO_R(i_clan_mission_clear_info_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_MISSION_CLEAR_INFO_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_mission_clear_info_r EndP_CLAN_MISSION_CLEAR_INFO_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_mission_clear_info_r)(results[0]));
    }
    
    public void P_CLAN_MISSION_CLEAR_INFO_RAsync(i_clan_mission_clear_info_r input) {
        this.P_CLAN_MISSION_CLEAR_INFO_RAsync(input, null);
    }
    
    public void P_CLAN_MISSION_CLEAR_INFO_RAsync(i_clan_mission_clear_info_r input, object userState) {
        if ((this.P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted == null)) {
            this.P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_MISSION_CLEAR_INFO_ROperationCompleted);
        }
        this.InvokeAsync("P_CLAN_MISSION_CLEAR_INFO_R", new object[] {
                    input}, this.P_CLAN_MISSION_CLEAR_INFO_ROperationCompleted, userState);
    }
    
    private void OnP_CLAN_MISSION_CLEAR_INFO_ROperationCompleted(object arg) {
        if ((this.P_CLAN_MISSION_CLEAR_INFO_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_MISSION_CLEAR_INFO_RCompleted(this, new P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_BOSS_START", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_boss_start P_CLAN_BOSS_START(i_clan_boss_start input) {
        object[] results = this.Invoke("P_CLAN_BOSS_START", new object[] {
                    input});
        return ((o_clan_boss_start)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BOSS_START(i_clan_boss_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_BOSS_START", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_boss_start EndP_CLAN_BOSS_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_boss_start)(results[0]));
    }
    
    public void P_CLAN_BOSS_STARTAsync(i_clan_boss_start input) {
        this.P_CLAN_BOSS_STARTAsync(input, null);
    }
    
    public void P_CLAN_BOSS_STARTAsync(i_clan_boss_start input, object userState) {
        if ((this.P_CLAN_BOSS_STARTOperationCompleted == null)) {
            this.P_CLAN_BOSS_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BOSS_STARTOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_BOSS_START", new object[] {
                    input}, this.P_CLAN_BOSS_STARTOperationCompleted, userState);
    }
    
    private void OnP_CLAN_BOSS_STARTOperationCompleted(object arg) {
        if ((this.P_CLAN_BOSS_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_BOSS_STARTCompleted(this, new P_CLAN_BOSS_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_BOSS_END", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_boss_end P_CLAN_BOSS_END(i_clan_boss_end input) {
        object[] results = this.Invoke("P_CLAN_BOSS_END", new object[] {
                    input});
        return ((o_clan_boss_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLAN_BOSS_END(i_clan_boss_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_BOSS_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clan_boss_end EndP_CLAN_BOSS_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_boss_end)(results[0]));
    }
    
    public void P_CLAN_BOSS_ENDAsync(i_clan_boss_end input) {
        this.P_CLAN_BOSS_ENDAsync(input, null);
    }
    
    public void P_CLAN_BOSS_ENDAsync(i_clan_boss_end input, object userState) {
        if ((this.P_CLAN_BOSS_ENDOperationCompleted == null)) {
            this.P_CLAN_BOSS_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_BOSS_ENDOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_BOSS_END", new object[] {
                    input}, this.P_CLAN_BOSS_ENDOperationCompleted, userState);
    }
    
    private void OnP_CLAN_BOSS_ENDOperationCompleted(object arg) {
        if ((this.P_CLAN_BOSS_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_BOSS_ENDCompleted(this, new P_CLAN_BOSS_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_BOSS_REWARD_INFO_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_boss_reward_info_u P_CLANNER_BOSS_REWARD_INFO_U(i_clanner_boss_reward_info_u input) {
        object[] results = this.Invoke("P_CLANNER_BOSS_REWARD_INFO_U", new object[] {
                    input});
        return ((o_clanner_boss_reward_info_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_REWARD_INFO_U(i_clanner_boss_reward_info_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_BOSS_REWARD_INFO_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_reward_info_u EndP_CLANNER_BOSS_REWARD_INFO_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_reward_info_u)(results[0]));
    }
    
    public void P_CLANNER_BOSS_REWARD_INFO_UAsync(i_clanner_boss_reward_info_u input) {
        this.P_CLANNER_BOSS_REWARD_INFO_UAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_REWARD_INFO_UAsync(i_clanner_boss_reward_info_u input, object userState) {
        if ((this.P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted == null)) {
            this.P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_REWARD_INFO_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_BOSS_REWARD_INFO_U", new object[] {
                    input}, this.P_CLANNER_BOSS_REWARD_INFO_UOperationCompleted, userState);
    }
    
    private void OnP_CLANNER_BOSS_REWARD_INFO_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_REWARD_INFO_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_REWARD_INFO_UCompleted(this, new P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_BOSS_INFO_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_boss_info_r P_CLANNER_BOSS_INFO_R(i_clanner_boss_info_r input) {
        object[] results = this.Invoke("P_CLANNER_BOSS_INFO_R", new object[] {
                    input});
        return ((o_clanner_boss_info_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_INFO_R(i_clanner_boss_info_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_BOSS_INFO_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_info_r EndP_CLANNER_BOSS_INFO_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_info_r)(results[0]));
    }
    
    public void P_CLANNER_BOSS_INFO_RAsync(i_clanner_boss_info_r input) {
        this.P_CLANNER_BOSS_INFO_RAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_INFO_RAsync(i_clanner_boss_info_r input, object userState) {
        if ((this.P_CLANNER_BOSS_INFO_ROperationCompleted == null)) {
            this.P_CLANNER_BOSS_INFO_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_INFO_ROperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_BOSS_INFO_R", new object[] {
                    input}, this.P_CLANNER_BOSS_INFO_ROperationCompleted, userState);
    }
    
    private void OnP_CLANNER_BOSS_INFO_ROperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_INFO_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_INFO_RCompleted(this, new P_CLANNER_BOSS_INFO_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_BOSS_PLAYERS_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_boss_players_r P_CLANNER_BOSS_PLAYERS_R(i_clanner_boss_players_r input) {
        object[] results = this.Invoke("P_CLANNER_BOSS_PLAYERS_R", new object[] {
                    input});
        return ((o_clanner_boss_players_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CLANNER_BOSS_PLAYERS_R(i_clanner_boss_players_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_BOSS_PLAYERS_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_clanner_boss_players_r EndP_CLANNER_BOSS_PLAYERS_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_boss_players_r)(results[0]));
    }
    
    public void P_CLANNER_BOSS_PLAYERS_RAsync(i_clanner_boss_players_r input) {
        this.P_CLANNER_BOSS_PLAYERS_RAsync(input, null);
    }
    
    public void P_CLANNER_BOSS_PLAYERS_RAsync(i_clanner_boss_players_r input, object userState) {
        if ((this.P_CLANNER_BOSS_PLAYERS_ROperationCompleted == null)) {
            this.P_CLANNER_BOSS_PLAYERS_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_BOSS_PLAYERS_ROperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_BOSS_PLAYERS_R", new object[] {
                    input}, this.P_CLANNER_BOSS_PLAYERS_ROperationCompleted, userState);
    }
    
    private void OnP_CLANNER_BOSS_PLAYERS_ROperationCompleted(object arg) {
        if ((this.P_CLANNER_BOSS_PLAYERS_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_BOSS_PLAYERS_RCompleted(this, new P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_BOSS_HELPER_RECORD_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_boss_helper_record_r P_BOSS_HELPER_RECORD_R(i_boss_helper_record_r input) {
        object[] results = this.Invoke("P_BOSS_HELPER_RECORD_R", new object[] {
                    input});
        return ((o_boss_helper_record_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_BOSS_HELPER_RECORD_R(i_boss_helper_record_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_BOSS_HELPER_RECORD_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_boss_helper_record_r EndP_BOSS_HELPER_RECORD_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_boss_helper_record_r)(results[0]));
    }
    
    public void P_BOSS_HELPER_RECORD_RAsync(i_boss_helper_record_r input) {
        this.P_BOSS_HELPER_RECORD_RAsync(input, null);
    }
    
    public void P_BOSS_HELPER_RECORD_RAsync(i_boss_helper_record_r input, object userState) {
        if ((this.P_BOSS_HELPER_RECORD_ROperationCompleted == null)) {
            this.P_BOSS_HELPER_RECORD_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_BOSS_HELPER_RECORD_ROperationCompleted);
        }
        this.InvokeAsync("P_BOSS_HELPER_RECORD_R", new object[] {
                    input}, this.P_BOSS_HELPER_RECORD_ROperationCompleted, userState);
    }
    
    private void OnP_BOSS_HELPER_RECORD_ROperationCompleted(object arg) {
        if ((this.P_BOSS_HELPER_RECORD_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_BOSS_HELPER_RECORD_RCompleted(this, new P_BOSS_HELPER_RECORD_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_BOSS_HELPER_RECORD_D", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_boss_helper_record_d P_BOSS_HELPER_RECORD_D(i_boss_helper_record_d input) {
        object[] results = this.Invoke("P_BOSS_HELPER_RECORD_D", new object[] {
                    input});
        return ((o_boss_helper_record_d)(results[0]));
    }
    
    public System.IAsyncResult BeginP_BOSS_HELPER_RECORD_D(i_boss_helper_record_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_BOSS_HELPER_RECORD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_boss_helper_record_d EndP_BOSS_HELPER_RECORD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_boss_helper_record_d)(results[0]));
    }
    
    public void P_BOSS_HELPER_RECORD_DAsync(i_boss_helper_record_d input) {
        this.P_BOSS_HELPER_RECORD_DAsync(input, null);
    }
    
    public void P_BOSS_HELPER_RECORD_DAsync(i_boss_helper_record_d input, object userState) {
        if ((this.P_BOSS_HELPER_RECORD_DOperationCompleted == null)) {
            this.P_BOSS_HELPER_RECORD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_BOSS_HELPER_RECORD_DOperationCompleted);
        }
        this.InvokeAsync("P_BOSS_HELPER_RECORD_D", new object[] {
                    input}, this.P_BOSS_HELPER_RECORD_DOperationCompleted, userState);
    }
    
    private void OnP_BOSS_HELPER_RECORD_DOperationCompleted(object arg) {
        if ((this.P_BOSS_HELPER_RECORD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_BOSS_HELPER_RECORD_DCompleted(this, new P_BOSS_HELPER_RECORD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/READ_CLAN_ACTION_LOG", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string[] READ_CLAN_ACTION_LOG(int i_clan_no, double i_last_read) {
        object[] results = this.Invoke("READ_CLAN_ACTION_LOG", new object[] {
                    i_clan_no,
                    i_last_read});
        return ((string[])(results[0]));
    }
    
    public System.IAsyncResult BeginREAD_CLAN_ACTION_LOG(int i_clan_no, double i_last_read, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("READ_CLAN_ACTION_LOG", new object[] {
                    i_clan_no,
                    i_last_read}, callback, asyncState);
    }
    
    public string[] EndREAD_CLAN_ACTION_LOG(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string[])(results[0]));
    }
    
    public void READ_CLAN_ACTION_LOGAsync(int i_clan_no, double i_last_read) {
        this.READ_CLAN_ACTION_LOGAsync(i_clan_no, i_last_read, null);
    }
    
    public void READ_CLAN_ACTION_LOGAsync(int i_clan_no, double i_last_read, object userState) {
        if ((this.READ_CLAN_ACTION_LOGOperationCompleted == null)) {
            this.READ_CLAN_ACTION_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnREAD_CLAN_ACTION_LOGOperationCompleted);
        }
        this.InvokeAsync("READ_CLAN_ACTION_LOG", new object[] {
                    i_clan_no,
                    i_last_read}, this.READ_CLAN_ACTION_LOGOperationCompleted, userState);
    }
    
    private void OnREAD_CLAN_ACTION_LOGOperationCompleted(object arg) {
        if ((this.READ_CLAN_ACTION_LOGCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.READ_CLAN_ACTION_LOGCompleted(this, new READ_CLAN_ACTION_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_ARRANGE_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_arrange_r P_CLAN_SHOP_ARRANGE_R(i_clan_shop_arrange_r input) {
        object[] results = this.Invoke("P_CLAN_SHOP_ARRANGE_R", new object[] {
                    input});
        return ((o_clan_shop_arrange_r)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_ARRANGE_R(i_clan_shop_arrange_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_ARRANGE_R", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_arrange_r EndP_CLAN_SHOP_ARRANGE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_arrange_r)(results[0]));
    }

    public void P_CLAN_SHOP_ARRANGE_RAsync(i_clan_shop_arrange_r input) {
        this.P_CLAN_SHOP_ARRANGE_RAsync(input, null);
    }

    public void P_CLAN_SHOP_ARRANGE_RAsync(i_clan_shop_arrange_r input, object userState) {
        if ((this.P_CLAN_SHOP_ARRANGE_ROperationCompleted == null)) {
            this.P_CLAN_SHOP_ARRANGE_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_ARRANGE_ROperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_ARRANGE_R", new object[] {
                    input}, this.P_CLAN_SHOP_ARRANGE_ROperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_ARRANGE_ROperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_ARRANGE_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_ARRANGE_RCompleted(this, new P_CLAN_SHOP_ARRANGE_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_ARRANGE_C", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_arrange_c P_CLAN_SHOP_ARRANGE_C(i_clan_shop_arrange_c input) {
        object[] results = this.Invoke("P_CLAN_SHOP_ARRANGE_C", new object[] {
                    input});
        return ((o_clan_shop_arrange_c)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_ARRANGE_C(i_clan_shop_arrange_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_ARRANGE_C", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_arrange_c EndP_CLAN_SHOP_ARRANGE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_arrange_c)(results[0]));
    }

    public void P_CLAN_SHOP_ARRANGE_CAsync(i_clan_shop_arrange_c input) {
        this.P_CLAN_SHOP_ARRANGE_CAsync(input, null);
    }

    public void P_CLAN_SHOP_ARRANGE_CAsync(i_clan_shop_arrange_c input, object userState) {
        if ((this.P_CLAN_SHOP_ARRANGE_COperationCompleted == null)) {
            this.P_CLAN_SHOP_ARRANGE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_ARRANGE_COperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_ARRANGE_C", new object[] {
                    input}, this.P_CLAN_SHOP_ARRANGE_COperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_ARRANGE_COperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_ARRANGE_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_ARRANGE_CCompleted(this, new P_CLAN_SHOP_ARRANGE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_BUY_DETAIL_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_buy_detail_u P_CLAN_SHOP_BUY_DETAIL_U(i_clan_shop_buy_detail_u input) {
        object[] results = this.Invoke("P_CLAN_SHOP_BUY_DETAIL_U", new object[] {
                    input});
        return ((o_clan_shop_buy_detail_u)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_BUY_DETAIL_U(i_clan_shop_buy_detail_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_BUY_DETAIL_U", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_buy_detail_u EndP_CLAN_SHOP_BUY_DETAIL_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_buy_detail_u)(results[0]));
    }

    public void P_CLAN_SHOP_BUY_DETAIL_UAsync(i_clan_shop_buy_detail_u input) {
        this.P_CLAN_SHOP_BUY_DETAIL_UAsync(input, null);
    }

    public void P_CLAN_SHOP_BUY_DETAIL_UAsync(i_clan_shop_buy_detail_u input, object userState) {
        if ((this.P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted == null)) {
            this.P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_DETAIL_UOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_BUY_DETAIL_U", new object[] {
                    input}, this.P_CLAN_SHOP_BUY_DETAIL_UOperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_BUY_DETAIL_UOperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_BUY_DETAIL_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_BUY_DETAIL_UCompleted(this, new P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_BUY_COUNT_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_buy_count_u P_CLAN_SHOP_BUY_COUNT_U(i_clan_shop_buy_count_u input) {
        object[] results = this.Invoke("P_CLAN_SHOP_BUY_COUNT_U", new object[] {
                    input});
        return ((o_clan_shop_buy_count_u)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_BUY_COUNT_U(i_clan_shop_buy_count_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_BUY_COUNT_U", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_buy_count_u EndP_CLAN_SHOP_BUY_COUNT_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_buy_count_u)(results[0]));
    }

    public void P_CLAN_SHOP_BUY_COUNT_UAsync(i_clan_shop_buy_count_u input) {
        this.P_CLAN_SHOP_BUY_COUNT_UAsync(input, null);
    }

    public void P_CLAN_SHOP_BUY_COUNT_UAsync(i_clan_shop_buy_count_u input, object userState) {
        if ((this.P_CLAN_SHOP_BUY_COUNT_UOperationCompleted == null)) {
            this.P_CLAN_SHOP_BUY_COUNT_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_COUNT_UOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_BUY_COUNT_U", new object[] {
                    input}, this.P_CLAN_SHOP_BUY_COUNT_UOperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_BUY_COUNT_UOperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_BUY_COUNT_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_BUY_COUNT_UCompleted(this, new P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_BUY_PLAYCOIN_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_buy_playcoin_u P_CLAN_SHOP_BUY_PLAYCOIN_U(i_clan_shop_buy_playcoin_u input) {
        object[] results = this.Invoke("P_CLAN_SHOP_BUY_PLAYCOIN_U", new object[] {
                    input});
        return ((o_clan_shop_buy_playcoin_u)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_BUY_PLAYCOIN_U(i_clan_shop_buy_playcoin_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_BUY_PLAYCOIN_U", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_buy_playcoin_u EndP_CLAN_SHOP_BUY_PLAYCOIN_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_buy_playcoin_u)(results[0]));
    }

    public void P_CLAN_SHOP_BUY_PLAYCOIN_UAsync(i_clan_shop_buy_playcoin_u input) {
        this.P_CLAN_SHOP_BUY_PLAYCOIN_UAsync(input, null);
    }

    public void P_CLAN_SHOP_BUY_PLAYCOIN_UAsync(i_clan_shop_buy_playcoin_u input, object userState) {
        if ((this.P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted == null)) {
            this.P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_BUY_PLAYCOIN_U", new object[] {
                    input}, this.P_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_BUY_PLAYCOIN_UOperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_BUY_PLAYCOIN_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_BUY_PLAYCOIN_UCompleted(this, new P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_BUY_BUFF_C", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_buy_buff_c P_CLAN_SHOP_BUY_BUFF_C(i_clan_shop_buy_buff_c input) {
        object[] results = this.Invoke("P_CLAN_SHOP_BUY_BUFF_C", new object[] {
                    input});
        return ((o_clan_shop_buy_buff_c)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_BUY_BUFF_C(i_clan_shop_buy_buff_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_BUY_BUFF_C", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_buy_buff_c EndP_CLAN_SHOP_BUY_BUFF_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_buy_buff_c)(results[0]));
    }

    public void P_CLAN_SHOP_BUY_BUFF_CAsync(i_clan_shop_buy_buff_c input) {
        this.P_CLAN_SHOP_BUY_BUFF_CAsync(input, null);
    }

    public void P_CLAN_SHOP_BUY_BUFF_CAsync(i_clan_shop_buy_buff_c input, object userState) {
        if ((this.P_CLAN_SHOP_BUY_BUFF_COperationCompleted == null)) {
            this.P_CLAN_SHOP_BUY_BUFF_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_BUY_BUFF_COperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_BUY_BUFF_C", new object[] {
                    input}, this.P_CLAN_SHOP_BUY_BUFF_COperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_BUY_BUFF_COperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_BUY_BUFF_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_BUY_BUFF_CCompleted(this, new P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLANNER_NICKNAME_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clanner_nickname_u P_CLANNER_NICKNAME_U(i_clanner_nickname_u input) {
        object[] results = this.Invoke("P_CLANNER_NICKNAME_U", new object[] {
                    input});
        return ((o_clanner_nickname_u)(results[0]));
    }

    public System.IAsyncResult BeginP_CLANNER_NICKNAME_U(i_clanner_nickname_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLANNER_NICKNAME_U", new object[] {
                    input}, callback, asyncState);
    }

    public o_clanner_nickname_u EndP_CLANNER_NICKNAME_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clanner_nickname_u)(results[0]));
    }

    public void P_CLANNER_NICKNAME_UAsync(i_clanner_nickname_u input) {
        this.P_CLANNER_NICKNAME_UAsync(input, null);
    }

    public void P_CLANNER_NICKNAME_UAsync(i_clanner_nickname_u input, object userState) {
        if ((this.P_CLANNER_NICKNAME_UOperationCompleted == null)) {
            this.P_CLANNER_NICKNAME_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLANNER_NICKNAME_UOperationCompleted);
        }
        this.InvokeAsync("P_CLANNER_NICKNAME_U", new object[] {
                    input}, this.P_CLANNER_NICKNAME_UOperationCompleted, userState);
    }

    private void OnP_CLANNER_NICKNAME_UOperationCompleted(object arg) {
        if ((this.P_CLANNER_NICKNAME_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLANNER_NICKNAME_UCompleted(this, new P_CLANNER_NICKNAME_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CLAN_SHOP_PESTER_R", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_clan_shop_pester_r P_CLAN_SHOP_PESTER_R(i_clan_shop_pester_r input) {
        object[] results = this.Invoke("P_CLAN_SHOP_PESTER_R", new object[] {
                    input});
        return ((o_clan_shop_pester_r)(results[0]));
    }

    public System.IAsyncResult BeginP_CLAN_SHOP_PESTER_R(i_clan_shop_pester_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CLAN_SHOP_PESTER_R", new object[] {
                    input}, callback, asyncState);
    }

    public o_clan_shop_pester_r EndP_CLAN_SHOP_PESTER_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_clan_shop_pester_r)(results[0]));
    }

    public void P_CLAN_SHOP_PESTER_RAsync(i_clan_shop_pester_r input) {
        this.P_CLAN_SHOP_PESTER_RAsync(input, null);
    }

    public void P_CLAN_SHOP_PESTER_RAsync(i_clan_shop_pester_r input, object userState) {
        if ((this.P_CLAN_SHOP_PESTER_ROperationCompleted == null)) {
            this.P_CLAN_SHOP_PESTER_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CLAN_SHOP_PESTER_ROperationCompleted);
        }
        this.InvokeAsync("P_CLAN_SHOP_PESTER_R", new object[] {
                    input}, this.P_CLAN_SHOP_PESTER_ROperationCompleted, userState);
    }

    private void OnP_CLAN_SHOP_PESTER_ROperationCompleted(object arg) {
        if ((this.P_CLAN_SHOP_PESTER_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CLAN_SHOP_PESTER_RCompleted(this, new P_CLAN_SHOP_PESTER_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

#pragma warning restore 1591
