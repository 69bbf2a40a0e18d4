#pragma warning disable 1591

namespace webservice {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ArenaSoap", Namespace="http://game-service.example:7069")]
    public class Arena : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private EShd eShdValueField;
        
        private System.Threading.SendOrPostCallback SP_CALL_RAWOperationCompleted;
        
        private Shd shdValueField;
        
        private System.Threading.SendOrPostCallback P_ARENA_ROUND_COperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_BATTLE_USER_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_ROUND_START_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_ROUND_END_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_ROUND_KEEPWIN_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_VICTORY_MESSAGE_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_BATTLE_RECORD_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_REVENGE_START_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_REVENGE_END_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_ARENA_BATTLE_RECORD_REWARD_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MINOR_ARENA_ROUND_COperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MINOR_ARENA_BATTLE_USER_ROperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MINOR_ARENA_ROUND_START_UOperationCompleted;
        
        private System.Threading.SendOrPostCallback P_MINOR_ARENA_ROUND_END_UOperationCompleted;

        private System.Threading.SendOrPostCallback P_GET_PVP_BLOCK_CHAR_INFOOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_RECORD_RESET_UOperationCompleted;

        private System.Threading.SendOrPostCallback P_GET_PVP_IPOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_ROUND_STARTOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_ROUND_START_UOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_ROUND_ENDOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_REWARD_UOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_LEAGUE_ROUND_STARTOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_LEAGUE_ROUND_START_UOperationCompleted;

        private System.Threading.SendOrPostCallback P_ARENA_PVP_LEAGUE_ROUND_ENDOperationCompleted;

        public Arena() {
            this.Url = "http://203.0.113.10:7095/Service/v24/Arena.asmx";
        }

        public event SP_CALL_RAWCompletedEventHandler SP_CALL_RAWCompleted;

        public event P_ARENA_ROUND_CCompletedEventHandler P_ARENA_ROUND_CCompleted;

        public event P_ARENA_BATTLE_USER_RCompletedEventHandler P_ARENA_BATTLE_USER_RCompleted;

        public event P_ARENA_ROUND_START_UCompletedEventHandler P_ARENA_ROUND_START_UCompleted;

        public event P_ARENA_ROUND_END_UCompletedEventHandler P_ARENA_ROUND_END_UCompleted;

        public event P_ARENA_ROUND_KEEPWIN_UCompletedEventHandler P_ARENA_ROUND_KEEPWIN_UCompleted;

        public event P_ARENA_VICTORY_MESSAGE_UCompletedEventHandler P_ARENA_VICTORY_MESSAGE_UCompleted;

        public event P_ARENA_BATTLE_RECORD_RCompletedEventHandler P_ARENA_BATTLE_RECORD_RCompleted;
        
        public event P_ARENA_REVENGE_START_UCompletedEventHandler P_ARENA_REVENGE_START_UCompleted;

        public event P_ARENA_REVENGE_END_UCompletedEventHandler P_ARENA_REVENGE_END_UCompleted;

        public event P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventHandler P_ARENA_BATTLE_RECORD_REWARD_UCompleted;

        public event P_MINOR_ARENA_ROUND_CCompletedEventHandler P_MINOR_ARENA_ROUND_CCompleted;

        public event P_MINOR_ARENA_BATTLE_USER_RCompletedEventHandler P_MINOR_ARENA_BATTLE_USER_RCompleted;

        public event P_MINOR_ARENA_ROUND_START_UCompletedEventHandler P_MINOR_ARENA_ROUND_START_UCompleted;

        public event P_MINOR_ARENA_ROUND_END_UCompletedEventHandler P_MINOR_ARENA_ROUND_END_UCompleted;

        public event P_GET_PVP_BLOCK_CHAR_INFOCompletedEventHandler P_GET_PVP_BLOCK_CHAR_INFOCompleted;

        public event P_ARENA_PVP_RECORD_RESET_UCompletedEventHandler P_ARENA_PVP_RECORD_RESET_UCompleted;

        public event P_GET_PVP_IPCompletedEventHandler P_GET_PVP_IPCompleted;

        public event P_ARENA_PVP_ROUND_STARTCompletedEventHandler P_ARENA_PVP_ROUND_STARTCompleted;

        public event P_ARENA_PVP_ROUND_START_UCompletedEventHandler P_ARENA_PVP_ROUND_START_UCompleted;

        public event P_ARENA_PVP_ROUND_ENDCompletedEventHandler P_ARENA_PVP_ROUND_ENDCompleted;

        public event P_ARENA_PVP_REWARD_UCompletedEventHandler P_ARENA_PVP_REWARD_UCompleted;

        public event P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventHandler P_ARENA_PVP_LEAGUE_ROUND_STARTCompleted;

        public event P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventHandler P_ARENA_PVP_LEAGUE_ROUND_START_UCompleted;

        public event P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventHandler P_ARENA_PVP_LEAGUE_ROUND_ENDCompleted;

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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/SP_CALL_RAW", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_ROUND_C", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_round_c P_ARENA_ROUND_C(i_arena_round_c input) {
            object[] results = this.Invoke("P_ARENA_ROUND_C", new object[] {
                        input});
            return ((o_arena_round_c)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_ROUND_C(i_arena_round_c input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_ROUND_C", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_round_c EndP_ARENA_ROUND_C(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_round_c)(results[0]));
        }

        public void P_ARENA_ROUND_CAsync(i_arena_round_c input) {
            this.P_ARENA_ROUND_CAsync(input, null);
        }
        
        public void P_ARENA_ROUND_CAsync(i_arena_round_c input, object userState) {
            if ((this.P_ARENA_ROUND_COperationCompleted == null)) {
                this.P_ARENA_ROUND_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_ROUND_COperationCompleted);
            }
            this.InvokeAsync("P_ARENA_ROUND_C", new object[] {
                        input}, this.P_ARENA_ROUND_COperationCompleted, userState);
        }
        
        private void OnP_ARENA_ROUND_COperationCompleted(object arg) {
            if ((this.P_ARENA_ROUND_CCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_ROUND_CCompleted(this, new P_ARENA_ROUND_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_BATTLE_USER_R", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_battle_user_r P_ARENA_BATTLE_USER_R(i_arena_battle_user_r input) {
            object[] results = this.Invoke("P_ARENA_BATTLE_USER_R", new object[] {
                        input});
            return ((o_arena_battle_user_r)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_BATTLE_USER_R(i_arena_battle_user_r input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_BATTLE_USER_R", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_battle_user_r EndP_ARENA_BATTLE_USER_R(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_battle_user_r)(results[0]));
        }

        public void P_ARENA_BATTLE_USER_RAsync(i_arena_battle_user_r input) {
            this.P_ARENA_BATTLE_USER_RAsync(input, null);
        }
        
        public void P_ARENA_BATTLE_USER_RAsync(i_arena_battle_user_r input, object userState) {
            if ((this.P_ARENA_BATTLE_USER_ROperationCompleted == null)) {
                this.P_ARENA_BATTLE_USER_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_BATTLE_USER_ROperationCompleted);
            }
            this.InvokeAsync("P_ARENA_BATTLE_USER_R", new object[] {
                        input}, this.P_ARENA_BATTLE_USER_ROperationCompleted, userState);
        }
        
        private void OnP_ARENA_BATTLE_USER_ROperationCompleted(object arg) {
            if ((this.P_ARENA_BATTLE_USER_RCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_BATTLE_USER_RCompleted(this, new P_ARENA_BATTLE_USER_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_ROUND_START_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_round_start_u P_ARENA_ROUND_START_U(i_arena_round_start_u input) {
            object[] results = this.Invoke("P_ARENA_ROUND_START_U", new object[] {
                        input});
            return ((o_arena_round_start_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_ROUND_START_U(i_arena_round_start_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_ROUND_START_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_round_start_u EndP_ARENA_ROUND_START_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_round_start_u)(results[0]));
        }

        public void P_ARENA_ROUND_START_UAsync(i_arena_round_start_u input) {
            this.P_ARENA_ROUND_START_UAsync(input, null);
        }
        
        public void P_ARENA_ROUND_START_UAsync(i_arena_round_start_u input, object userState) {
            if ((this.P_ARENA_ROUND_START_UOperationCompleted == null)) {
                this.P_ARENA_ROUND_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_ROUND_START_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_ROUND_START_U", new object[] {
                        input}, this.P_ARENA_ROUND_START_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_ROUND_START_UOperationCompleted(object arg) {
            if ((this.P_ARENA_ROUND_START_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_ROUND_START_UCompleted(this, new P_ARENA_ROUND_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_ROUND_END_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_round_end_u P_ARENA_ROUND_END_U(i_arena_round_end_u input) {
            object[] results = this.Invoke("P_ARENA_ROUND_END_U", new object[] {
                        input});
            return ((o_arena_round_end_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_ROUND_END_U(i_arena_round_end_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_ROUND_END_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_round_end_u EndP_ARENA_ROUND_END_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_round_end_u)(results[0]));
        }

        public void P_ARENA_ROUND_END_UAsync(i_arena_round_end_u input) {
            this.P_ARENA_ROUND_END_UAsync(input, null);
        }
        
        public void P_ARENA_ROUND_END_UAsync(i_arena_round_end_u input, object userState) {
            if ((this.P_ARENA_ROUND_END_UOperationCompleted == null)) {
                this.P_ARENA_ROUND_END_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_ROUND_END_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_ROUND_END_U", new object[] {
                        input}, this.P_ARENA_ROUND_END_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_ROUND_END_UOperationCompleted(object arg) {
            if ((this.P_ARENA_ROUND_END_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_ROUND_END_UCompleted(this, new P_ARENA_ROUND_END_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_ROUND_KEEPWIN_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_round_keepwin_u P_ARENA_ROUND_KEEPWIN_U(i_arena_round_keepwin_u input) {
            object[] results = this.Invoke("P_ARENA_ROUND_KEEPWIN_U", new object[] {
                        input});
            return ((o_arena_round_keepwin_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_ROUND_KEEPWIN_U(i_arena_round_keepwin_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_ROUND_KEEPWIN_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_round_keepwin_u EndP_ARENA_ROUND_KEEPWIN_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_round_keepwin_u)(results[0]));
        }

        public void P_ARENA_ROUND_KEEPWIN_UAsync(i_arena_round_keepwin_u input) {
            this.P_ARENA_ROUND_KEEPWIN_UAsync(input, null);
        }
        
        public void P_ARENA_ROUND_KEEPWIN_UAsync(i_arena_round_keepwin_u input, object userState) {
            if ((this.P_ARENA_ROUND_KEEPWIN_UOperationCompleted == null)) {
                this.P_ARENA_ROUND_KEEPWIN_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_ROUND_KEEPWIN_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_ROUND_KEEPWIN_U", new object[] {
                        input}, this.P_ARENA_ROUND_KEEPWIN_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_ROUND_KEEPWIN_UOperationCompleted(object arg) {
            if ((this.P_ARENA_ROUND_KEEPWIN_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_ROUND_KEEPWIN_UCompleted(this, new P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_VICTORY_MESSAGE_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_victory_message_u P_ARENA_VICTORY_MESSAGE_U(i_arena_victory_message_u input) {
            object[] results = this.Invoke("P_ARENA_VICTORY_MESSAGE_U", new object[] {
                        input});
            return ((o_arena_victory_message_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_VICTORY_MESSAGE_U(i_arena_victory_message_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_VICTORY_MESSAGE_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_victory_message_u EndP_ARENA_VICTORY_MESSAGE_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_victory_message_u)(results[0]));
        }

        public void P_ARENA_VICTORY_MESSAGE_UAsync(i_arena_victory_message_u input) {
            this.P_ARENA_VICTORY_MESSAGE_UAsync(input, null);
        }
        
        public void P_ARENA_VICTORY_MESSAGE_UAsync(i_arena_victory_message_u input, object userState) {
            if ((this.P_ARENA_VICTORY_MESSAGE_UOperationCompleted == null)) {
                this.P_ARENA_VICTORY_MESSAGE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_VICTORY_MESSAGE_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_VICTORY_MESSAGE_U", new object[] {
                        input}, this.P_ARENA_VICTORY_MESSAGE_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_VICTORY_MESSAGE_UOperationCompleted(object arg) {
            if ((this.P_ARENA_VICTORY_MESSAGE_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_VICTORY_MESSAGE_UCompleted(this, new P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_BATTLE_RECORD_R", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_battle_record_r P_ARENA_BATTLE_RECORD_R(i_arena_battle_record_r input) {
            object[] results = this.Invoke("P_ARENA_BATTLE_RECORD_R", new object[] {
                        input});
            return ((o_arena_battle_record_r)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_BATTLE_RECORD_R(i_arena_battle_record_r input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_BATTLE_RECORD_R", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_battle_record_r EndP_ARENA_BATTLE_RECORD_R(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_battle_record_r)(results[0]));
        }

        public void P_ARENA_BATTLE_RECORD_RAsync(i_arena_battle_record_r input) {
            this.P_ARENA_BATTLE_RECORD_RAsync(input, null);
        }
        
        public void P_ARENA_BATTLE_RECORD_RAsync(i_arena_battle_record_r input, object userState) {
            if ((this.P_ARENA_BATTLE_RECORD_ROperationCompleted == null)) {
                this.P_ARENA_BATTLE_RECORD_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_BATTLE_RECORD_ROperationCompleted);
            }
            this.InvokeAsync("P_ARENA_BATTLE_RECORD_R", new object[] {
                        input}, this.P_ARENA_BATTLE_RECORD_ROperationCompleted, userState);
        }
        
        private void OnP_ARENA_BATTLE_RECORD_ROperationCompleted(object arg) {
            if ((this.P_ARENA_BATTLE_RECORD_RCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_BATTLE_RECORD_RCompleted(this, new P_ARENA_BATTLE_RECORD_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_REVENGE_START_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_revenge_start_u P_ARENA_REVENGE_START_U(i_arena_revenge_start_u input) {
            object[] results = this.Invoke("P_ARENA_REVENGE_START_U", new object[] {
                        input});
            return ((o_arena_revenge_start_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_REVENGE_START_U(i_arena_revenge_start_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_REVENGE_START_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_revenge_start_u EndP_ARENA_REVENGE_START_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_revenge_start_u)(results[0]));
        }

        public void P_ARENA_REVENGE_START_UAsync(i_arena_revenge_start_u input) {
            this.P_ARENA_REVENGE_START_UAsync(input, null);
        }
        
        public void P_ARENA_REVENGE_START_UAsync(i_arena_revenge_start_u input, object userState) {
            if ((this.P_ARENA_REVENGE_START_UOperationCompleted == null)) {
                this.P_ARENA_REVENGE_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_REVENGE_START_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_REVENGE_START_U", new object[] {
                        input}, this.P_ARENA_REVENGE_START_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_REVENGE_START_UOperationCompleted(object arg) {
            if ((this.P_ARENA_REVENGE_START_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_REVENGE_START_UCompleted(this, new P_ARENA_REVENGE_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_REVENGE_END_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_revenge_end_u P_ARENA_REVENGE_END_U(i_arena_revenge_end_u input) {
            object[] results = this.Invoke("P_ARENA_REVENGE_END_U", new object[] {
                        input});
            return ((o_arena_revenge_end_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_REVENGE_END_U(i_arena_revenge_end_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_REVENGE_END_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_revenge_end_u EndP_ARENA_REVENGE_END_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_revenge_end_u)(results[0]));
        }

        public void P_ARENA_REVENGE_END_UAsync(i_arena_revenge_end_u input) {
            this.P_ARENA_REVENGE_END_UAsync(input, null);
        }
        
        public void P_ARENA_REVENGE_END_UAsync(i_arena_revenge_end_u input, object userState) {
            if ((this.P_ARENA_REVENGE_END_UOperationCompleted == null)) {
                this.P_ARENA_REVENGE_END_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_REVENGE_END_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_REVENGE_END_U", new object[] {
                        input}, this.P_ARENA_REVENGE_END_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_REVENGE_END_UOperationCompleted(object arg) {
            if ((this.P_ARENA_REVENGE_END_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_REVENGE_END_UCompleted(this, new P_ARENA_REVENGE_END_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_BATTLE_RECORD_REWARD_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_battle_record_reward_u P_ARENA_BATTLE_RECORD_REWARD_U(i_arena_battle_record_reward_u input) {
            object[] results = this.Invoke("P_ARENA_BATTLE_RECORD_REWARD_U", new object[] {
                        input});
            return ((o_arena_battle_record_reward_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_ARENA_BATTLE_RECORD_REWARD_U(i_arena_battle_record_reward_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_BATTLE_RECORD_REWARD_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_arena_battle_record_reward_u EndP_ARENA_BATTLE_RECORD_REWARD_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_battle_record_reward_u)(results[0]));
        }

        public void P_ARENA_BATTLE_RECORD_REWARD_UAsync(i_arena_battle_record_reward_u input) {
            this.P_ARENA_BATTLE_RECORD_REWARD_UAsync(input, null);
        }
        
        public void P_ARENA_BATTLE_RECORD_REWARD_UAsync(i_arena_battle_record_reward_u input, object userState) {
            if ((this.P_ARENA_BATTLE_RECORD_REWARD_UOperationCompleted == null)) {
                this.P_ARENA_BATTLE_RECORD_REWARD_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_BATTLE_RECORD_REWARD_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_BATTLE_RECORD_REWARD_U", new object[] {
                        input}, this.P_ARENA_BATTLE_RECORD_REWARD_UOperationCompleted, userState);
        }
        
        private void OnP_ARENA_BATTLE_RECORD_REWARD_UOperationCompleted(object arg) {
            if ((this.P_ARENA_BATTLE_RECORD_REWARD_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_BATTLE_RECORD_REWARD_UCompleted(this, new P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_MINOR_ARENA_ROUND_C", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_minor_arena_round_c P_MINOR_ARENA_ROUND_C(i_minor_arena_round_c input) {
            object[] results = this.Invoke("P_MINOR_ARENA_ROUND_C", new object[] {
                        input});
            return ((o_minor_arena_round_c)(results[0]));
        }
        
        public System.IAsyncResult BeginP_MINOR_ARENA_ROUND_C(i_minor_arena_round_c input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_MINOR_ARENA_ROUND_C", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_minor_arena_round_c EndP_MINOR_ARENA_ROUND_C(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_minor_arena_round_c)(results[0]));
        }

        public void P_MINOR_ARENA_ROUND_CAsync(i_minor_arena_round_c input) {
            this.P_MINOR_ARENA_ROUND_CAsync(input, null);
        }
        
        public void P_MINOR_ARENA_ROUND_CAsync(i_minor_arena_round_c input, object userState) {
            if ((this.P_MINOR_ARENA_ROUND_COperationCompleted == null)) {
                this.P_MINOR_ARENA_ROUND_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MINOR_ARENA_ROUND_COperationCompleted);
            }
            this.InvokeAsync("P_MINOR_ARENA_ROUND_C", new object[] {
                        input}, this.P_MINOR_ARENA_ROUND_COperationCompleted, userState);
        }
        
        private void OnP_MINOR_ARENA_ROUND_COperationCompleted(object arg) {
            if ((this.P_MINOR_ARENA_ROUND_CCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_MINOR_ARENA_ROUND_CCompleted(this, new P_MINOR_ARENA_ROUND_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_MINOR_ARENA_BATTLE_USER_R", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_minor_arena_battle_user_r P_MINOR_ARENA_BATTLE_USER_R(i_minor_arena_battle_user_r input) {
            object[] results = this.Invoke("P_MINOR_ARENA_BATTLE_USER_R", new object[] {
                        input});
            return ((o_minor_arena_battle_user_r)(results[0]));
        }
        
        public System.IAsyncResult BeginP_MINOR_ARENA_BATTLE_USER_R(i_minor_arena_battle_user_r input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_MINOR_ARENA_BATTLE_USER_R", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_minor_arena_battle_user_r EndP_MINOR_ARENA_BATTLE_USER_R(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_minor_arena_battle_user_r)(results[0]));
        }

        public void P_MINOR_ARENA_BATTLE_USER_RAsync(i_minor_arena_battle_user_r input) {
            this.P_MINOR_ARENA_BATTLE_USER_RAsync(input, null);
        }
        
        public void P_MINOR_ARENA_BATTLE_USER_RAsync(i_minor_arena_battle_user_r input, object userState) {
            if ((this.P_MINOR_ARENA_BATTLE_USER_ROperationCompleted == null)) {
                this.P_MINOR_ARENA_BATTLE_USER_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MINOR_ARENA_BATTLE_USER_ROperationCompleted);
            }
            this.InvokeAsync("P_MINOR_ARENA_BATTLE_USER_R", new object[] {
                        input}, this.P_MINOR_ARENA_BATTLE_USER_ROperationCompleted, userState);
        }
        
        private void OnP_MINOR_ARENA_BATTLE_USER_ROperationCompleted(object arg) {
            if ((this.P_MINOR_ARENA_BATTLE_USER_RCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_MINOR_ARENA_BATTLE_USER_RCompleted(this, new P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_MINOR_ARENA_ROUND_START_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_minor_arena_round_start_u P_MINOR_ARENA_ROUND_START_U(i_minor_arena_round_start_u input) {
            object[] results = this.Invoke("P_MINOR_ARENA_ROUND_START_U", new object[] {
                        input});
            return ((o_minor_arena_round_start_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_MINOR_ARENA_ROUND_START_U(i_minor_arena_round_start_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_MINOR_ARENA_ROUND_START_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_minor_arena_round_start_u EndP_MINOR_ARENA_ROUND_START_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_minor_arena_round_start_u)(results[0]));
        }

        public void P_MINOR_ARENA_ROUND_START_UAsync(i_minor_arena_round_start_u input) {
            this.P_MINOR_ARENA_ROUND_START_UAsync(input, null);
        }
        
        public void P_MINOR_ARENA_ROUND_START_UAsync(i_minor_arena_round_start_u input, object userState) {
            if ((this.P_MINOR_ARENA_ROUND_START_UOperationCompleted == null)) {
                this.P_MINOR_ARENA_ROUND_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MINOR_ARENA_ROUND_START_UOperationCompleted);
            }
            this.InvokeAsync("P_MINOR_ARENA_ROUND_START_U", new object[] {
                        input}, this.P_MINOR_ARENA_ROUND_START_UOperationCompleted, userState);
        }
        
        private void OnP_MINOR_ARENA_ROUND_START_UOperationCompleted(object arg) {
            if ((this.P_MINOR_ARENA_ROUND_START_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_MINOR_ARENA_ROUND_START_UCompleted(this, new P_MINOR_ARENA_ROUND_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_MINOR_ARENA_ROUND_END_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_minor_arena_round_end_u P_MINOR_ARENA_ROUND_END_U(i_minor_arena_round_end_u input) {
            object[] results = this.Invoke("P_MINOR_ARENA_ROUND_END_U", new object[] {
                        input});
            return ((o_minor_arena_round_end_u)(results[0]));
        }
        
        public System.IAsyncResult BeginP_MINOR_ARENA_ROUND_END_U(i_minor_arena_round_end_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_MINOR_ARENA_ROUND_END_U", new object[] {
                        input}, callback, asyncState);
        }
        
        public o_minor_arena_round_end_u EndP_MINOR_ARENA_ROUND_END_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_minor_arena_round_end_u)(results[0]));
        }

        public void P_MINOR_ARENA_ROUND_END_UAsync(i_minor_arena_round_end_u input) {
            this.P_MINOR_ARENA_ROUND_END_UAsync(input, null);
        }
        
        public void P_MINOR_ARENA_ROUND_END_UAsync(i_minor_arena_round_end_u input, object userState) {
            if ((this.P_MINOR_ARENA_ROUND_END_UOperationCompleted == null)) {
                this.P_MINOR_ARENA_ROUND_END_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MINOR_ARENA_ROUND_END_UOperationCompleted);
            }
            this.InvokeAsync("P_MINOR_ARENA_ROUND_END_U", new object[] {
                        input}, this.P_MINOR_ARENA_ROUND_END_UOperationCompleted, userState);
        }
        
        private void OnP_MINOR_ARENA_ROUND_END_UOperationCompleted(object arg) {
            if ((this.P_MINOR_ARENA_ROUND_END_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_MINOR_ARENA_ROUND_END_UCompleted(this, new P_MINOR_ARENA_ROUND_END_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_GET_PVP_BLOCK_CHAR_INFO", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_get_pvp_block_char_info P_GET_PVP_BLOCK_CHAR_INFO(i_get_pvp_block_char_info input) {
            object[] results = this.Invoke("P_GET_PVP_BLOCK_CHAR_INFO", new object[] {
                        input});
            return ((o_get_pvp_block_char_info)(results[0]));
        }

        public System.IAsyncResult BeginP_GET_PVP_BLOCK_CHAR_INFO(i_get_pvp_block_char_info input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_GET_PVP_BLOCK_CHAR_INFO", new object[] {
                        input}, callback, asyncState);
        }

        public o_get_pvp_block_char_info EndP_GET_PVP_BLOCK_CHAR_INFO(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_get_pvp_block_char_info)(results[0]));
        }

        public void P_GET_PVP_BLOCK_CHAR_INFOAsync(i_get_pvp_block_char_info input) {
            this.P_GET_PVP_BLOCK_CHAR_INFOAsync(input, null);
        }

        public void P_GET_PVP_BLOCK_CHAR_INFOAsync(i_get_pvp_block_char_info input, object userState) {
            if ((this.P_GET_PVP_BLOCK_CHAR_INFOOperationCompleted == null)) {
                this.P_GET_PVP_BLOCK_CHAR_INFOOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GET_PVP_BLOCK_CHAR_INFOOperationCompleted);
            }
            this.InvokeAsync("P_GET_PVP_BLOCK_CHAR_INFO", new object[] {
                        input}, this.P_GET_PVP_BLOCK_CHAR_INFOOperationCompleted, userState);
        }

        private void OnP_GET_PVP_BLOCK_CHAR_INFOOperationCompleted(object arg) {
            if ((this.P_GET_PVP_BLOCK_CHAR_INFOCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GET_PVP_BLOCK_CHAR_INFOCompleted(this, new P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_RECORD_RESET_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_record_reset_u P_ARENA_PVP_RECORD_RESET_U(i_arena_pvp_record_reset_u input) {
            object[] results = this.Invoke("P_ARENA_PVP_RECORD_RESET_U", new object[] {
                        input});
            return ((o_arena_pvp_record_reset_u)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_RECORD_RESET_U(i_arena_pvp_record_reset_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_RECORD_RESET_U", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_record_reset_u EndP_ARENA_PVP_RECORD_RESET_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_record_reset_u)(results[0]));
        }

        public void P_ARENA_PVP_RECORD_RESET_UAsync(i_arena_pvp_record_reset_u input) {
            this.P_ARENA_PVP_RECORD_RESET_UAsync(input, null);
        }

        public void P_ARENA_PVP_RECORD_RESET_UAsync(i_arena_pvp_record_reset_u input, object userState) {
            if ((this.P_ARENA_PVP_RECORD_RESET_UOperationCompleted == null)) {
                this.P_ARENA_PVP_RECORD_RESET_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_RECORD_RESET_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_RECORD_RESET_U", new object[] {
                        input}, this.P_ARENA_PVP_RECORD_RESET_UOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_RECORD_RESET_UOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_RECORD_RESET_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_RECORD_RESET_UCompleted(this, new P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_GET_PVP_IP", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_get_pvp_ip P_GET_PVP_IP(i_get_pvp_ip input) {
            object[] results = this.Invoke("P_GET_PVP_IP", new object[] {
                        input});
            return ((o_get_pvp_ip)(results[0]));
        }

        public System.IAsyncResult BeginP_GET_PVP_IP(i_get_pvp_ip input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_GET_PVP_IP", new object[] {
                        input}, callback, asyncState);
        }

        public o_get_pvp_ip EndP_GET_PVP_IP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_get_pvp_ip)(results[0]));
        }

        public void P_GET_PVP_IPAsync(i_get_pvp_ip input) {
            this.P_GET_PVP_IPAsync(input, null);
        }

        public void P_GET_PVP_IPAsync(i_get_pvp_ip input, object userState) {
            if ((this.P_GET_PVP_IPOperationCompleted == null)) {
                this.P_GET_PVP_IPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GET_PVP_IPOperationCompleted);
            }
            this.InvokeAsync("P_GET_PVP_IP", new object[] {
                        input}, this.P_GET_PVP_IPOperationCompleted, userState);
        }

        private void OnP_GET_PVP_IPOperationCompleted(object arg) {
            if ((this.P_GET_PVP_IPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_GET_PVP_IPCompleted(this, new P_GET_PVP_IPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_ROUND_START", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_round_start P_ARENA_PVP_ROUND_START(i_arena_pvp_round_start input) {
            object[] results = this.Invoke("P_ARENA_PVP_ROUND_START", new object[] {
                        input});
            return ((o_arena_pvp_round_start)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_ROUND_START(i_arena_pvp_round_start input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_ROUND_START", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_round_start EndP_ARENA_PVP_ROUND_START(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_round_start)(results[0]));
        }

        public void P_ARENA_PVP_ROUND_STARTAsync(i_arena_pvp_round_start input) {
            this.P_ARENA_PVP_ROUND_STARTAsync(input, null);
        }

        public void P_ARENA_PVP_ROUND_STARTAsync(i_arena_pvp_round_start input, object userState) {
            if ((this.P_ARENA_PVP_ROUND_STARTOperationCompleted == null)) {
                this.P_ARENA_PVP_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_ROUND_STARTOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_ROUND_START", new object[] {
                        input}, this.P_ARENA_PVP_ROUND_STARTOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_ROUND_STARTOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_ROUND_STARTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_ROUND_STARTCompleted(this, new P_ARENA_PVP_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_ROUND_START_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_round_start_u P_ARENA_PVP_ROUND_START_U(i_arena_pvp_round_start_u input) {
            object[] results = this.Invoke("P_ARENA_PVP_ROUND_START_U", new object[] {
                        input});
            return ((o_arena_pvp_round_start_u)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_ROUND_START_U(i_arena_pvp_round_start_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_ROUND_START_U", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_round_start_u EndP_ARENA_PVP_ROUND_START_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_round_start_u)(results[0]));
        }

        public void P_ARENA_PVP_ROUND_START_UAsync(i_arena_pvp_round_start_u input) {
            this.P_ARENA_PVP_ROUND_START_UAsync(input, null);
        }

        public void P_ARENA_PVP_ROUND_START_UAsync(i_arena_pvp_round_start_u input, object userState) {
            if ((this.P_ARENA_PVP_ROUND_START_UOperationCompleted == null)) {
                this.P_ARENA_PVP_ROUND_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_ROUND_START_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_ROUND_START_U", new object[] {
                        input}, this.P_ARENA_PVP_ROUND_START_UOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_ROUND_START_UOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_ROUND_START_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_ROUND_START_UCompleted(this, new P_ARENA_PVP_ROUND_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_ROUND_END", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_round_end P_ARENA_PVP_ROUND_END(i_arena_pvp_round_end input) {
            object[] results = this.Invoke("P_ARENA_PVP_ROUND_END", new object[] {
                        input});
            return ((o_arena_pvp_round_end)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_ROUND_END(i_arena_pvp_round_end input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_ROUND_END", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_round_end EndP_ARENA_PVP_ROUND_END(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_round_end)(results[0]));
        }

        public void P_ARENA_PVP_ROUND_ENDAsync(i_arena_pvp_round_end input) {
            this.P_ARENA_PVP_ROUND_ENDAsync(input, null);
        }

        public void P_ARENA_PVP_ROUND_ENDAsync(i_arena_pvp_round_end input, object userState) {
            if ((this.P_ARENA_PVP_ROUND_ENDOperationCompleted == null)) {
                this.P_ARENA_PVP_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_ROUND_ENDOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_ROUND_END", new object[] {
                        input}, this.P_ARENA_PVP_ROUND_ENDOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_ROUND_ENDOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_ROUND_ENDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_ROUND_ENDCompleted(this, new P_ARENA_PVP_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_REWARD_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_reward_u P_ARENA_PVP_REWARD_U(i_arena_pvp_reward_u input) {
            object[] results = this.Invoke("P_ARENA_PVP_REWARD_U", new object[] {
                        input});
            return ((o_arena_pvp_reward_u)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_REWARD_U(i_arena_pvp_reward_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_REWARD_U", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_reward_u EndP_ARENA_PVP_REWARD_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_reward_u)(results[0]));
        }

        public void P_ARENA_PVP_REWARD_UAsync(i_arena_pvp_reward_u input) {
            this.P_ARENA_PVP_REWARD_UAsync(input, null);
        }

        public void P_ARENA_PVP_REWARD_UAsync(i_arena_pvp_reward_u input, object userState) {
            if ((this.P_ARENA_PVP_REWARD_UOperationCompleted == null)) {
                this.P_ARENA_PVP_REWARD_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_REWARD_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_REWARD_U", new object[] {
                        input}, this.P_ARENA_PVP_REWARD_UOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_REWARD_UOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_REWARD_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_REWARD_UCompleted(this, new P_ARENA_PVP_REWARD_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_LEAGUE_ROUND_START", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_league_round_start P_ARENA_PVP_LEAGUE_ROUND_START(i_arena_pvp_league_round_start input) {
            object[] results = this.Invoke("P_ARENA_PVP_LEAGUE_ROUND_START", new object[] {
                        input});
            return ((o_arena_pvp_league_round_start)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_LEAGUE_ROUND_START(i_arena_pvp_league_round_start input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_LEAGUE_ROUND_START", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_league_round_start EndP_ARENA_PVP_LEAGUE_ROUND_START(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_league_round_start)(results[0]));
        }

        public void P_ARENA_PVP_LEAGUE_ROUND_STARTAsync(i_arena_pvp_league_round_start input) {
            this.P_ARENA_PVP_LEAGUE_ROUND_STARTAsync(input, null);
        }

        public void P_ARENA_PVP_LEAGUE_ROUND_STARTAsync(i_arena_pvp_league_round_start input, object userState) {
            if ((this.P_ARENA_PVP_LEAGUE_ROUND_STARTOperationCompleted == null)) {
                this.P_ARENA_PVP_LEAGUE_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_LEAGUE_ROUND_STARTOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_LEAGUE_ROUND_START", new object[] {
                        input}, this.P_ARENA_PVP_LEAGUE_ROUND_STARTOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_LEAGUE_ROUND_STARTOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_LEAGUE_ROUND_STARTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_LEAGUE_ROUND_STARTCompleted(this, new P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_LEAGUE_ROUND_START_U", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_league_round_start_u P_ARENA_PVP_LEAGUE_ROUND_START_U(i_arena_pvp_league_round_start_u input) {
            object[] results = this.Invoke("P_ARENA_PVP_LEAGUE_ROUND_START_U", new object[] {
                        input});
            return ((o_arena_pvp_league_round_start_u)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_LEAGUE_ROUND_START_U(i_arena_pvp_league_round_start_u input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_LEAGUE_ROUND_START_U", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_league_round_start_u EndP_ARENA_PVP_LEAGUE_ROUND_START_U(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_league_round_start_u)(results[0]));
        }

        public void P_ARENA_PVP_LEAGUE_ROUND_START_UAsync(i_arena_pvp_league_round_start_u input) {
            this.P_ARENA_PVP_LEAGUE_ROUND_START_UAsync(input, null);
        }

        public void P_ARENA_PVP_LEAGUE_ROUND_START_UAsync(i_arena_pvp_league_round_start_u input, object userState) {
            if ((this.P_ARENA_PVP_LEAGUE_ROUND_START_UOperationCompleted == null)) {
                this.P_ARENA_PVP_LEAGUE_ROUND_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_LEAGUE_ROUND_START_UOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_LEAGUE_ROUND_START_U", new object[] {
                        input}, this.P_ARENA_PVP_LEAGUE_ROUND_START_UOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_LEAGUE_ROUND_START_UOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_LEAGUE_ROUND_START_UCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_LEAGUE_ROUND_START_UCompleted(this, new P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://game-service.example:7069/P_ARENA_PVP_LEAGUE_ROUND_END", RequestNamespace="http://game-service.example:7069", ResponseNamespace="http://game-service.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public o_arena_pvp_league_round_end P_ARENA_PVP_LEAGUE_ROUND_END(i_arena_pvp_league_round_end input) {
            object[] results = this.Invoke("P_ARENA_PVP_LEAGUE_ROUND_END", new object[] {
                        input});
            return ((o_arena_pvp_league_round_end)(results[0]));
        }

        public System.IAsyncResult BeginP_ARENA_PVP_LEAGUE_ROUND_END(i_arena_pvp_league_round_end input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("P_ARENA_PVP_LEAGUE_ROUND_END", new object[] {
                        input}, callback, asyncState);
        }

        public o_arena_pvp_league_round_end EndP_ARENA_PVP_LEAGUE_ROUND_END(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((o_arena_pvp_league_round_end)(results[0]));
        }

        public void P_ARENA_PVP_LEAGUE_ROUND_ENDAsync(i_arena_pvp_league_round_end input) {
            this.P_ARENA_PVP_LEAGUE_ROUND_ENDAsync(input, null);
        }

        public void P_ARENA_PVP_LEAGUE_ROUND_ENDAsync(i_arena_pvp_league_round_end input, object userState) {
            if ((this.P_ARENA_PVP_LEAGUE_ROUND_ENDOperationCompleted == null)) {
                this.P_ARENA_PVP_LEAGUE_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_ARENA_PVP_LEAGUE_ROUND_ENDOperationCompleted);
            }
            this.InvokeAsync("P_ARENA_PVP_LEAGUE_ROUND_END", new object[] {
                        input}, this.P_ARENA_PVP_LEAGUE_ROUND_ENDOperationCompleted, userState);
        }

        private void OnP_ARENA_PVP_LEAGUE_ROUND_ENDOperationCompleted(object arg) {
            if ((this.P_ARENA_PVP_LEAGUE_ROUND_ENDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.P_ARENA_PVP_LEAGUE_ROUND_ENDCompleted(this, new P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

#pragma warning restore 1591
