using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="MailboxSoap", Namespace="http://dev.gameserver.example:7069")]
public class Mailbox : System.Web.Services.Protocols.SoapHttpClientProtocol {
/// <remarks/>
public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;
    
/// <remarks/>
public event P_MAILBOX_PUSH_REWARD_CCompletedEventHandler P_MAILBOX_PUSH_REWARD_CCompleted;

/// <remarks/>
public event P_NOTICE_READER_AND_MAILBOX_CCompletedEventHandler P_NOTICE_READER_AND_MAILBOX_CCompleted;

/// <remarks/>
public event P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventHandler P_MAILBOX_EVENT_ATTEND_REWARD_CCompleted;

/// <remarks/>
public event P_MAILBOX_FRIENDS_GIFT_CCompletedEventHandler P_MAILBOX_FRIENDS_GIFT_CCompleted;

/// <remarks/>
public event P_MAILBOX_RCompletedEventHandler P_MAILBOX_RCompleted;

/// <remarks/>
public event P_MAILBOX_POINT_REWARD_DCompletedEventHandler P_MAILBOX_POINT_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_CLAN_REWARD_DCompletedEventHandler P_MAILBOX_CLAN_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventHandler P_MAILBOX_PLAYCOIN_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_CHAR_REWARD_DCompletedEventHandler P_MAILBOX_CHAR_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventHandler P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_RUNE_REWARD_DCompletedEventHandler P_MAILBOX_RUNE_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventHandler P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompleted;

/// <remarks/>
public event P_MAILBOX_HISTORY_REWARD_CCompletedEventHandler P_MAILBOX_HISTORY_REWARD_CCompleted;

/// <remarks/>
public event P_MAILBOX_BUFF_REWARD_DCompletedEventHandler P_MAILBOX_BUFF_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompletedEventHandler P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompleted;

/// <remarks/>
public event P_MAILBOX_DAILYGEM_REWARD_CCompletedEventHandler P_MAILBOX_DAILYGEM_REWARD_CCompleted;

/// <remarks/>
public event ReadPackageListCompletedEventHandler ReadPackageListCompleted;

/// <remarks/>
public event P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventHandler P_MAILBOX_FRIEND_INVITE_REWARD_CCompleted;

/// <remarks/>
public event P_MAILBOX_REVIEW_REWARD_CCompletedEventHandler P_MAILBOX_REVIEW_REWARD_CCompleted;

/// <remarks/>
public event FTT_MAILBOX_COUPON_REWARDCompletedEventHandler FTT_MAILBOX_COUPON_REWARDCompleted;

/// <remarks/>
public event P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventHandler P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompleted;

/// <remarks/>
public event ReadAttendEventTableCompletedEventHandler ReadAttendEventTableCompleted;

/// <remarks/>
public event ReadSpecialAttendEventTableCompletedEventHandler ReadSpecialAttendEventTableCompleted;

/// <remarks/>
public event P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventHandler P_MAILBOX_ATTEND_EVENT_REWARD_CCompleted;

/// <remarks/>
public event P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventHandler P_MAILBOX_EVENT_COIN_SHOP_CCompleted;

/// <remarks/>
public event P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventHandler P_MAILBOX_USER_LEVEL_POINT_RESET_DCompleted;

/// <remarks/>
public event P_MAILBOX_UPDATE_NICKNAME_DCompletedEventHandler P_MAILBOX_UPDATE_NICKNAME_DCompleted;

/// <remarks/>
public event P_MEMBER_VIP_GRADE_UCompletedEventHandler P_MEMBER_VIP_GRADE_UCompleted;

/// <remarks/>
public event P_MAILBOX_VIP_DAILY_REWARD_CCompletedEventHandler P_MAILBOX_VIP_DAILY_REWARD_CCompleted;

/// <remarks/>
public event P_MAILBOX_INVITE_CODE_UCompletedEventHandler P_MAILBOX_INVITE_CODE_UCompleted;

/// <remarks/>
public event P_MAILBOX_INVITE_CODE_SKIPCompletedEventHandler P_MAILBOX_INVITE_CODE_SKIPCompleted;
    
    private EShd eShdValueField;
    
    private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
    
    private Shd shdValueField;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_PUSH_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_NOTICE_READER_AND_MAILBOX_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_FRIENDS_GIFT_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_ROperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_POINT_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_CLAN_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_CHAR_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_RUNE_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_HISTORY_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_BUFF_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_DAILYGEM_BUFF_REWARD_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_DAILYGEM_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadPackageListOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_REVIEW_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback FTT_MAILBOX_COUPON_REWARDOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadAttendEventTableOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadSpecialAttendEventTableOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MEMBER_VIP_GRADE_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_VIP_DAILY_REWARD_COperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_INVITE_CODE_UOperationCompleted;
    
    private System.Threading.SendOrPostCallback P_MAILBOX_INVITE_CODE_SKIPOperationCompleted;
    
    /// <remarks/>
    public EShd EShdValue {
        get {
            return this.eShdValueField;
        }
        set {
            this.eShdValueField = value;
        }
    }

    /// <remarks/>
    public Shd ShdValue {
        get {
            return this.shdValueField;
        }
        set {
            this.shdValueField = value;
        }
    }
    
    /// <remarks/>
    public Mailbox() {
        this.Url = "http://203.0.113.10:7095/Service/v22/Mailbox.asmx";
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/SP_CALL_RAW", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] SP_CALL_RAW([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inputBinary, string methodName) {
        object[] results = this.Invoke("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName});
        return ((byte[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSP_CALL_RAW(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SP_CALL_RAW", new object[] {
                    inputBinary,
                    methodName}, callback, asyncState);
    }
    
    /// <remarks/>
    public byte[] EndSP_CALL_RAW(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((byte[])(results[0]));
    }
    
    /// <remarks/>
    public void SP_CALL_RAWAsync(byte[] inputBinary, string methodName) {
        this.SP_CALL_RAWAsync(inputBinary, methodName, null);
    }
    
    /// <remarks/>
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
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_PUSH_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_push_reward_c P_MAILBOX_PUSH_REWARD_C(i_mailbox_push_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_PUSH_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_push_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_PUSH_REWARD_C(i_mailbox_push_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_PUSH_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_push_reward_c EndP_MAILBOX_PUSH_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_push_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_PUSH_REWARD_CAsync(i_mailbox_push_reward_c input) {
        this.P_MAILBOX_PUSH_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_PUSH_REWARD_CAsync(i_mailbox_push_reward_c input, object userState) {
        if ((this.P_MAILBOX_PUSH_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_PUSH_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_PUSH_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_PUSH_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_PUSH_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_PUSH_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_PUSH_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_PUSH_REWARD_CCompleted(this, new P_MAILBOX_PUSH_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_NOTICE_READER_AND_MAILBOX_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_notice_reader_and_mailbox_c P_NOTICE_READER_AND_MAILBOX_C(i_notice_reader_and_mailbox_c input) {
        object[] results = this.Invoke("P_NOTICE_READER_AND_MAILBOX_C", new object[] {
                    input});
        return ((o_notice_reader_and_mailbox_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_NOTICE_READER_AND_MAILBOX_C(i_notice_reader_and_mailbox_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_NOTICE_READER_AND_MAILBOX_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_notice_reader_and_mailbox_c EndP_NOTICE_READER_AND_MAILBOX_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_notice_reader_and_mailbox_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_NOTICE_READER_AND_MAILBOX_CAsync(i_notice_reader_and_mailbox_c input) {
        this.P_NOTICE_READER_AND_MAILBOX_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_NOTICE_READER_AND_MAILBOX_CAsync(i_notice_reader_and_mailbox_c input, object userState) {
        if ((this.P_NOTICE_READER_AND_MAILBOX_COperationCompleted == null)) {
            this.P_NOTICE_READER_AND_MAILBOX_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_NOTICE_READER_AND_MAILBOX_COperationCompleted);
        }
        this.InvokeAsync("P_NOTICE_READER_AND_MAILBOX_C", new object[] {
                    input}, this.P_NOTICE_READER_AND_MAILBOX_COperationCompleted, userState);
    }
    
    private void OnP_NOTICE_READER_AND_MAILBOX_COperationCompleted(object arg) {
        if ((this.P_NOTICE_READER_AND_MAILBOX_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_NOTICE_READER_AND_MAILBOX_CCompleted(this, new P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_EVENT_ATTEND_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_attend_reward_c P_MAILBOX_EVENT_ATTEND_REWARD_C(i_mailbox_attend_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_EVENT_ATTEND_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_attend_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_EVENT_ATTEND_REWARD_C(i_mailbox_attend_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_EVENT_ATTEND_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_attend_reward_c EndP_MAILBOX_EVENT_ATTEND_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_attend_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_EVENT_ATTEND_REWARD_CAsync(i_mailbox_attend_reward_c input) {
        this.P_MAILBOX_EVENT_ATTEND_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_EVENT_ATTEND_REWARD_CAsync(i_mailbox_attend_reward_c input, object userState) {
        if ((this.P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_EVENT_ATTEND_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_EVENT_ATTEND_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_EVENT_ATTEND_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_EVENT_ATTEND_REWARD_CCompleted(this, new P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_FRIENDS_GIFT_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_friend_gift_c P_MAILBOX_FRIENDS_GIFT_C(i_mailbox_friend_gift_c input) {
        object[] results = this.Invoke("P_MAILBOX_FRIENDS_GIFT_C", new object[] {
                    input});
        return ((o_mailbox_friend_gift_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_FRIENDS_GIFT_C(i_mailbox_friend_gift_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_FRIENDS_GIFT_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_friend_gift_c EndP_MAILBOX_FRIENDS_GIFT_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_friend_gift_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_FRIENDS_GIFT_CAsync(i_mailbox_friend_gift_c input) {
        this.P_MAILBOX_FRIENDS_GIFT_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_FRIENDS_GIFT_CAsync(i_mailbox_friend_gift_c input, object userState) {
        if ((this.P_MAILBOX_FRIENDS_GIFT_COperationCompleted == null)) {
            this.P_MAILBOX_FRIENDS_GIFT_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_FRIENDS_GIFT_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_FRIENDS_GIFT_C", new object[] {
                    input}, this.P_MAILBOX_FRIENDS_GIFT_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_FRIENDS_GIFT_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_FRIENDS_GIFT_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_FRIENDS_GIFT_CCompleted(this, new P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_r P_MAILBOX_R(i_mailbox_r input) {
        object[] results = this.Invoke("P_MAILBOX_R", new object[] {
                    input});
        return ((o_mailbox_r)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_R(i_mailbox_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_r EndP_MAILBOX_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_r)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_RAsync(i_mailbox_r input) {
        this.P_MAILBOX_RAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_RAsync(i_mailbox_r input, object userState) {
        if ((this.P_MAILBOX_ROperationCompleted == null)) {
            this.P_MAILBOX_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_ROperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_R", new object[] {
                    input}, this.P_MAILBOX_ROperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_ROperationCompleted(object arg) {
        if ((this.P_MAILBOX_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_RCompleted(this, new P_MAILBOX_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_POINT_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_point_reward_d P_MAILBOX_POINT_REWARD_D(i_mailbox_point_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_POINT_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_point_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_POINT_REWARD_D(i_mailbox_point_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_POINT_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_point_reward_d EndP_MAILBOX_POINT_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_point_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_POINT_REWARD_DAsync(i_mailbox_point_reward_d input) {
        this.P_MAILBOX_POINT_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_POINT_REWARD_DAsync(i_mailbox_point_reward_d input, object userState) {
        if ((this.P_MAILBOX_POINT_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_POINT_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_POINT_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_POINT_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_POINT_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_POINT_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_POINT_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_POINT_REWARD_DCompleted(this, new P_MAILBOX_POINT_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_CLAN_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_clan_point_reward_d P_MAILBOX_CLAN_REWARD_D(i_mailbox_clan_point_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_CLAN_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_clan_point_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_CLAN_REWARD_D(i_mailbox_clan_point_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_CLAN_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_clan_point_reward_d EndP_MAILBOX_CLAN_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_clan_point_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_CLAN_REWARD_DAsync(i_mailbox_clan_point_reward_d input) {
        this.P_MAILBOX_CLAN_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_CLAN_REWARD_DAsync(i_mailbox_clan_point_reward_d input, object userState) {
        if ((this.P_MAILBOX_CLAN_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_CLAN_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_CLAN_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_CLAN_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_CLAN_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_CLAN_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_CLAN_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_CLAN_REWARD_DCompleted(this, new P_MAILBOX_CLAN_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_PLAYCOIN_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_playcoin_reward_d P_MAILBOX_PLAYCOIN_REWARD_D(i_mailbox_playcoin_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_PLAYCOIN_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_playcoin_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_PLAYCOIN_REWARD_D(i_mailbox_playcoin_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_PLAYCOIN_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_playcoin_reward_d EndP_MAILBOX_PLAYCOIN_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_playcoin_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_PLAYCOIN_REWARD_DAsync(i_mailbox_playcoin_reward_d input) {
        this.P_MAILBOX_PLAYCOIN_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_PLAYCOIN_REWARD_DAsync(i_mailbox_playcoin_reward_d input, object userState) {
        if ((this.P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_PLAYCOIN_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_PLAYCOIN_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_PLAYCOIN_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_PLAYCOIN_REWARD_DCompleted(this, new P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_CHAR_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_char_reward_d P_MAILBOX_CHAR_REWARD_D(i_mailbox_char_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_CHAR_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_char_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_CHAR_REWARD_D(i_mailbox_char_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_CHAR_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_char_reward_d EndP_MAILBOX_CHAR_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_char_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_CHAR_REWARD_DAsync(i_mailbox_char_reward_d input) {
        this.P_MAILBOX_CHAR_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_CHAR_REWARD_DAsync(i_mailbox_char_reward_d input, object userState) {
        if ((this.P_MAILBOX_CHAR_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_CHAR_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_CHAR_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_CHAR_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_CHAR_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_CHAR_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_CHAR_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_CHAR_REWARD_DCompleted(this, new P_MAILBOX_CHAR_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_max_level_char_reward_d P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D(i_mailbox_max_level_char_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_max_level_char_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_MAX_LEVEL_CHAR_REWARD_D(i_mailbox_max_level_char_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_max_level_char_reward_d EndP_MAILBOX_MAX_LEVEL_CHAR_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_max_level_char_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DAsync(i_mailbox_max_level_char_reward_d input) {
        this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DAsync(i_mailbox_max_level_char_reward_d input, object userState) {
        if ((this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_MAX_LEVEL_CHAR_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompleted(this, new P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_RUNE_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_rune_reward_d P_MAILBOX_RUNE_REWARD_D(i_mailbox_rune_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_RUNE_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_rune_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_RUNE_REWARD_D(i_mailbox_rune_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_RUNE_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_rune_reward_d EndP_MAILBOX_RUNE_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_rune_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_RUNE_REWARD_DAsync(i_mailbox_rune_reward_d input) {
        this.P_MAILBOX_RUNE_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_RUNE_REWARD_DAsync(i_mailbox_rune_reward_d input, object userState) {
        if ((this.P_MAILBOX_RUNE_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_RUNE_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_RUNE_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_RUNE_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_RUNE_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_RUNE_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_RUNE_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_RUNE_REWARD_DCompleted(this, new P_MAILBOX_RUNE_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_char_maxlevel_reward_c P_MAILBOX_CHAR_MAXLEVEL_REWARD_C(i_mailbox_char_maxlevel_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_char_maxlevel_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_CHAR_MAXLEVEL_REWARD_C(i_mailbox_char_maxlevel_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_char_maxlevel_reward_c EndP_MAILBOX_CHAR_MAXLEVEL_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_char_maxlevel_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_CHAR_MAXLEVEL_REWARD_CAsync(i_mailbox_char_maxlevel_reward_c input) {
        this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_CHAR_MAXLEVEL_REWARD_CAsync(i_mailbox_char_maxlevel_reward_c input, object userState) {
        if ((this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_CHAR_MAXLEVEL_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_CHAR_MAXLEVEL_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompleted(this, new P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_HISTORY_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_history_reward_c P_MAILBOX_HISTORY_REWARD_C(i_mailbox_history_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_HISTORY_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_history_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_HISTORY_REWARD_C(i_mailbox_history_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_HISTORY_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_history_reward_c EndP_MAILBOX_HISTORY_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_history_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_HISTORY_REWARD_CAsync(i_mailbox_history_reward_c input) {
        this.P_MAILBOX_HISTORY_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_HISTORY_REWARD_CAsync(i_mailbox_history_reward_c input, object userState) {
        if ((this.P_MAILBOX_HISTORY_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_HISTORY_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_HISTORY_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_HISTORY_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_HISTORY_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_HISTORY_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_HISTORY_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_HISTORY_REWARD_CCompleted(this, new P_MAILBOX_HISTORY_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_BUFF_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_buff_reward_d P_MAILBOX_BUFF_REWARD_D(i_mailbox_buff_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_BUFF_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_buff_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_BUFF_REWARD_D(i_mailbox_buff_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_BUFF_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_buff_reward_d EndP_MAILBOX_BUFF_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_buff_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_BUFF_REWARD_DAsync(i_mailbox_buff_reward_d input) {
        this.P_MAILBOX_BUFF_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_BUFF_REWARD_DAsync(i_mailbox_buff_reward_d input, object userState) {
        if ((this.P_MAILBOX_BUFF_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_BUFF_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_BUFF_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_BUFF_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_BUFF_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_BUFF_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_BUFF_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_BUFF_REWARD_DCompleted(this, new P_MAILBOX_BUFF_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_DAILYGEM_BUFF_REWARD_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_dailygem_buff_reward_d P_MAILBOX_DAILYGEM_BUFF_REWARD_D(i_mailbox_dailygem_buff_reward_d input) {
        object[] results = this.Invoke("P_MAILBOX_DAILYGEM_BUFF_REWARD_D", new object[] {
                    input});
        return ((o_mailbox_dailygem_buff_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_DAILYGEM_BUFF_REWARD_D(i_mailbox_dailygem_buff_reward_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_DAILYGEM_BUFF_REWARD_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_dailygem_buff_reward_d EndP_MAILBOX_DAILYGEM_BUFF_REWARD_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_dailygem_buff_reward_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_DAILYGEM_BUFF_REWARD_DAsync(i_mailbox_dailygem_buff_reward_d input) {
        this.P_MAILBOX_DAILYGEM_BUFF_REWARD_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_DAILYGEM_BUFF_REWARD_DAsync(i_mailbox_dailygem_buff_reward_d input, object userState) {
        if ((this.P_MAILBOX_DAILYGEM_BUFF_REWARD_DOperationCompleted == null)) {
            this.P_MAILBOX_DAILYGEM_BUFF_REWARD_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_DAILYGEM_BUFF_REWARD_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_DAILYGEM_BUFF_REWARD_D", new object[] {
                    input}, this.P_MAILBOX_DAILYGEM_BUFF_REWARD_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_DAILYGEM_BUFF_REWARD_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompleted(this, new P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_DAILYGEM_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_dailygem_reward_c P_MAILBOX_DAILYGEM_REWARD_C(i_mailbox_dailygem_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_DAILYGEM_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_dailygem_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_DAILYGEM_REWARD_C(i_mailbox_dailygem_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_DAILYGEM_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_dailygem_reward_c EndP_MAILBOX_DAILYGEM_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_dailygem_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_DAILYGEM_REWARD_CAsync(i_mailbox_dailygem_reward_c input) {
        this.P_MAILBOX_DAILYGEM_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_DAILYGEM_REWARD_CAsync(i_mailbox_dailygem_reward_c input, object userState) {
        if ((this.P_MAILBOX_DAILYGEM_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_DAILYGEM_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_DAILYGEM_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_DAILYGEM_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_DAILYGEM_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_DAILYGEM_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_DAILYGEM_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_DAILYGEM_REWARD_CCompleted(this, new P_MAILBOX_DAILYGEM_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/ReadPackageList", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public PackageList ReadPackageList() {
        object[] results = this.Invoke("ReadPackageList", new object[0]);
        return ((PackageList)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReadPackageList(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadPackageList", new object[0], callback, asyncState);
    }
    
    /// <remarks/>
    public PackageList EndReadPackageList(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((PackageList)(results[0]));
    }
    
    /// <remarks/>
    public void ReadPackageListAsync() {
        this.ReadPackageListAsync(null);
    }
    
    /// <remarks/>
    public void ReadPackageListAsync(object userState) {
        if ((this.ReadPackageListOperationCompleted == null)) {
            this.ReadPackageListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPackageListOperationCompleted);
        }
        this.InvokeAsync("ReadPackageList", new object[0], this.ReadPackageListOperationCompleted, userState);
    }
    
    private void OnReadPackageListOperationCompleted(object arg) {
        if ((this.ReadPackageListCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadPackageListCompleted(this, new ReadPackageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_FRIEND_INVITE_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_friend_invite_reward_c P_MAILBOX_FRIEND_INVITE_REWARD_C(i_mailbox_friend_invite_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_FRIEND_INVITE_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_friend_invite_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_FRIEND_INVITE_REWARD_C(i_mailbox_friend_invite_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_FRIEND_INVITE_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_friend_invite_reward_c EndP_MAILBOX_FRIEND_INVITE_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_friend_invite_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_FRIEND_INVITE_REWARD_CAsync(i_mailbox_friend_invite_reward_c input) {
        this.P_MAILBOX_FRIEND_INVITE_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_FRIEND_INVITE_REWARD_CAsync(i_mailbox_friend_invite_reward_c input, object userState) {
        if ((this.P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_FRIEND_INVITE_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_FRIEND_INVITE_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_FRIEND_INVITE_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_FRIEND_INVITE_REWARD_CCompleted(this, new P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_REVIEW_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_review_reward_c P_MAILBOX_REVIEW_REWARD_C(i_mailbox_review_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_REVIEW_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_review_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_REVIEW_REWARD_C(i_mailbox_review_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_REVIEW_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_review_reward_c EndP_MAILBOX_REVIEW_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_review_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_REVIEW_REWARD_CAsync(i_mailbox_review_reward_c input) {
        this.P_MAILBOX_REVIEW_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_REVIEW_REWARD_CAsync(i_mailbox_review_reward_c input, object userState) {
        if ((this.P_MAILBOX_REVIEW_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_REVIEW_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_REVIEW_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_REVIEW_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_REVIEW_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_REVIEW_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_REVIEW_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_REVIEW_REWARD_CCompleted(this, new P_MAILBOX_REVIEW_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/FTT_MAILBOX_COUPON_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_ftt_mailbox_coupon_reward_c FTT_MAILBOX_COUPON_REWARD(i_ftt_mailbox_coupon_reward_c input) {
        object[] results = this.Invoke("FTT_MAILBOX_COUPON_REWARD", new object[] {
                    input});
        return ((o_ftt_mailbox_coupon_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginFTT_MAILBOX_COUPON_REWARD(i_ftt_mailbox_coupon_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("FTT_MAILBOX_COUPON_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_ftt_mailbox_coupon_reward_c EndFTT_MAILBOX_COUPON_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ftt_mailbox_coupon_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void FTT_MAILBOX_COUPON_REWARDAsync(i_ftt_mailbox_coupon_reward_c input) {
        this.FTT_MAILBOX_COUPON_REWARDAsync(input, null);
    }
    
    /// <remarks/>
    public void FTT_MAILBOX_COUPON_REWARDAsync(i_ftt_mailbox_coupon_reward_c input, object userState) {
        if ((this.FTT_MAILBOX_COUPON_REWARDOperationCompleted == null)) {
            this.FTT_MAILBOX_COUPON_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFTT_MAILBOX_COUPON_REWARDOperationCompleted);
        }
        this.InvokeAsync("FTT_MAILBOX_COUPON_REWARD", new object[] {
                    input}, this.FTT_MAILBOX_COUPON_REWARDOperationCompleted, userState);
    }
    
    private void OnFTT_MAILBOX_COUPON_REWARDOperationCompleted(object arg) {
        if ((this.FTT_MAILBOX_COUPON_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.FTT_MAILBOX_COUPON_REWARDCompleted(this, new FTT_MAILBOX_COUPON_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_advance_reservation_reward_c P_MAILBOX_ADVANCE_RESERVATION_REWARD_C(i_mailbox_advance_reservation_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_advance_reservation_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_ADVANCE_RESERVATION_REWARD_C(i_mailbox_advance_reservation_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_advance_reservation_reward_c EndP_MAILBOX_ADVANCE_RESERVATION_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_advance_reservation_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_ADVANCE_RESERVATION_REWARD_CAsync(i_mailbox_advance_reservation_reward_c input) {
        this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_ADVANCE_RESERVATION_REWARD_CAsync(i_mailbox_advance_reservation_reward_c input, object userState) {
        if ((this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_ADVANCE_RESERVATION_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_ADVANCE_RESERVATION_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompleted(this, new P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/ReadAttendEventTable", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ReadAttendEventInfo ReadAttendEventTable() {
        object[] results = this.Invoke("ReadAttendEventTable", new object[0]);
        return ((o_ReadAttendEventInfo)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReadAttendEventTable(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadAttendEventTable", new object[0], callback, asyncState);
    }
    
    /// <remarks/>
    public o_ReadAttendEventInfo EndReadAttendEventTable(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadAttendEventInfo)(results[0]));
    }
    
    /// <remarks/>
    public void ReadAttendEventTableAsync() {
        this.ReadAttendEventTableAsync(null);
    }
    
    /// <remarks/>
    public void ReadAttendEventTableAsync(object userState) {
        if ((this.ReadAttendEventTableOperationCompleted == null)) {
            this.ReadAttendEventTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadAttendEventTableOperationCompleted);
        }
        this.InvokeAsync("ReadAttendEventTable", new object[0], this.ReadAttendEventTableOperationCompleted, userState);
    }
    
    private void OnReadAttendEventTableOperationCompleted(object arg) {
        if ((this.ReadAttendEventTableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadAttendEventTableCompleted(this, new ReadAttendEventTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/ReadSpecialAttendEventTable", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_ReadSpecialAttendEventInfo ReadSpecialAttendEventTable() {
        object[] results = this.Invoke("ReadSpecialAttendEventTable", new object[0]);
        return ((o_ReadSpecialAttendEventInfo)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReadSpecialAttendEventTable(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadSpecialAttendEventTable", new object[0], callback, asyncState);
    }
    
    /// <remarks/>
    public o_ReadSpecialAttendEventInfo EndReadSpecialAttendEventTable(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadSpecialAttendEventInfo)(results[0]));
    }
    
    /// <remarks/>
    public void ReadSpecialAttendEventTableAsync() {
        this.ReadSpecialAttendEventTableAsync(null);
    }
    
    /// <remarks/>
    public void ReadSpecialAttendEventTableAsync(object userState) {
        if ((this.ReadSpecialAttendEventTableOperationCompleted == null)) {
            this.ReadSpecialAttendEventTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadSpecialAttendEventTableOperationCompleted);
        }
        this.InvokeAsync("ReadSpecialAttendEventTable", new object[0], this.ReadSpecialAttendEventTableOperationCompleted, userState);
    }
    
    private void OnReadSpecialAttendEventTableOperationCompleted(object arg) {
        if ((this.ReadSpecialAttendEventTableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadSpecialAttendEventTableCompleted(this, new ReadSpecialAttendEventTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_ATTEND_EVENT_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_attend_event_reward_c P_MAILBOX_ATTEND_EVENT_REWARD_C(i_mailbox_attend_event_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_ATTEND_EVENT_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_attend_event_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_ATTEND_EVENT_REWARD_C(i_mailbox_attend_event_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_ATTEND_EVENT_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_attend_event_reward_c EndP_MAILBOX_ATTEND_EVENT_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_attend_event_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_ATTEND_EVENT_REWARD_CAsync(i_mailbox_attend_event_reward_c input) {
        this.P_MAILBOX_ATTEND_EVENT_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_ATTEND_EVENT_REWARD_CAsync(i_mailbox_attend_event_reward_c input, object userState) {
        if ((this.P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_ATTEND_EVENT_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_ATTEND_EVENT_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_ATTEND_EVENT_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_ATTEND_EVENT_REWARD_CCompleted(this, new P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_EVENT_COIN_SHOP_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_event_coin_shop_c P_MAILBOX_EVENT_COIN_SHOP_C(i_mailbox_event_coin_shop_c input) {
        object[] results = this.Invoke("P_MAILBOX_EVENT_COIN_SHOP_C", new object[] {
                    input});
        return ((o_mailbox_event_coin_shop_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_EVENT_COIN_SHOP_C(i_mailbox_event_coin_shop_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_EVENT_COIN_SHOP_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_event_coin_shop_c EndP_MAILBOX_EVENT_COIN_SHOP_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_event_coin_shop_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_EVENT_COIN_SHOP_CAsync(i_mailbox_event_coin_shop_c input) {
        this.P_MAILBOX_EVENT_COIN_SHOP_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_EVENT_COIN_SHOP_CAsync(i_mailbox_event_coin_shop_c input, object userState) {
        if ((this.P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted == null)) {
            this.P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_EVENT_COIN_SHOP_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_EVENT_COIN_SHOP_C", new object[] {
                    input}, this.P_MAILBOX_EVENT_COIN_SHOP_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_EVENT_COIN_SHOP_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_EVENT_COIN_SHOP_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_EVENT_COIN_SHOP_CCompleted(this, new P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_USER_LEVEL_POINT_RESET_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_user_level_point_reset_d P_MAILBOX_USER_LEVEL_POINT_RESET_D(i_mailbox_user_level_point_reset_d input) {
        object[] results = this.Invoke("P_MAILBOX_USER_LEVEL_POINT_RESET_D", new object[] {
                    input});
        return ((o_mailbox_user_level_point_reset_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_USER_LEVEL_POINT_RESET_D(i_mailbox_user_level_point_reset_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_USER_LEVEL_POINT_RESET_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_user_level_point_reset_d EndP_MAILBOX_USER_LEVEL_POINT_RESET_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_user_level_point_reset_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_USER_LEVEL_POINT_RESET_DAsync(i_mailbox_user_level_point_reset_d input) {
        this.P_MAILBOX_USER_LEVEL_POINT_RESET_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_USER_LEVEL_POINT_RESET_DAsync(i_mailbox_user_level_point_reset_d input, object userState) {
        if ((this.P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted == null)) {
            this.P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_USER_LEVEL_POINT_RESET_D", new object[] {
                    input}, this.P_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_USER_LEVEL_POINT_RESET_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_USER_LEVEL_POINT_RESET_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_USER_LEVEL_POINT_RESET_DCompleted(this, new P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_UPDATE_NICKNAME_D", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_update_nickname_d P_MAILBOX_UPDATE_NICKNAME_D(i_mailbox_update_nickname_d input) {
        object[] results = this.Invoke("P_MAILBOX_UPDATE_NICKNAME_D", new object[] {
                    input});
        return ((o_mailbox_update_nickname_d)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_UPDATE_NICKNAME_D(i_mailbox_update_nickname_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_UPDATE_NICKNAME_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_update_nickname_d EndP_MAILBOX_UPDATE_NICKNAME_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_update_nickname_d)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_UPDATE_NICKNAME_DAsync(i_mailbox_update_nickname_d input) {
        this.P_MAILBOX_UPDATE_NICKNAME_DAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_UPDATE_NICKNAME_DAsync(i_mailbox_update_nickname_d input, object userState) {
        if ((this.P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted == null)) {
            this.P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_UPDATE_NICKNAME_DOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_UPDATE_NICKNAME_D", new object[] {
                    input}, this.P_MAILBOX_UPDATE_NICKNAME_DOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_UPDATE_NICKNAME_DOperationCompleted(object arg) {
        if ((this.P_MAILBOX_UPDATE_NICKNAME_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_UPDATE_NICKNAME_DCompleted(this, new P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MEMBER_VIP_GRADE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_member_vip_grade_u P_MEMBER_VIP_GRADE_U(i_member_vip_grade_u input) {
        object[] results = this.Invoke("P_MEMBER_VIP_GRADE_U", new object[] {
                    input});
        return ((o_member_vip_grade_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MEMBER_VIP_GRADE_U(i_member_vip_grade_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_VIP_GRADE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_member_vip_grade_u EndP_MEMBER_VIP_GRADE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_vip_grade_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_MEMBER_VIP_GRADE_UAsync(i_member_vip_grade_u input) {
        this.P_MEMBER_VIP_GRADE_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MEMBER_VIP_GRADE_UAsync(i_member_vip_grade_u input, object userState) {
        if ((this.P_MEMBER_VIP_GRADE_UOperationCompleted == null)) {
            this.P_MEMBER_VIP_GRADE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_VIP_GRADE_UOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_VIP_GRADE_U", new object[] {
                    input}, this.P_MEMBER_VIP_GRADE_UOperationCompleted, userState);
    }
    
    private void OnP_MEMBER_VIP_GRADE_UOperationCompleted(object arg) {
        if ((this.P_MEMBER_VIP_GRADE_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MEMBER_VIP_GRADE_UCompleted(this, new P_MEMBER_VIP_GRADE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_VIP_DAILY_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_vip_daily_reward_c P_MAILBOX_VIP_DAILY_REWARD_C(i_mailbox_vip_daily_reward_c input) {
        object[] results = this.Invoke("P_MAILBOX_VIP_DAILY_REWARD_C", new object[] {
                    input});
        return ((o_mailbox_vip_daily_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_VIP_DAILY_REWARD_C(i_mailbox_vip_daily_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_VIP_DAILY_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_vip_daily_reward_c EndP_MAILBOX_VIP_DAILY_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_vip_daily_reward_c)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_VIP_DAILY_REWARD_CAsync(i_mailbox_vip_daily_reward_c input) {
        this.P_MAILBOX_VIP_DAILY_REWARD_CAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_VIP_DAILY_REWARD_CAsync(i_mailbox_vip_daily_reward_c input, object userState) {
        if ((this.P_MAILBOX_VIP_DAILY_REWARD_COperationCompleted == null)) {
            this.P_MAILBOX_VIP_DAILY_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_VIP_DAILY_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_VIP_DAILY_REWARD_C", new object[] {
                    input}, this.P_MAILBOX_VIP_DAILY_REWARD_COperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_VIP_DAILY_REWARD_COperationCompleted(object arg) {
        if ((this.P_MAILBOX_VIP_DAILY_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_VIP_DAILY_REWARD_CCompleted(this, new P_MAILBOX_VIP_DAILY_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_INVITE_CODE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_mailbox_invite_code_u P_MAILBOX_INVITE_CODE_U(i_mailbox_invite_code_u input) {
        object[] results = this.Invoke("P_MAILBOX_INVITE_CODE_U", new object[] {
                    input});
        return ((o_mailbox_invite_code_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_INVITE_CODE_U(i_mailbox_invite_code_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_INVITE_CODE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_invite_code_u EndP_MAILBOX_INVITE_CODE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_invite_code_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_INVITE_CODE_UAsync(i_mailbox_invite_code_u input) {
        this.P_MAILBOX_INVITE_CODE_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_INVITE_CODE_UAsync(i_mailbox_invite_code_u input, object userState) {
        if ((this.P_MAILBOX_INVITE_CODE_UOperationCompleted == null)) {
            this.P_MAILBOX_INVITE_CODE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_INVITE_CODE_UOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_INVITE_CODE_U", new object[] {
                    input}, this.P_MAILBOX_INVITE_CODE_UOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_INVITE_CODE_UOperationCompleted(object arg) {
        if ((this.P_MAILBOX_INVITE_CODE_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_INVITE_CODE_UCompleted(this, new P_MAILBOX_INVITE_CODE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MAILBOX_INVITE_CODE_SKIP", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_mailbox_invite_code_skip P_MAILBOX_INVITE_CODE_SKIP(i_mailbox_invite_code_skip input) {
        object[] results = this.Invoke("P_MAILBOX_INVITE_CODE_SKIP", new object[] {
                    input});
        return ((o_mailbox_invite_code_skip)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_MAILBOX_INVITE_CODE_SKIP(i_mailbox_invite_code_skip input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MAILBOX_INVITE_CODE_SKIP", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_mailbox_invite_code_skip EndP_MAILBOX_INVITE_CODE_SKIP(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_mailbox_invite_code_skip)(results[0]));
    }
    
    /// <remarks/>
    public void P_MAILBOX_INVITE_CODE_SKIPAsync(i_mailbox_invite_code_skip input) {
        this.P_MAILBOX_INVITE_CODE_SKIPAsync(input, null);
    }
    
    /// <remarks/>
    public void P_MAILBOX_INVITE_CODE_SKIPAsync(i_mailbox_invite_code_skip input, object userState) {
        if ((this.P_MAILBOX_INVITE_CODE_SKIPOperationCompleted == null)) {
            this.P_MAILBOX_INVITE_CODE_SKIPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MAILBOX_INVITE_CODE_SKIPOperationCompleted);
        }
        this.InvokeAsync("P_MAILBOX_INVITE_CODE_SKIP", new object[] {
                    input}, this.P_MAILBOX_INVITE_CODE_SKIPOperationCompleted, userState);
    }
    
    private void OnP_MAILBOX_INVITE_CODE_SKIPOperationCompleted(object arg) {
        if ((this.P_MAILBOX_INVITE_CODE_SKIPCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_MAILBOX_INVITE_CODE_SKIPCompleted(this, new P_MAILBOX_INVITE_CODE_SKIPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}
