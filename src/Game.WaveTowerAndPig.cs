/*
 * Calls remote SOAP operations for wave, tower and pig rounds, wave ranking, a board read, record
 * updates and an event read, all through the SoapHttpClientProtocol base class. Each operation is
 * offered three ways that share one operation-name string: a blocking method that calls Invoke and
 * casts element 0 of the returned array, a Begin/End pair over BeginInvoke and EndInvoke, and an
 * event-based ...Async method that calls InvokeAsync with a lazily created SendOrPostCallback.
 * That callback reaches a private On...Completed handler, which wraps the InvokeCompletedEventArgs
 * in an operation-specific event-args object and raises the matching Completed event only when a
 * handler is attached. Every blocking method shown binds the ShdValue member as a SOAP header. The
 * Begin and Async forms resolve their metadata through the same name, so ShdValue is shared state
 * that must hold the right value before any form of call starts.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol
{
    /// <summary>
    /// Event-based entry point. It returns at once and the reply arrives later through the
    /// P_GAME_WAVE_ROUND_END_v20Completed event. The userState given here comes back as UserState
    /// in the event args, so a caller with several requests in flight can match each reply to its
    /// request.
    /// </summary>
    public void P_GAME_WAVE_ROUND_END_v20Async(i_game_wave_round_end_v20 input, object userState) {
        // The callback delegate is built on the first async call and kept in the field, so later
        // calls reuse that one instance instead of allocating a new delegate for each request.
        if ((this.P_GAME_WAVE_ROUND_END_v20OperationCompleted == null)) {
            this.P_GAME_WAVE_ROUND_END_v20OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_WAVE_ROUND_END_v20OperationCompleted);
        }
        // InvokeAsync looks up the SOAP action, header and namespaces by this operation name, so
        // the string must match the proxy method that carries them. The single input travels in a
        // one-element array because the protocol takes parameters by position.
        this.InvokeAsync("P_GAME_WAVE_ROUND_END_v20", new object[] {
                    input}, this.P_GAME_WAVE_ROUND_END_v20OperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when InvokeAsync finishes. It is posted through the synchronization context captured
    /// when the call started, so a call started on a UI thread delivers its event back on that
    /// thread.
    /// </summary>
    private void OnP_GAME_WAVE_ROUND_END_v20OperationCompleted(object arg) {
        // With no subscriber attached the reply is dropped without notice, including any error, so
        // attach the handler before starting the call.
        if ((this.P_GAME_WAVE_ROUND_END_v20Completed != null)) {
            // The protocol hands this callback an InvokeCompletedEventArgs, which carries the raw
            // results array, the error, the cancel flag and the caller's state.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Failures do not throw here. A server fault or transport failure travels in Error and
            // a cancelled call sets Cancelled, so handlers should check both before reading the
            // result.
            this.P_GAME_WAVE_ROUND_END_v20Completed(this, new P_GAME_WAVE_ROUND_END_v20CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The value of the member named ShdValue is sent as a SOAP header on this call, so it must be
    /// set before calling. The action URI and namespaces must match the server's contract exactly.
    /// Wrapped style (Mono's proxy constructor refuses this method as Bare): the input goes inside an element named after the method.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GET_AND_UPDATE_WAVE_RANK", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_get_and_update_wave_ranking P_GET_AND_UPDATE_WAVE_RANK(i_get_and_update_wave_ranking input) {
        // Invoke blocks the calling thread until the response is parsed. A SOAP fault from the
        // server surfaces as a SoapException and nothing is returned in that case.
        object[] results = this.Invoke("P_GET_AND_UPDATE_WAVE_RANK", new object[] {
                    input});
        // Wrapped style (Mono's proxy refuses Bare here) returns the one result at index 0. The cast
        // fails if the server answers with a different element type.
        return ((o_get_and_update_wave_ranking)(results[0]));
    }
    
    /// <summary>
    /// Begin/End form. The callback runs on a worker thread rather than through the caller's
    /// synchronization context, and asyncState is handed back on the IAsyncResult for the callback
    /// to read.
    /// </summary>
    public System.IAsyncResult BeginP_GET_AND_UPDATE_WAVE_RANK(i_get_and_update_wave_ranking input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GET_AND_UPDATE_WAVE_RANK", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Needs the IAsyncResult returned by the matching BeginP_GET_AND_UPDATE_WAVE_RANK. EndInvoke
    /// waits if the call is still running and rethrows any failure from it before element 0 is
    /// cast.
    /// </summary>
    public o_get_and_update_wave_ranking EndP_GET_AND_UPDATE_WAVE_RANK(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_get_and_update_wave_ranking)(results[0]));
    }
    
    /// <summary>
    /// Passes null as userState, so the Completed event reports a null UserState and overlapping
    /// calls made through this overload cannot be told apart.
    /// </summary>
    public void P_GET_AND_UPDATE_WAVE_RANKAsync(i_get_and_update_wave_ranking input) {
        this.P_GET_AND_UPDATE_WAVE_RANKAsync(input, null);
    }
    
    /// <summary>
    /// The header and action come from P_GET_AND_UPDATE_WAVE_RANK because InvokeAsync resolves them
    /// by that name. The ShdValue in place when this is called is what gets sent.
    /// </summary>
    public void P_GET_AND_UPDATE_WAVE_RANKAsync(i_get_and_update_wave_ranking input, object userState) {
        // Null only before the first async ranking call on this proxy instance; after that the
        // same delegate serves every later call.
        if ((this.P_GET_AND_UPDATE_WAVE_RANKOperationCompleted == null)) {
            this.P_GET_AND_UPDATE_WAVE_RANKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GET_AND_UPDATE_WAVE_RANKOperationCompleted);
        }
        this.InvokeAsync("P_GET_AND_UPDATE_WAVE_RANK", new object[] {
                    input}, this.P_GET_AND_UPDATE_WAVE_RANKOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the untyped completion data into this operation's own event-args type, so
    /// subscribers get the ranking reply typed instead of as a bare object array.
    /// </summary>
    private void OnP_GET_AND_UPDATE_WAVE_RANKOperationCompleted(object arg) {
        if ((this.P_GET_AND_UPDATE_WAVE_RANKCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GET_AND_UPDATE_WAVE_RANKCompleted(this, new P_GET_AND_UPDATE_WAVE_RANKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Because the Begin and Async forms resolve this method by name, this header binding also
    /// applies to them. Whatever ShdValue holds is serialized into the request header of each tower
    /// round-start call.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_ROUND_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_tower_round_start P_GAME_TOWER_ROUND_START(i_game_tower_round_start input) {
        // Blocking call. To keep a UI thread responsive, use BeginP_GAME_TOWER_ROUND_START or
        // P_GAME_TOWER_ROUND_STARTAsync instead.
        object[] results = this.Invoke("P_GAME_TOWER_ROUND_START", new object[] {
                    input});
        // If element 0 is null the cast yields null and no exception is thrown. If the reply
        // carries another type the cast throws InvalidCastException.
        return ((o_game_tower_round_start)(results[0]));
    }
    
    /// <summary>
    /// Returns as soon as the request is queued. The IAsyncResult must later be passed to
    /// EndP_GAME_TOWER_ROUND_START to collect the reply or its error.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_TOWER_ROUND_START(i_game_tower_round_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_TOWER_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Calling this before the operation completes blocks until it does. Calling it twice with the
    /// same IAsyncResult is not supported by the base protocol, so collect the result once.
    /// </summary>
    public o_game_tower_round_start EndP_GAME_TOWER_ROUND_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_tower_round_start)(results[0]));
    }
    
    /// <summary>
    /// Convenience overload with no user state. Prefer the two-argument form when more than one
    /// round-start may be pending.
    /// </summary>
    public void P_GAME_TOWER_ROUND_STARTAsync(i_game_tower_round_start input) {
        this.P_GAME_TOWER_ROUND_STARTAsync(input, null);
    }
    
    /// <summary>
    /// Several calls can be in flight at once. The shared delegate field holds no per-call data, so
    /// each call is told apart only by its userState.
    /// </summary>
    public void P_GAME_TOWER_ROUND_STARTAsync(i_game_tower_round_start input, object userState) {
        if ((this.P_GAME_TOWER_ROUND_STARTOperationCompleted == null)) {
            this.P_GAME_TOWER_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_ROUND_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_TOWER_ROUND_START", new object[] {
                    input}, this.P_GAME_TOWER_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raised once per completed P_GAME_TOWER_ROUND_START async call, whether it succeeded, failed
    /// or was cancelled.
    /// </summary>
    private void OnP_GAME_TOWER_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_TOWER_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_TOWER_ROUND_STARTCompleted(this, new P_GAME_TOWER_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Tower and pig rewards share the i_game_round_reward_v19 input and o_game_round_reward_v19
    /// output types. Only the operation name, and so the action sent, tells the server which round
    /// kind is meant.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_ROUND_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_GAME_TOWER_ROUND_REWARD(i_game_round_reward_v19 input) {
        // For example, passing the same reward input here or to P_GAME_PIG_ROUND_REWARD builds the
        // same body inside different wrapper elements. Choosing the wrong method compiles cleanly
        // but reaches the other operation.
        object[] results = this.Invoke("P_GAME_TOWER_ROUND_REWARD", new object[] {
                    input});
        // Same reply type as the pig reward call, so code that reads the reply can be shared
        // between the two round kinds.
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <summary>
    /// The operation-name string here must stay identical to the blocking method's name, or the
    /// Begin form loses the header and action metadata.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_TOWER_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_TOWER_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any fault raised during the asynchronous tower reward call, so wrap the End call
    /// rather than the Begin call in error handling.
    /// </summary>
    public o_game_round_reward_v19 EndP_GAME_TOWER_ROUND_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    /// <summary>
    /// Forwards to the two-argument overload with a null state.
    /// </summary>
    public void P_GAME_TOWER_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_GAME_TOWER_ROUND_REWARDAsync(input, null);
    }
    
    /// <summary>
    /// The tower reward and pig reward calls keep separate delegate fields and separate Completed
    /// events, so a reply to one never raises the other's event.
    /// </summary>
    public void P_GAME_TOWER_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_GAME_TOWER_ROUND_REWARDOperationCompleted == null)) {
            this.P_GAME_TOWER_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_ROUND_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_TOWER_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_TOWER_ROUND_REWARDOperationCompleted, userState);
    }
    
    /// <summary>
    /// The event-args type is specific to the tower reward even though its result type is shared
    /// with the pig reward.
    /// </summary>
    private void OnP_GAME_TOWER_ROUND_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_TOWER_ROUND_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_TOWER_ROUND_REWARDCompleted(this, new P_GAME_TOWER_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Carries the same header binding, namespaces and Wrapped literal style as the start and
    /// reward calls, so the end-of-round request uses the same envelope layout.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_TOWER_ROUND_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_tower_round_end P_GAME_TOWER_ROUND_END(i_game_tower_round_end input) {
        // Sends the tower round-end input and waits for the single reply element.
        object[] results = this.Invoke("P_GAME_TOWER_ROUND_END", new object[] {
                    input});
        return ((o_game_tower_round_end)(results[0]));
    }
    
    /// <summary>
    /// The returned IAsyncResult is the only handle for collecting this call's outcome.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_TOWER_ROUND_END(i_game_tower_round_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_TOWER_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// The cast to o_game_tower_round_end happens only after EndInvoke has succeeded, so a failure
    /// shows up as the rethrown exception rather than a bad cast.
    /// </summary>
    public o_game_tower_round_end EndP_GAME_TOWER_ROUND_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_tower_round_end)(results[0]));
    }
    
    public void P_GAME_TOWER_ROUND_ENDAsync(i_game_tower_round_end input) {
        this.P_GAME_TOWER_ROUND_ENDAsync(input, null);
    }
    
    /// <summary>
    /// If ShdValue changes between two calls, each request carries the value current when that call
    /// started, because the header is read at call time.
    /// </summary>
    public void P_GAME_TOWER_ROUND_ENDAsync(i_game_tower_round_end input, object userState) {
        if ((this.P_GAME_TOWER_ROUND_ENDOperationCompleted == null)) {
            this.P_GAME_TOWER_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_TOWER_ROUND_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_TOWER_ROUND_END", new object[] {
                    input}, this.P_GAME_TOWER_ROUND_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Handlers attached after the call finishes miss this notification, since the event is raised
    /// only once.
    /// </summary>
    private void OnP_GAME_TOWER_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_TOWER_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_TOWER_ROUND_ENDCompleted(this, new P_GAME_TOWER_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The method name and its action string include the suffix V21 while the input and output
    /// types have none; the suffix belongs to the operation name the server expects.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PLAY_BOARD_R_V21", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_play_board_r P_GAME_PLAY_BOARD_R_V21(i_game_play_board_r input) {
        // The string passed here must stay exactly P_GAME_PLAY_BOARD_R_V21 to match this method.
        object[] results = this.Invoke("P_GAME_PLAY_BOARD_R_V21", new object[] {
                    input});
        return ((o_game_play_board_r)(results[0]));
    }
    
    /// <summary>
    /// The asyncState here is separate from the userState of the event-based form; the Begin/End
    /// pair never raises P_GAME_PLAY_BOARD_R_V21Completed.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_PLAY_BOARD_R_V21(i_game_play_board_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_PLAY_BOARD_R_V21", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Gives back the board reply typed as o_game_play_board_r, or throws whatever the call raised.
    /// </summary>
    public o_game_play_board_r EndP_GAME_PLAY_BOARD_R_V21(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_play_board_r)(results[0]));
    }
    
    public void P_GAME_PLAY_BOARD_R_V21Async(i_game_play_board_r input) {
        this.P_GAME_PLAY_BOARD_R_V21Async(input, null);
    }
    
    /// <summary>
    /// Requests made through this method report back only through P_GAME_PLAY_BOARD_R_V21Completed,
    /// never through an IAsyncResult.
    /// </summary>
    public void P_GAME_PLAY_BOARD_R_V21Async(i_game_play_board_r input, object userState) {
        if ((this.P_GAME_PLAY_BOARD_R_V21OperationCompleted == null)) {
            this.P_GAME_PLAY_BOARD_R_V21OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PLAY_BOARD_R_V21OperationCompleted);
        }
        this.InvokeAsync("P_GAME_PLAY_BOARD_R_V21", new object[] {
                    input}, this.P_GAME_PLAY_BOARD_R_V21OperationCompleted, userState);
    }
    
    /// <summary>
    /// Passes the Results array on unchanged; reading the reply as a board result is left to the
    /// event-args type.
    /// </summary>
    private void OnP_GAME_PLAY_BOARD_R_V21OperationCompleted(object arg) {
        if ((this.P_GAME_PLAY_BOARD_R_V21Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_PLAY_BOARD_R_V21Completed(this, new P_GAME_PLAY_BOARD_R_V21CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The record-flags update follows the same request shape as the other operations: one wrapped
    /// input element plus the ShdValue header.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_RECORD_HISTORYFLAGS_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_historyflags_u P_GAME_RECORD_HISTORYFLAGS_U(i_game_record_historyflags_u input) {
        // Synchronous update; the method returns only after the server has answered or raised a
        // fault.
        object[] results = this.Invoke("P_GAME_RECORD_HISTORYFLAGS_U", new object[] {
                    input});
        return ((o_game_record_historyflags_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_RECORD_HISTORYFLAGS_U(i_game_record_historyflags_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_HISTORYFLAGS_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// The reply is cast from element 0, the only slot a Wrapped single-result operation fills.
    /// </summary>
    public o_game_record_historyflags_u EndP_GAME_RECORD_HISTORYFLAGS_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_historyflags_u)(results[0]));
    }
    
    public void P_GAME_RECORD_HISTORYFLAGS_UAsync(i_game_record_historyflags_u input) {
        this.P_GAME_RECORD_HISTORYFLAGS_UAsync(input, null);
    }
    
    /// <summary>
    /// The completion delegate is created at most once per proxy instance, on whichever async
    /// record-flags call comes first.
    /// </summary>
    public void P_GAME_RECORD_HISTORYFLAGS_UAsync(i_game_record_historyflags_u input, object userState) {
        if ((this.P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted == null)) {
            this.P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_HISTORYFLAGS_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_HISTORYFLAGS_U", new object[] {
                    input}, this.P_GAME_RECORD_HISTORYFLAGS_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// The sender passed to handlers is this proxy, so a handler can reuse it for a follow-up call
    /// on the same header state.
    /// </summary>
    private void OnP_GAME_RECORD_HISTORYFLAGS_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_HISTORYFLAGS_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_HISTORYFLAGS_UCompleted(this, new P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Friendship-point updates share the header binding, so the ShdValue value must be set before
    /// this call as for the round calls.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_RECORD_FRIENDSHIP_POINT_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_friendship_point_u P_GAME_RECORD_FRIENDSHIP_POINT_U(i_game_record_friendship_point_u input) {
        // Blocks until the server has answered the point update or raised a fault.
        object[] results = this.Invoke("P_GAME_RECORD_FRIENDSHIP_POINT_U", new object[] {
                    input});
        return ((o_game_record_friendship_point_u)(results[0]));
    }
    
    /// <summary>
    /// Queues the point update without waiting; the outcome is read later through
    /// EndP_GAME_RECORD_FRIENDSHIP_POINT_U.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_RECORD_FRIENDSHIP_POINT_U(i_game_record_friendship_point_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_FRIENDSHIP_POINT_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// A cancelled or failed call surfaces here as an exception rather than as a null result.
    /// </summary>
    public o_game_record_friendship_point_u EndP_GAME_RECORD_FRIENDSHIP_POINT_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_friendship_point_u)(results[0]));
    }
    
    public void P_GAME_RECORD_FRIENDSHIP_POINT_UAsync(i_game_record_friendship_point_u input) {
        this.P_GAME_RECORD_FRIENDSHIP_POINT_UAsync(input, null);
    }
    
    /// <summary>
    /// The userState is stored with the pending call and returned unchanged in the Completed event
    /// args.
    /// </summary>
    public void P_GAME_RECORD_FRIENDSHIP_POINT_UAsync(i_game_record_friendship_point_u input, object userState) {
        if ((this.P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted == null)) {
            this.P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_FRIENDSHIP_POINT_U", new object[] {
                    input}, this.P_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// A completion is forwarded only when P_GAME_RECORD_FRIENDSHIP_POINT_UCompleted has at least
    /// one subscriber at the moment it arrives.
    /// </summary>
    private void OnP_GAME_RECORD_FRIENDSHIP_POINT_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_FRIENDSHIP_POINT_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_RECORD_FRIENDSHIP_POINT_UCompleted(this, new P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// This operation name has no P_ prefix, and the action string, the Invoke name and the method
    /// name all use the same GAME_EVENT_R spelling, which must stay in step.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/GAME_EVENT_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_event_r GAME_EVENT_R(i_game_event_r input) {
        // Sends the event request and waits for the typed reply.
        object[] results = this.Invoke("GAME_EVENT_R", new object[] {
                    input});
        return ((o_game_event_r)(results[0]));
    }
    
    /// <summary>
    /// The Begin form of the event read, sharing the header and action of GAME_EVENT_R.
    /// </summary>
    public System.IAsyncResult BeginGAME_EVENT_R(i_game_event_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GAME_EVENT_R", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke throws if asyncResult came from a different proxy call.
    /// </summary>
    public o_game_event_r EndGAME_EVENT_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_event_r)(results[0]));
    }
    
    public void GAME_EVENT_RAsync(i_game_event_r input) {
        this.GAME_EVENT_RAsync(input, null);
    }
    
    /// <summary>
    /// The lazy delegate check here repeats the pattern used for every other operation in this
    /// class.
    /// </summary>
    public void GAME_EVENT_RAsync(i_game_event_r input, object userState) {
        if ((this.GAME_EVENT_ROperationCompleted == null)) {
            this.GAME_EVENT_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGAME_EVENT_ROperationCompleted);
        }
        this.InvokeAsync("GAME_EVENT_R", new object[] {
                    input}, this.GAME_EVENT_ROperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the Results, Error, Cancelled and UserState values into
    /// GAME_EVENT_RCompletedEventArgs.
    /// </summary>
    private void OnGAME_EVENT_ROperationCompleted(object arg) {
        if ((this.GAME_EVENT_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GAME_EVENT_RCompleted(this, new GAME_EVENT_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Pig round start mirrors the tower round start: same binding, its own input and output types.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PIG_ROUND_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_pig_round_start P_GAME_PIG_ROUND_START(i_game_pig_round_start input) {
        // Serializes the pig round-start input into the wrapped request element and waits for the
        // reply.
        object[] results = this.Invoke("P_GAME_PIG_ROUND_START", new object[] {
                    input});
        return ((o_game_pig_round_start)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_PIG_ROUND_START(i_game_pig_round_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_PIG_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the reply typed as o_game_pig_round_start once EndInvoke has completed.
    /// </summary>
    public o_game_pig_round_start EndP_GAME_PIG_ROUND_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_pig_round_start)(results[0]));
    }
    
    public void P_GAME_PIG_ROUND_STARTAsync(i_game_pig_round_start input) {
        this.P_GAME_PIG_ROUND_STARTAsync(input, null);
    }
    
    /// <summary>
    /// Pig and tower round starts keep separate completion fields and events, so both can be
    /// pending at once without their replies mixing.
    /// </summary>
    public void P_GAME_PIG_ROUND_STARTAsync(i_game_pig_round_start input, object userState) {
        if ((this.P_GAME_PIG_ROUND_STARTOperationCompleted == null)) {
            this.P_GAME_PIG_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PIG_ROUND_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_PIG_ROUND_START", new object[] {
                    input}, this.P_GAME_PIG_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raised once for each finished async pig round-start call.
    /// </summary>
    private void OnP_GAME_PIG_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_PIG_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_PIG_ROUND_STARTCompleted(this, new P_GAME_PIG_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Takes the same input type as P_GAME_TOWER_ROUND_REWARD, so one input object fits either; the
    /// operation name chosen here decides which operation the server receives.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PIG_ROUND_REWARD", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_GAME_PIG_ROUND_REWARD(i_game_round_reward_v19 input) {
        // The operation-name string selects the pig reward operation even though the input type is
        // shared with the tower reward.
        object[] results = this.Invoke("P_GAME_PIG_ROUND_REWARD", new object[] {
                    input});
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_PIG_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_PIG_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Yields the shared reward output type, the same type EndP_GAME_TOWER_ROUND_REWARD returns.
    /// </summary>
    public o_game_round_reward_v19 EndP_GAME_PIG_ROUND_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public void P_GAME_PIG_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_GAME_PIG_ROUND_REWARDAsync(input, null);
    }
    
    /// <summary>
    /// A reply to this call arrives only through P_GAME_PIG_ROUND_REWARDCompleted, never through
    /// the tower reward event, despite the shared types.
    /// </summary>
    public void P_GAME_PIG_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_GAME_PIG_ROUND_REWARDOperationCompleted == null)) {
            this.P_GAME_PIG_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PIG_ROUND_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_PIG_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_PIG_ROUND_REWARDOperationCompleted, userState);
    }
    
    private void OnP_GAME_PIG_ROUND_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_PIG_ROUND_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_PIG_ROUND_REWARDCompleted(this, new P_GAME_PIG_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Pig round end closes the pig flow that starts with P_GAME_PIG_ROUND_START, with its own
    /// input and output types.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_PIG_ROUND_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_pig_round_end P_GAME_PIG_ROUND_END(i_game_pig_round_end input) {
        // Blocking send of the pig round-end input; a fault surfaces as an exception instead of a
        // return value.
        object[] results = this.Invoke("P_GAME_PIG_ROUND_END", new object[] {
                    input});
        return ((o_game_pig_round_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_PIG_ROUND_END(i_game_pig_round_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_PIG_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Collects the pig round-end reply, or rethrows the failure, for the IAsyncResult from
    /// BeginP_GAME_PIG_ROUND_END.
    /// </summary>
    public o_game_pig_round_end EndP_GAME_PIG_ROUND_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_pig_round_end)(results[0]));
    }
    
    public void P_GAME_PIG_ROUND_ENDAsync(i_game_pig_round_end input) {
        this.P_GAME_PIG_ROUND_ENDAsync(input, null);
    }
    
    /// <summary>
    /// Like every event-based call in this class, it starts the request and returns without
    /// waiting, leaving the reply to the Completed event.
    /// </summary>
    public void P_GAME_PIG_ROUND_ENDAsync(i_game_pig_round_end input, object userState) {
        if ((this.P_GAME_PIG_ROUND_ENDOperationCompleted == null)) {
            this.P_GAME_PIG_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_PIG_ROUND_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_PIG_ROUND_END", new object[] {
                    input}, this.P_GAME_PIG_ROUND_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// The last completion handler; it follows the same pattern as the others, dropping the reply
    /// when no handler is attached.
    /// </summary>
    private void OnP_GAME_PIG_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_PIG_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_PIG_ROUND_ENDCompleted(this, new P_GAME_PIG_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
