#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;


/// <remarks/>
public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_TRANSCENDENCE_UD(i_character_transcendence_ud input, System.AsyncCallback callback, object asyncState) {
        // Starts the request without blocking and returns the IAsyncResult that must later be
        // passed to EndP_CHARACTER_TRANSCENDENCE_UD on this same proxy. The callback, if not null,
        // runs when the response arrives, and asyncState comes back as the result's AsyncState.
        return this.BeginInvoke("P_CHARACTER_TRANSCENDENCE_UD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_transcendence_ud EndP_CHARACTER_TRANSCENDENCE_UD(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the request has not finished yet and rethrows any fault or transport
        // error raised by the call. Errors started by the Begin method therefore surface here, not
        // in the callback.
        object[] results = this.EndInvoke(asyncResult);
        // The wrapped response carries a single return element, so index 0 holds the deserialized
        // o_character_transcendence_ud.
        return ((o_character_transcendence_ud)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_TRANSCENDENCE_UDAsync(i_character_transcendence_ud input) {
        // Forwards a null userState, so a Completed handler sees a null UserState and cannot tell
        // overlapping calls of this operation apart. Callers that start several calls at once
        // should use the overload below and pass a distinct state to each.
        this.P_CHARACTER_TRANSCENDENCE_UDAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_TRANSCENDENCE_UDAsync(i_character_transcendence_ud input, object userState) {
        // The completion delegate is built only on the first call and kept in a field. Every later
        // call reuses the same instance instead of allocating a new one.
        if ((this.P_CHARACTER_TRANSCENDENCE_UDOperationCompleted == null)) {
            this.P_CHARACTER_TRANSCENDENCE_UDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_TRANSCENDENCE_UDOperationCompleted);
        }
        // InvokeAsync returns at once. When the response or an error arrives, the stored delegate
        // receives an InvokeCompletedEventArgs through the asynchronous operation created for this
        // call. That operation runs on the synchronization context that was current when this
        // method was called.
        this.InvokeAsync("P_CHARACTER_TRANSCENDENCE_UD", new object[] {
                    input}, this.P_CHARACTER_TRANSCENDENCE_UDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Only the delegate built above points here, so arg is the InvokeCompletedEventArgs that
    /// InvokeAsync produced for this operation.
    /// </summary>
    private void OnP_CHARACTER_TRANSCENDENCE_UDOperationCompleted(object arg) {
        // With no subscriber the completion is discarded, error included, so a caller that never
        // subscribes gets no sign that the call failed.
        if ((this.P_CHARACTER_TRANSCENDENCE_UDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState pass through unchanged. The error is handed
            // to subscribers instead of being thrown, so handlers must check Error and Cancelled
            // before they read the result.
            this.P_CHARACTER_TRANSCENDENCE_UDCompleted(this, new P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ENCHANT_UD", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_enchant_ud P_CHARACTER_ENCHANT_UD(i_character_enchant_ud input) {
        // Blocks until the response arrives. The input is serialized as the single wrapped
        // parameter and sent with the ShdValue header. The operation name string must equal this
        // method's own name, because Invoke uses it to find the SOAP metadata declared on the
        // method.
        object[] results = this.Invoke("P_CHARACTER_ENCHANT_UD", new object[] {
                    input});
        // A service fault comes out of Invoke as an exception, so this cast runs only on a
        // response that completed.
        return ((o_character_enchant_ud)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_ENCHANT_UD(i_character_enchant_ud input, System.AsyncCallback callback, object asyncState) {
        // Uses the same operation name as the blocking call, so both reach the same SOAP action
        // and send the same header. Pass the returned IAsyncResult to EndP_CHARACTER_ENCHANT_UD.
        return this.BeginInvoke("P_CHARACTER_ENCHANT_UD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_enchant_ud EndP_CHARACTER_ENCHANT_UD(System.IAsyncResult asyncResult) {
        // Follows the same contract as the other End methods: it waits for completion and rethrows
        // the call's error.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_enchant_ud)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_ENCHANT_UDAsync(i_character_enchant_ud input) {
        // Forwards a null user state to the overload below.
        this.P_CHARACTER_ENCHANT_UDAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_ENCHANT_UDAsync(i_character_enchant_ud input, object userState) {
        // Uses the same pattern as the other operations: one SendOrPostCallback for enchant
        // completions, built on first use.
        if ((this.P_CHARACTER_ENCHANT_UDOperationCompleted == null)) {
            this.P_CHARACTER_ENCHANT_UDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ENCHANT_UDOperationCompleted);
        }
        // The result is reported only through the P_CHARACTER_ENCHANT_UDCompleted event; nothing
        // is returned here.
        this.InvokeAsync("P_CHARACTER_ENCHANT_UD", new object[] {
                    input}, this.P_CHARACTER_ENCHANT_UDOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_ENCHANT_UDOperationCompleted(object arg) {
        // The completion is dropped when there are no subscribers, as it is for every operation in
        // this class.
        if ((this.P_CHARACTER_ENCHANT_UDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the raw results in this operation's own event-args type so that subscribers
            // receive enchant results.
            this.P_CHARACTER_ENCHANT_UDCompleted(this, new P_CHARACTER_ENCHANT_UDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_EVOLUTION_CD", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_evolution_cd P_CHARACTER_EVOLUTION_CD(i_character_evolution_cd input) {
        // Sends the evolution request with the ShdValue header and waits for the reply before
        // returning. Any fault surfaces as an exception from Invoke.
        object[] results = this.Invoke("P_CHARACTER_EVOLUTION_CD", new object[] {
                    input});
        // Index 0 is the only return element of the wrapped response.
        return ((o_character_evolution_cd)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_EVOLUTION_CD(i_character_evolution_cd input, System.AsyncCallback callback, object asyncState) {
        // Pair this call with EndP_CHARACTER_EVOLUTION_CD, passing the IAsyncResult it returns.
        return this.BeginInvoke("P_CHARACTER_EVOLUTION_CD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_evolution_cd EndP_CHARACTER_EVOLUTION_CD(System.IAsyncResult asyncResult) {
        // Waits for completion if needed and rethrows the call's error before the cast.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_evolution_cd)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_EVOLUTION_CDAsync(i_character_evolution_cd input) {
        // A null user state means Completed handlers cannot tell concurrent evolution calls apart.
        this.P_CHARACTER_EVOLUTION_CDAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_EVOLUTION_CDAsync(i_character_evolution_cd input, object userState) {
        // The evolution completion delegate is created once and then kept for every later Async
        // call.
        if ((this.P_CHARACTER_EVOLUTION_CDOperationCompleted == null)) {
            this.P_CHARACTER_EVOLUTION_CDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EVOLUTION_CDOperationCompleted);
        }
        // Returns before the request finishes; the result arrives through
        // P_CHARACTER_EVOLUTION_CDCompleted.
        this.InvokeAsync("P_CHARACTER_EVOLUTION_CD", new object[] {
                    input}, this.P_CHARACTER_EVOLUTION_CDOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_EVOLUTION_CDOperationCompleted(object arg) {
        // With no handler attached, the result and any error are discarded.
        if ((this.P_CHARACTER_EVOLUTION_CDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Builds the typed evolution event args from the untyped completion data.
            this.P_CHARACTER_EVOLUTION_CDCompleted(this, new P_CHARACTER_EVOLUTION_CDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_EVOLUTION_RETRY_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_evolution_retry_u P_CHARACTER_EVOLUTION_RETRY_U(i_character_evolution_retry_u input) {
        // Sends the evolution retry request. Its operation name, and its request and response
        // types, are separate from those of P_CHARACTER_EVOLUTION_CD, so each call goes to its own
        // SOAP action.
        object[] results = this.Invoke("P_CHARACTER_EVOLUTION_RETRY_U", new object[] {
                    input});
        // Casts the single return element to the retry response type.
        return ((o_character_evolution_retry_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_EVOLUTION_RETRY_U(i_character_evolution_retry_u input, System.AsyncCallback callback, object asyncState) {
        // Uses the same operation name as the blocking retry call. Pass the returned IAsyncResult
        // to EndP_CHARACTER_EVOLUTION_RETRY_U.
        return this.BeginInvoke("P_CHARACTER_EVOLUTION_RETRY_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_evolution_retry_u EndP_CHARACTER_EVOLUTION_RETRY_U(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any fault from the retry call.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_evolution_retry_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_EVOLUTION_RETRY_UAsync(i_character_evolution_retry_u input) {
        // Forwards a null user state to the two-argument overload.
        this.P_CHARACTER_EVOLUTION_RETRY_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_EVOLUTION_RETRY_UAsync(i_character_evolution_retry_u input, object userState) {
        // The retry completion delegate is created lazily and reused afterwards.
        if ((this.P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted == null)) {
            this.P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EVOLUTION_RETRY_UOperationCompleted);
        }
        // Completion is reported only through P_CHARACTER_EVOLUTION_RETRY_UCompleted.
        this.InvokeAsync("P_CHARACTER_EVOLUTION_RETRY_U", new object[] {
                    input}, this.P_CHARACTER_EVOLUTION_RETRY_UOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_EVOLUTION_RETRY_UOperationCompleted(object arg) {
        // Retry results are dropped when there is no subscriber.
        if ((this.P_CHARACTER_EVOLUTION_RETRY_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes the error, cancel flag and user state through unchanged to the typed event
            // args.
            this.P_CHARACTER_EVOLUTION_RETRY_UCompleted(this, new P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_EVOLUTION_CHOICE_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_evolution_choice_u P_CHARACTER_EVOLUTION_CHOICE_U(i_character_evolution_choice_u input) {
        // Sends the evolution choice request with the ShdValue header and blocks until the reply
        // arrives.
        object[] results = this.Invoke("P_CHARACTER_EVOLUTION_CHOICE_U", new object[] {
                    input});
        // Index 0 holds the deserialized choice response.
        return ((o_character_evolution_choice_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_EVOLUTION_CHOICE_U(i_character_evolution_choice_u input, System.AsyncCallback callback, object asyncState) {
        // Starts the choice call without blocking. Finish it with
        // EndP_CHARACTER_EVOLUTION_CHOICE_U.
        return this.BeginInvoke("P_CHARACTER_EVOLUTION_CHOICE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_evolution_choice_u EndP_CHARACTER_EVOLUTION_CHOICE_U(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows the call's error before the cast.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_evolution_choice_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_EVOLUTION_CHOICE_UAsync(i_character_evolution_choice_u input) {
        // Forwards a null user state.
        this.P_CHARACTER_EVOLUTION_CHOICE_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_EVOLUTION_CHOICE_UAsync(i_character_evolution_choice_u input, object userState) {
        // The choice completion delegate is created on first use only.
        if ((this.P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted == null)) {
            this.P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted);
        }
        // The result arrives later through P_CHARACTER_EVOLUTION_CHOICE_UCompleted.
        this.InvokeAsync("P_CHARACTER_EVOLUTION_CHOICE_U", new object[] {
                    input}, this.P_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_EVOLUTION_CHOICE_UOperationCompleted(object arg) {
        // The completion is discarded without a subscriber.
        if ((this.P_CHARACTER_EVOLUTION_CHOICE_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_EVOLUTION_CHOICE_UCompleted(this, new P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_MISSION_CLEAR_INFO_READ", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_mission_clear_info_read_v18 P_GAME_MISSION_CLEAR_INFO_READ(i_game_mission_clear_info_read input) {
        // The request type carries no suffix, but the response is
        // o_game_mission_clear_info_read_v18. The casts here and in
        // EndP_GAME_MISSION_CLEAR_INFO_READ must name that _v18 type, or they fail at run time
        // even though the call succeeded.
        object[] results = this.Invoke("P_GAME_MISSION_CLEAR_INFO_READ", new object[] {
                    input});
        // The cast type has to match the method's declared return type, which is what the response
        // is deserialized into.
        return ((o_game_mission_clear_info_read_v18)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_MISSION_CLEAR_INFO_READ(i_game_mission_clear_info_read input, System.AsyncCallback callback, object asyncState) {
        // Pass the IAsyncResult returned here to EndP_GAME_MISSION_CLEAR_INFO_READ.
        return this.BeginInvoke("P_GAME_MISSION_CLEAR_INFO_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_mission_clear_info_read_v18 EndP_GAME_MISSION_CLEAR_INFO_READ(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any fault before casting to the _v18 response.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_mission_clear_info_read_v18)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_MISSION_CLEAR_INFO_READAsync(i_game_mission_clear_info_read input) {
        // Forwards a null user state.
        this.P_GAME_MISSION_CLEAR_INFO_READAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_MISSION_CLEAR_INFO_READAsync(i_game_mission_clear_info_read input, object userState) {
        // The mission-clear completion delegate is built once and reused.
        if ((this.P_GAME_MISSION_CLEAR_INFO_READOperationCompleted == null)) {
            this.P_GAME_MISSION_CLEAR_INFO_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_MISSION_CLEAR_INFO_READOperationCompleted);
        }
        this.InvokeAsync("P_GAME_MISSION_CLEAR_INFO_READ", new object[] {
                    input}, this.P_GAME_MISSION_CLEAR_INFO_READOperationCompleted, userState);
    }
    
    /// <summary>
    /// Routes the untyped completion to P_GAME_MISSION_CLEAR_INFO_READCompleted, and only when it
    /// has subscribers.
    /// </summary>
    private void OnP_GAME_MISSION_CLEAR_INFO_READOperationCompleted(object arg) {
        if ((this.P_GAME_MISSION_CLEAR_INFO_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_MISSION_CLEAR_INFO_READCompleted(this, new P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_CHARACTER_ILLUST_CHECK_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_illust_check_u P_CHARACTER_ILLUST_CHECK_U(i_character_illust_check_u input) {
        // Sends the illustration check update and blocks until the reply arrives.
        object[] results = this.Invoke("P_CHARACTER_ILLUST_CHECK_U", new object[] {
                    input});
        return ((o_character_illust_check_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_CHARACTER_ILLUST_CHECK_U(i_character_illust_check_u input, System.AsyncCallback callback, object asyncState) {
        // Starts the check without blocking. Finish it with EndP_CHARACTER_ILLUST_CHECK_U.
        return this.BeginInvoke("P_CHARACTER_ILLUST_CHECK_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_character_illust_check_u EndP_CHARACTER_ILLUST_CHECK_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_illust_check_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_CHARACTER_ILLUST_CHECK_UAsync(i_character_illust_check_u input) {
        this.P_CHARACTER_ILLUST_CHECK_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_CHARACTER_ILLUST_CHECK_UAsync(i_character_illust_check_u input, object userState) {
        // The completion delegate is created lazily, as for the other operations.
        if ((this.P_CHARACTER_ILLUST_CHECK_UOperationCompleted == null)) {
            this.P_CHARACTER_ILLUST_CHECK_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ILLUST_CHECK_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_ILLUST_CHECK_U", new object[] {
                    input}, this.P_CHARACTER_ILLUST_CHECK_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Drops the result when no handler is attached; otherwise it raises the typed event.
    /// </summary>
    private void OnP_CHARACTER_ILLUST_CHECK_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_ILLUST_CHECK_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_ILLUST_CHECK_UCompleted(this, new P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_WAVE_ROUND_START", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_wave_round_start_v25 P_GAME_WAVE_ROUND_START(i_game_wave_round_start_v25 input) {
        // The request and response types share the _v25 suffix. This operation is distinct from
        // P_GAME_WAVE_ROUND_START_U below, which uses its own operation name and types.
        object[] results = this.Invoke("P_GAME_WAVE_ROUND_START", new object[] {
                    input});
        return ((o_game_wave_round_start_v25)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_WAVE_ROUND_START(i_game_wave_round_start_v25 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_WAVE_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_wave_round_start_v25 EndP_GAME_WAVE_ROUND_START(System.IAsyncResult asyncResult) {
        // Waits and rethrows before casting to o_game_wave_round_start_v25.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_wave_round_start_v25)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_STARTAsync(i_game_wave_round_start_v25 input) {
        this.P_GAME_WAVE_ROUND_STARTAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_STARTAsync(i_game_wave_round_start_v25 input, object userState) {
        // The round-start completion delegate is created on first use.
        if ((this.P_GAME_WAVE_ROUND_STARTOperationCompleted == null)) {
            this.P_GAME_WAVE_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_WAVE_ROUND_START", new object[] {
                    input}, this.P_GAME_WAVE_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_GAME_WAVE_ROUND_STARTCompleted only when there are subscribers.
    /// </summary>
    private void OnP_GAME_WAVE_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_WAVE_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_WAVE_ROUND_STARTCompleted(this, new P_GAME_WAVE_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_WAVE_ROUND_REWARD", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_v19 P_GAME_WAVE_ROUND_REWARD(i_game_round_reward_v25 input) {
        // The request is i_game_round_reward_v25 but the response is o_game_round_reward_v19. Each
        // cast must keep the _v19 response type, or it fails on a reply that succeeded.
        object[] results = this.Invoke("P_GAME_WAVE_ROUND_REWARD", new object[] {
                    input});
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_WAVE_ROUND_REWARD(i_game_round_reward_v25 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_WAVE_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_round_reward_v19 EndP_GAME_WAVE_ROUND_REWARD(System.IAsyncResult asyncResult) {
        // Waits and rethrows, then casts to the _v19 reward response.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_REWARDAsync(i_game_round_reward_v25 input) {
        this.P_GAME_WAVE_ROUND_REWARDAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_REWARDAsync(i_game_round_reward_v25 input, object userState) {
        // The reward completion delegate is created lazily and kept.
        if ((this.P_GAME_WAVE_ROUND_REWARDOperationCompleted == null)) {
            this.P_GAME_WAVE_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_WAVE_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_WAVE_ROUND_REWARDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards reward completions to P_GAME_WAVE_ROUND_REWARDCompleted when someone is listening.
    /// </summary>
    private void OnP_GAME_WAVE_ROUND_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_WAVE_ROUND_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_WAVE_ROUND_REWARDCompleted(this, new P_GAME_WAVE_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_WAVE_ROUND_START_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_wave_round_start_u P_GAME_WAVE_ROUND_START_U(i_wave_round_start_u input) {
        // Uses its own operation name and its own i_wave_round_start_u and o_wave_round_start_u
        // types. It does not share the start request or response types with
        // P_GAME_WAVE_ROUND_START.
        object[] results = this.Invoke("P_GAME_WAVE_ROUND_START_U", new object[] {
                    input});
        return ((o_wave_round_start_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_WAVE_ROUND_START_U(i_wave_round_start_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_WAVE_ROUND_START_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_wave_round_start_u EndP_GAME_WAVE_ROUND_START_U(System.IAsyncResult asyncResult) {
        // Waits and rethrows, then casts to o_wave_round_start_u.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_wave_round_start_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_START_UAsync(i_wave_round_start_u input) {
        this.P_GAME_WAVE_ROUND_START_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_START_UAsync(i_wave_round_start_u input, object userState) {
        // A separate completion delegate is kept for this operation, distinct from the one for
        // P_GAME_WAVE_ROUND_START.
        if ((this.P_GAME_WAVE_ROUND_START_UOperationCompleted == null)) {
            this.P_GAME_WAVE_ROUND_START_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_START_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_WAVE_ROUND_START_U", new object[] {
                    input}, this.P_GAME_WAVE_ROUND_START_UOperationCompleted, userState);
    }
    
    private void OnP_GAME_WAVE_ROUND_START_UOperationCompleted(object arg) {
        if ((this.P_GAME_WAVE_ROUND_START_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_WAVE_ROUND_START_UCompleted(this, new P_GAME_WAVE_ROUND_START_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_WAVE_ROUND_END_U", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_wave_round_end_u P_GAME_WAVE_ROUND_END_U(i_wave_round_end_u input) {
        // Sends the round-end request under its own operation name and types, separate from
        // P_GAME_WAVE_ROUND_END_v20.
        object[] results = this.Invoke("P_GAME_WAVE_ROUND_END_U", new object[] {
                    input});
        return ((o_wave_round_end_u)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_WAVE_ROUND_END_U(i_wave_round_end_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_WAVE_ROUND_END_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_wave_round_end_u EndP_GAME_WAVE_ROUND_END_U(System.IAsyncResult asyncResult) {
        // Waits and rethrows, then casts to o_wave_round_end_u.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_wave_round_end_u)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_END_UAsync(i_wave_round_end_u input) {
        this.P_GAME_WAVE_ROUND_END_UAsync(input, null);
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_END_UAsync(i_wave_round_end_u input, object userState) {
        // The round-end completion delegate is created once on first use.
        if ((this.P_GAME_WAVE_ROUND_END_UOperationCompleted == null)) {
            this.P_GAME_WAVE_ROUND_END_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_END_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_WAVE_ROUND_END_U", new object[] {
                    input}, this.P_GAME_WAVE_ROUND_END_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_GAME_WAVE_ROUND_END_UCompleted only for subscribers; otherwise the result is
    /// dropped.
    /// </summary>
    private void OnP_GAME_WAVE_ROUND_END_UOperationCompleted(object arg) {
        if ((this.P_GAME_WAVE_ROUND_END_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_WAVE_ROUND_END_UCompleted(this, new P_GAME_WAVE_ROUND_END_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.norvaria.example:7069/P_GAME_WAVE_ROUND_END_v20", RequestNamespace="http://dev.norvaria.example:7069", ResponseNamespace="http://dev.norvaria.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_wave_round_end_v25 P_GAME_WAVE_ROUND_END_v20(i_game_wave_round_end_v20 input) {
        // The _v20 suffix is part of the operation name itself, so this string must keep it to
        // match the method name. The request is i_game_wave_round_end_v20 and the response is
        // o_game_wave_round_end_v25.
        object[] results = this.Invoke("P_GAME_WAVE_ROUND_END_v20", new object[] {
                    input});
        // The cast must name the _v25 response type, not the _v20 request suffix.
        return ((o_game_wave_round_end_v25)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginP_GAME_WAVE_ROUND_END_v20(i_game_wave_round_end_v20 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_WAVE_ROUND_END_v20", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <remarks/>
    public o_game_wave_round_end_v25 EndP_GAME_WAVE_ROUND_END_v20(System.IAsyncResult asyncResult) {
        // Waits and rethrows any fault, then casts to the _v25 response.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_wave_round_end_v25)(results[0]));
    }
    
    /// <remarks/>
    public void P_GAME_WAVE_ROUND_END_v20Async(i_game_wave_round_end_v20 input) {
        // Forwards a null user state to the overload that also takes a state object.
        this.P_GAME_WAVE_ROUND_END_v20Async(input, null);
    }
}

#pragma warning restore 1591
