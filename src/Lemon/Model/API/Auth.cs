#pragma warning disable 1591

namespace Lemon.Model.API {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Xml;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuthSoap", Namespace="http://auth.service.example:7069")]
    public class Auth : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PUB_KEYOperationCompleted;
        
        private EShd eShdValueField;
        
        private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
        
        private System.Threading.SendOrPostCallback XcValOperationCompleted;
        
        private System.Threading.SendOrPostCallback XcVal2OperationCompleted;
        
        private System.Threading.SendOrPostCallback XcUptOperationCompleted;
        
        private System.Threading.SendOrPostCallback HDetectOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_LOGINOperationCompleted;
        
        private Shd shdValueField;
        
        private System.Threading.SendOrPostCallback P_MEMBER_LOGINOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_UPDATE_NICKNAMEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_UNREGISTEROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_RESTRICTION_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_OVERWRITEOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_USER_OVERWRITE_VERIFYOperationCompleted;
        
        /// <remarks/>
        public Auth() {
            this.Url = "http://203.0.113.10:7095/Service/v25/Auth.asmx";
        }
        
        /// <remarks/>
        public event PUB_KEYCompletedEventHandler PUB_KEYCompleted;
        
        /// <remarks/>
        public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;
        
        /// <remarks/>
        public event XcValCompletedEventHandler XcValCompleted;
        
        /// <remarks/>
        public event XcVal2CompletedEventHandler XcVal2Completed;
        
        /// <remarks/>
        public event XcUptCompletedEventHandler XcUptCompleted;
        
        /// <remarks/>
        public event HDetectCompletedEventHandler HDetectCompleted;
        
        /// <remarks/>
        public event P_USER_LOGINCompletedEventHandler P_USER_LOGINCompleted;
        
        /// <remarks/>
        public event P_MEMBER_LOGINCompletedEventHandler P_MEMBER_LOGINCompleted;
        
        /// <remarks/>
        public event P_USER_UPDATE_NICKNAMECompletedEventHandler P_USER_UPDATE_NICKNAMECompleted;
        
        /// <remarks/>
        public event P_USER_UNREGISTERCompletedEventHandler P_USER_UNREGISTERCompleted;
        
        /// <remarks/>
        public event P_USER_RESTRICTION_RCompletedEventHandler P_USER_RESTRICTION_RCompleted;
        
        /// <remarks/>
        public event P_USER_OVERWRITECompletedEventHandler P_USER_OVERWRITECompleted;
        
        /// <remarks/>
        public event P_USER_OVERWRITE_VERIFYCompletedEventHandler P_USER_OVERWRITE_VERIFYCompleted;
        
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/PUB_KEY", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PUB_KEY() {
            object[] results = this.Invoke("PUB_KEY", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPUB_KEY(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PUB_KEY", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPUB_KEY(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PUB_KEYAsync() {
            this.PUB_KEYAsync(null);
        }
        
        /// <remarks/>
        public void PUB_KEYAsync(object userState) {
            if ((this.PUB_KEYOperationCompleted == null)) {
                this.PUB_KEYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPUB_KEYOperationCompleted);
            }
            this.InvokeAsync("PUB_KEY", new object[0], this.PUB_KEYOperationCompleted, userState);
        }
        
        private void OnPUB_KEYOperationCompleted(object arg) {
            if ((this.PUB_KEYCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PUB_KEYCompleted(this, new PUB_KEYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/SP_CALL_RAW", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EShdValue")]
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/XcVal", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_ck_xc XcVal(i_ck_xc i) {
            object[] results = this.Invoke("XcVal", new object[] {
                        i});
            return ((o_ck_xc)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXcVal(i_ck_xc i, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XcVal", new object[] {
                        i}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_ck_xc EndXcVal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_ck_xc)(results[0]));
        }
        
        /// <remarks/>
        public void XcValAsync(i_ck_xc i) {
            this.XcValAsync(i, null);
        }
        
        /// <remarks/>
        public void XcValAsync(i_ck_xc i, object userState) {
            if ((this.XcValOperationCompleted == null)) {
                this.XcValOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXcValOperationCompleted);
            }
            this.InvokeAsync("XcVal", new object[] {
                        i}, this.XcValOperationCompleted, userState);
        }
        
        private void OnXcValOperationCompleted(object arg) {
            if ((this.XcValCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.XcValCompleted(this, new XcValCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/XcVal2", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_ck_xc2 XcVal2(i_ck_xc i) {
            object[] results = this.Invoke("XcVal2", new object[] {
                        i});
            return ((o_ck_xc2)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXcVal2(i_ck_xc i, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XcVal2", new object[] {
                        i}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_ck_xc2 EndXcVal2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_ck_xc2)(results[0]));
        }
        
        /// <remarks/>
        public void XcVal2Async(i_ck_xc i) {
            this.XcVal2Async(i, null);
        }
        
        /// <remarks/>
        public void XcVal2Async(i_ck_xc i, object userState) {
            if ((this.XcVal2OperationCompleted == null)) {
                this.XcVal2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnXcVal2OperationCompleted);
            }
            this.InvokeAsync("XcVal2", new object[] {
                        i}, this.XcVal2OperationCompleted, userState);
        }
        
        private void OnXcVal2OperationCompleted(object arg) {
            if ((this.XcVal2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.XcVal2Completed(this, new XcVal2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/XcUpt", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_upt_sd XcUpt(i_upt_sd i) {
            object[] results = this.Invoke("XcUpt", new object[] {
                        i});
            return ((o_upt_sd)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXcUpt(i_upt_sd i, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XcUpt", new object[] {
                        i}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_upt_sd EndXcUpt(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_upt_sd)(results[0]));
        }
        
        /// <remarks/>
        public void XcUptAsync(i_upt_sd i) {
            this.XcUptAsync(i, null);
        }
        
        /// <remarks/>
        public void XcUptAsync(i_upt_sd i, object userState) {
            if ((this.XcUptOperationCompleted == null)) {
                this.XcUptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXcUptOperationCompleted);
            }
            this.InvokeAsync("XcUpt", new object[] {
                        i}, this.XcUptOperationCompleted, userState);
        }
        
        private void OnXcUptOperationCompleted(object arg) {
            if ((this.XcUptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.XcUptCompleted(this, new XcUptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/HDetect", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_h_detect_log_c HDetect(i_h_detect_log_c input) {
            object[] results = this.Invoke("HDetect", new object[] {
                        input});
            return ((o_h_detect_log_c)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHDetect(i_h_detect_log_c input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HDetect", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_h_detect_log_c EndHDetect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_h_detect_log_c)(results[0]));
        }
        
        /// <remarks/>
        public void HDetectAsync(i_h_detect_log_c input) {
            this.HDetectAsync(input, null);
        }
        
        /// <remarks/>
        public void HDetectAsync(i_h_detect_log_c input, object userState) {
            if ((this.HDetectOperationCompleted == null)) {
                this.HDetectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHDetectOperationCompleted);
            }
            this.InvokeAsync("HDetect", new object[] {
                        input}, this.HDetectOperationCompleted, userState);
        }
        
        private void OnHDetectOperationCompleted(object arg) {
            if ((this.HDetectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HDetectCompleted(this, new HDetectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_USER_LOGIN", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_user_login_v20 P_USER_LOGIN(i_user_login_v14 input) {
            object[] results = this.Invoke("P_USER_LOGIN", new object[] {
                        input});
            return ((o_user_login_v20)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_USER_LOGIN(i_user_login_v14 input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_USER_LOGIN", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_user_login_v20 EndP_USER_LOGIN(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_user_login_v20)(results[0]));
        }
        
        /// <remarks/>
        public void P_USER_LOGINAsync(i_user_login_v14 input) {
            this.P_USER_LOGINAsync(input, null);
        }
        
        /// <remarks/>
        public void P_USER_LOGINAsync(i_user_login_v14 input, object userState) {
            if ((this.P_USER_LOGINOperationCompleted == null)) {
                this.P_USER_LOGINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_LOGINOperationCompleted);
            }
            this.InvokeAsync("P_USER_LOGIN", new object[] {
                        input}, this.P_USER_LOGINOperationCompleted, userState);
        }
        
        private void OnP_USER_LOGINOperationCompleted(object arg) {
            if ((this.P_USER_LOGINCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_USER_LOGINCompleted(this, new P_USER_LOGINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_MEMBER_LOGIN", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_member_login_v25 P_MEMBER_LOGIN(i_member_login_v16 input) {
            object[] results = this.Invoke("P_MEMBER_LOGIN", new object[] {
                        input});
            return ((o_member_login_v25)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_MEMBER_LOGIN(i_member_login_v16 input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_MEMBER_LOGIN", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_member_login_v25 EndP_MEMBER_LOGIN(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_member_login_v25)(results[0]));
        }
        
        /// <remarks/>
        public void P_MEMBER_LOGINAsync(i_member_login_v16 input) {
            this.P_MEMBER_LOGINAsync(input, null);
        }
        
        /// <remarks/>
        public void P_MEMBER_LOGINAsync(i_member_login_v16 input, object userState) {
            if ((this.P_MEMBER_LOGINOperationCompleted == null)) {
                this.P_MEMBER_LOGINOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_LOGINOperationCompleted);
            }
            this.InvokeAsync("P_MEMBER_LOGIN", new object[] {
                        input}, this.P_MEMBER_LOGINOperationCompleted, userState);
        }
        
        private void OnP_MEMBER_LOGINOperationCompleted(object arg) {
            if ((this.P_MEMBER_LOGINCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_MEMBER_LOGINCompleted(this, new P_MEMBER_LOGINCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_USER_UPDATE_NICKNAME", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_user_update_nickname P_USER_UPDATE_NICKNAME(i_user_update_nickname input) {
            object[] results = this.Invoke("P_USER_UPDATE_NICKNAME", new object[] {
                        input});
            return ((o_user_update_nickname)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_USER_UPDATE_NICKNAME(i_user_update_nickname input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_USER_UPDATE_NICKNAME", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_user_update_nickname EndP_USER_UPDATE_NICKNAME(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_user_update_nickname)(results[0]));
        }
        
        /// <remarks/>
        public void P_USER_UPDATE_NICKNAMEAsync(i_user_update_nickname input) {
            this.P_USER_UPDATE_NICKNAMEAsync(input, null);
        }
        
        /// <remarks/>
        public void P_USER_UPDATE_NICKNAMEAsync(i_user_update_nickname input, object userState) {
            if ((this.P_USER_UPDATE_NICKNAMEOperationCompleted == null)) {
                this.P_USER_UPDATE_NICKNAMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_UPDATE_NICKNAMEOperationCompleted);
            }
            this.InvokeAsync("P_USER_UPDATE_NICKNAME", new object[] {
                        input}, this.P_USER_UPDATE_NICKNAMEOperationCompleted, userState);
        }
        
        private void OnP_USER_UPDATE_NICKNAMEOperationCompleted(object arg) {
            if ((this.P_USER_UPDATE_NICKNAMECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_USER_UPDATE_NICKNAMECompleted(this, new P_USER_UPDATE_NICKNAMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_USER_UNREGISTER", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_user_unregister P_USER_UNREGISTER(i_user_unregister input) {
            object[] results = this.Invoke("P_USER_UNREGISTER", new object[] {
                        input});
            return ((o_user_unregister)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_USER_UNREGISTER(i_user_unregister input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_USER_UNREGISTER", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_user_unregister EndP_USER_UNREGISTER(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_user_unregister)(results[0]));
        }
        
        /// <remarks/>
        public void P_USER_UNREGISTERAsync(i_user_unregister input) {
            this.P_USER_UNREGISTERAsync(input, null);
        }
        
        /// <remarks/>
        public void P_USER_UNREGISTERAsync(i_user_unregister input, object userState) {
            if ((this.P_USER_UNREGISTEROperationCompleted == null)) {
                this.P_USER_UNREGISTEROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_UNREGISTEROperationCompleted);
            }
            this.InvokeAsync("P_USER_UNREGISTER", new object[] {
                        input}, this.P_USER_UNREGISTEROperationCompleted, userState);
        }
        
        private void OnP_USER_UNREGISTEROperationCompleted(object arg) {
            if ((this.P_USER_UNREGISTERCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_USER_UNREGISTERCompleted(this, new P_USER_UNREGISTERCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_USER_RESTRICTION_R", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_user_restriction_r P_USER_RESTRICTION_R(i_user_restriction_r input) {
            object[] results = this.Invoke("P_USER_RESTRICTION_R", new object[] {
                        input});
            return ((o_user_restriction_r)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_USER_RESTRICTION_R(i_user_restriction_r input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_USER_RESTRICTION_R", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_user_restriction_r EndP_USER_RESTRICTION_R(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_user_restriction_r)(results[0]));
        }
        
        /// <remarks/>
        public void P_USER_RESTRICTION_RAsync(i_user_restriction_r input) {
            this.P_USER_RESTRICTION_RAsync(input, null);
        }
        
        /// <remarks/>
        public void P_USER_RESTRICTION_RAsync(i_user_restriction_r input, object userState) {
            if ((this.P_USER_RESTRICTION_ROperationCompleted == null)) {
                this.P_USER_RESTRICTION_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_RESTRICTION_ROperationCompleted);
            }
            this.InvokeAsync("P_USER_RESTRICTION_R", new object[] {
                        input}, this.P_USER_RESTRICTION_ROperationCompleted, userState);
        }
        
        private void OnP_USER_RESTRICTION_ROperationCompleted(object arg) {
            if ((this.P_USER_RESTRICTION_RCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_USER_RESTRICTION_RCompleted(this, new P_USER_RESTRICTION_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_USER_OVERWRITE", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_user_overwrite P_USER_OVERWRITE(i_user_overwrite input) {
            object[] results = this.Invoke("P_USER_OVERWRITE", new object[] {
                        input});
            return ((o_user_overwrite)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_USER_OVERWRITE(i_user_overwrite input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_USER_OVERWRITE", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_user_overwrite EndP_USER_OVERWRITE(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_user_overwrite)(results[0]));
        }
        
        /// <remarks/>
        public void P_USER_OVERWRITEAsync(i_user_overwrite input) {
            this.P_USER_OVERWRITEAsync(input, null);
        }
        
        /// <remarks/>
        public void P_USER_OVERWRITEAsync(i_user_overwrite input, object userState) {
            if ((this.P_USER_OVERWRITEOperationCompleted == null)) {
                this.P_USER_OVERWRITEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_OVERWRITEOperationCompleted);
            }
            this.InvokeAsync("P_USER_OVERWRITE", new object[] {
                        input}, this.P_USER_OVERWRITEOperationCompleted, userState);
        }
        
        private void OnP_USER_OVERWRITEOperationCompleted(object arg) {
            if ((this.P_USER_OVERWRITECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_USER_OVERWRITECompleted(this, new P_USER_OVERWRITECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://auth.service.example:7069/P_USER_OVERWRITE_VERIFY", RequestNamespace="http://auth.service.example:7069", ResponseNamespace="http://auth.service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        public o_user_overwrite_verify P_USER_OVERWRITE_VERIFY(i_user_overwrite_verify input) {
            object[] results = this.Invoke("P_USER_OVERWRITE_VERIFY", new object[] {
                        input});
            return ((o_user_overwrite_verify)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginP_USER_OVERWRITE_VERIFY(i_user_overwrite_verify input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_USER_OVERWRITE_VERIFY", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public o_user_overwrite_verify EndP_USER_OVERWRITE_VERIFY(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_user_overwrite_verify)(results[0]));
        }
        
        /// <remarks/>
        public void P_USER_OVERWRITE_VERIFYAsync(i_user_overwrite_verify input) {
            this.P_USER_OVERWRITE_VERIFYAsync(input, null);
        }
        
        /// <remarks/>
        public void P_USER_OVERWRITE_VERIFYAsync(i_user_overwrite_verify input, object userState) {
            if ((this.P_USER_OVERWRITE_VERIFYOperationCompleted == null)) {
                this.P_USER_OVERWRITE_VERIFYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_OVERWRITE_VERIFYOperationCompleted);
            }
            this.InvokeAsync("P_USER_OVERWRITE_VERIFY", new object[] {
                        input}, this.P_USER_OVERWRITE_VERIFYOperationCompleted, userState);
        }
        
        private void OnP_USER_OVERWRITE_VERIFYOperationCompleted(object arg) {
            if ((this.P_USER_OVERWRITE_VERIFYCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_USER_OVERWRITE_VERIFYCompleted(this, new P_USER_OVERWRITE_VERIFYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

#pragma warning restore 1591
