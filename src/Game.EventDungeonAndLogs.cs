/*
 * Calls eleven remote SOAP operations through the Game client proxy, and every operation uses the
 * same six methods: a blocking call, a Begin/End pair, two event-based Async overloads and a
 * private completion handler. Each call sends one input object as a literal, wrapped document
 * element. It then casts the first element of the returned array to the matching output type. The
 * event-based path keeps one callback field per operation, which is built on first use and then
 * reused, and every call sends the member named ShdValue as a SOAP header.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// The first argument is the SOAPAction sent with the request. Literal use hands the input to
    /// XmlSerializer as it is. Wrapped style puts it inside an element named after the operation in
    /// the request namespace and expects the reply wrapped the same way in the response namespace.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_EVENT_DUNGEON_ROUND_START", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_event_dungeon_round_start P_GAME_EVENT_DUNGEON_ROUND_START(i_game_event_dungeon_round_start input) {
        // Invoke blocks the calling thread until the reply arrives. The string must match this
        // method's C# name, because the framework finds the method's SOAP metadata by that name,
        // so renaming one without the other breaks the call. A SOAP fault comes back as a
        // SoapException thrown from here.
        object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_ROUND_START", new object[] {
                    input});
        // A wrapped reply with one return value deserializes into a one-element array, so
        // results[0] is the output. The cast passes null through and throws InvalidCastException
        // for any other type.
        return ((o_game_event_dungeon_round_start)(results[0]));
    }
    
    /// <summary>
    /// Sends the same request without blocking. The framework runs callback when the request
    /// finishes, and asyncState comes back through IAsyncResult.AsyncState so the callback can find
    /// its context.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_ROUND_START(i_game_event_dungeon_round_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_EVENT_DUNGEON_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Must receive the IAsyncResult from the matching Begin call. It blocks if the request is
    /// still running and rethrows any transport error or SOAP fault raised while it ran.
    /// </summary>
    public o_game_event_dungeon_round_start EndP_GAME_EVENT_DUNGEON_ROUND_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_event_dungeon_round_start)(results[0]));
    }
    
    /// <summary>
    /// Passes null as userState, so a handler cannot tell apart the completions of overlapping
    /// calls made through this overload.
    /// </summary>
    public void P_GAME_EVENT_DUNGEON_ROUND_STARTAsync(i_game_event_dungeon_round_start input) {
        this.P_GAME_EVENT_DUNGEON_ROUND_STARTAsync(input, null);
    }
    
    public void P_GAME_EVENT_DUNGEON_ROUND_STARTAsync(i_game_event_dungeon_round_start input, object userState) {
        // The delegate is built the first time and kept in the field. Later calls reuse that one
        // instance, and every call for this operation ends in the same handler.
        if ((this.P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted == null)) {
            this.P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted);
        }
        // InvokeAsync returns at once. When the call ends, the framework posts the cached callback
        // through the SynchronizationContext that was current here, so a call started on a UI
        // thread has its handler run on that thread.
        this.InvokeAsync("P_GAME_EVENT_DUNGEON_ROUND_START", new object[] {
                    input}, this.P_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// arg is the InvokeCompletedEventArgs built by the framework. This handler rewraps it so
    /// subscribers get the operation's own event args type.
    /// </summary>
    private void OnP_GAME_EVENT_DUNGEON_ROUND_STARTOperationCompleted(object arg) {
        // If nothing subscribes, the outcome is dropped without notice, and so is any error.
        if ((this.P_GAME_EVENT_DUNGEON_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args carry Error and Cancelled along with Results, so a subscriber has to
            // check those before it reads the output.
            this.P_GAME_EVENT_DUNGEON_ROUND_STARTCompleted(this, new P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The request element name and the SOAPAction differ from round start only in the operation
    /// name, so the server tells the two calls apart by that name alone.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_EVENT_DUNGEON_ROUND_END", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_event_dungeon_round_end P_GAME_EVENT_DUNGEON_ROUND_END(i_game_event_dungeon_round_end input) {
        // The whole input object becomes the single wrapped parameter. Any field that
        // XmlSerializer cannot handle makes this call fail before anything is sent.
        object[] results = this.Invoke("P_GAME_EVENT_DUNGEON_ROUND_END", new object[] {
                    input});
        return ((o_game_event_dungeon_round_end)(results[0]));
    }
    
    /// <summary>
    /// Here asyncState is the object that IAsyncResult.AsyncState will return. A caller that runs
    /// several round-end requests at once can keep per-call data in it.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_EVENT_DUNGEON_ROUND_END(i_game_event_dungeon_round_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_EVENT_DUNGEON_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Calling End twice with one IAsyncResult, or with a result from another operation's Begin, is
    /// outside the pattern this pair follows.
    /// </summary>
    public o_game_event_dungeon_round_end EndP_GAME_EVENT_DUNGEON_ROUND_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_event_dungeon_round_end)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState. The one-argument form is fine when only one round-end call
    /// runs at a time.
    /// </summary>
    public void P_GAME_EVENT_DUNGEON_ROUND_ENDAsync(i_game_event_dungeon_round_end input) {
        this.P_GAME_EVENT_DUNGEON_ROUND_ENDAsync(input, null);
    }
    
    /// <summary>
    /// Round end keeps its own callback field, so its completions never reach the round-start
    /// handler even when both operations overlap.
    /// </summary>
    public void P_GAME_EVENT_DUNGEON_ROUND_ENDAsync(i_game_event_dungeon_round_end input, object userState) {
        if ((this.P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted == null)) {
            this.P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_EVENT_DUNGEON_ROUND_END", new object[] {
                    input}, this.P_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs once for each completed InvokeAsync call of this operation, on the captured
    /// synchronization context.
    /// </summary>
    private void OnP_GAME_EVENT_DUNGEON_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_EVENT_DUNGEON_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed over as the full array, and the typed args decide which element
            // they expose as the output.
            this.P_GAME_EVENT_DUNGEON_ROUND_ENDCompleted(this, new P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// These two attributes come in the opposite order from the previous methods. C# attribute
    /// order has no effect, so the header and binding work just as they do there.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_MEMBER_USE_GEMSTONE_FOR_POTION", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_member_use_gemstone_for_potion P_MEMBER_USE_GEMSTONE_FOR_POTION(i_member_use_gemstone_for_potion input) {
        // Wraps the input and blocks like the other operations. The string decides which server
        // operation runs, so it has to stay equal to this method's name.
        object[] results = this.Invoke("P_MEMBER_USE_GEMSTONE_FOR_POTION", new object[] {
                    input});
        // A reply holding some other type throws at this cast instead of handing back a wrong
        // object.
        return ((o_member_use_gemstone_for_potion)(results[0]));
    }
    
    /// <summary>
    /// The non-blocking counterpart. Nothing about the reply is known until the matching End method
    /// is called with the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginP_MEMBER_USE_GEMSTONE_FOR_POTION(i_member_use_gemstone_for_potion input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_MEMBER_USE_GEMSTONE_FOR_POTION", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Errors raised during the request come back here, not through Begin, so callers of the
    /// Begin/End pair need their exception handling around this call.
    /// </summary>
    public o_member_use_gemstone_for_potion EndP_MEMBER_USE_GEMSTONE_FOR_POTION(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_member_use_gemstone_for_potion)(results[0]));
    }
    
    /// <summary>
    /// Same as the two-argument overload with userState set to null.
    /// </summary>
    public void P_MEMBER_USE_GEMSTONE_FOR_POTIONAsync(i_member_use_gemstone_for_potion input) {
        this.P_MEMBER_USE_GEMSTONE_FOR_POTIONAsync(input, null);
    }
    
    /// <summary>
    /// userState goes back unchanged in the completion event's UserState. It is the only field that
    /// links a completion to the call that caused it.
    /// </summary>
    public void P_MEMBER_USE_GEMSTONE_FOR_POTIONAsync(i_member_use_gemstone_for_potion input, object userState) {
        // A plain null check, not an atomic swap. The field only ever gets a delegate to the same
        // handler, so whichever instance is kept behaves the same.
        if ((this.P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted == null)) {
            this.P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted);
        }
        this.InvokeAsync("P_MEMBER_USE_GEMSTONE_FOR_POTION", new object[] {
                    input}, this.P_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted, userState);
    }
    
    /// <summary>
    /// Casts arg without checking it, because the framework always posts an
    /// InvokeCompletedEventArgs to the callbacks it is given by InvokeAsync.
    /// </summary>
    private void OnP_MEMBER_USE_GEMSTONE_FOR_POTIONOperationCompleted(object arg) {
        if ((this.P_MEMBER_USE_GEMSTONE_FOR_POTIONCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Subscribers run on the posting context inside this call, so a slow handler holds up
            // that context, such as a UI thread.
            this.P_MEMBER_USE_GEMSTONE_FOR_POTIONCompleted(this, new P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding and header match the other operations. Only the operation name in the SOAPAction and
    /// the wrapper element marks this request.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CHARACTER_RANDOM_LEVELEXP_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_random_levelexp_u P_CHARACTER_RANDOM_LEVELEXP_U(i_character_random_levelexp_u input) {
        // Blocks until the server replies or the proxy's timeout ends the request, which throws
        // here.
        object[] results = this.Invoke("P_CHARACTER_RANDOM_LEVELEXP_U", new object[] {
                    input});
        // Unwraps the single return value into the typed output.
        return ((o_character_random_levelexp_u)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of the same request. callback may be null, and the caller then has to
    /// poll or wait on the IAsyncResult before calling End.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_RANDOM_LEVELEXP_U(i_character_random_levelexp_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_RANDOM_LEVELEXP_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the request is done if the IAsyncResult is not yet complete, then unwraps the
    /// same way as the blocking call.
    /// </summary>
    public o_character_random_levelexp_u EndP_CHARACTER_RANDOM_LEVELEXP_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_random_levelexp_u)(results[0]));
    }
    
    /// <summary>
    /// Delegates with a null userState.
    /// </summary>
    public void P_CHARACTER_RANDOM_LEVELEXP_UAsync(i_character_random_levelexp_u input) {
        this.P_CHARACTER_RANDOM_LEVELEXP_UAsync(input, null);
    }
    
    /// <summary>
    /// Builds the completion delegate only on the first event-based call for this operation, then
    /// sends the request.
    /// </summary>
    public void P_CHARACTER_RANDOM_LEVELEXP_UAsync(i_character_random_levelexp_u input, object userState) {
        if ((this.P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted == null)) {
            this.P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_RANDOM_LEVELEXP_U", new object[] {
                    input}, this.P_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the framework's untyped completion args into this operation's typed event.
    /// </summary>
    private void OnP_CHARACTER_RANDOM_LEVELEXP_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_RANDOM_LEVELEXP_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The sender passed to subscribers is this proxy instance, not the framework's async
            // operation.
            this.P_CHARACTER_RANDOM_LEVELEXP_UCompleted(this, new P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The SOAPAction and wrapper element carry an operation name without the suffix that the input
    /// and output type names have. Only the name in these attributes and in the Invoke string
    /// reaches the server.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_HERO_OPTION_VALUE_LOG", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_hero_option_value_log_c P_HERO_OPTION_VALUE_LOG(i_hero_option_value_log_c input) {
        // The string matches the C# method name, not the input type's name, because Invoke finds
        // the method's metadata by method name.
        object[] results = this.Invoke("P_HERO_OPTION_VALUE_LOG", new object[] {
                    input});
        // Output is cast to the type whose name carries the suffix, matching the return type
        // declared above.
        return ((o_hero_option_value_log_c)(results[0]));
    }
    
    /// <summary>
    /// Begin half of the pair. The framework calls callback when the response has arrived or the
    /// request has failed.
    /// </summary>
    public System.IAsyncResult BeginP_HERO_OPTION_VALUE_LOG(i_hero_option_value_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_HERO_OPTION_VALUE_LOG", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the call started by the matching Begin and returns its typed output.
    /// </summary>
    public o_hero_option_value_log_c EndP_HERO_OPTION_VALUE_LOG(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_hero_option_value_log_c)(results[0]));
    }
    
    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_HERO_OPTION_VALUE_LOGAsync(i_hero_option_value_log_c input) {
        this.P_HERO_OPTION_VALUE_LOGAsync(input, null);
    }
    
    /// <summary>
    /// The event-based call shares nothing with the Begin/End pair. Only the Completed event
    /// reports its outcome.
    /// </summary>
    public void P_HERO_OPTION_VALUE_LOGAsync(i_hero_option_value_log_c input, object userState) {
        if ((this.P_HERO_OPTION_VALUE_LOGOperationCompleted == null)) {
            this.P_HERO_OPTION_VALUE_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_HERO_OPTION_VALUE_LOGOperationCompleted);
        }
        this.InvokeAsync("P_HERO_OPTION_VALUE_LOG", new object[] {
                    input}, this.P_HERO_OPTION_VALUE_LOGOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the outcome only when a handler is attached.
    /// </summary>
    private void OnP_HERO_OPTION_VALUE_LOGOperationCompleted(object arg) {
        if ((this.P_HERO_OPTION_VALUE_LOGCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error is handed on as it is, so subscribers see the original exception from the
            // call.
            this.P_HERO_OPTION_VALUE_LOGCompleted(this, new P_HERO_OPTION_VALUE_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The header attribute comes first again, and the effect is unchanged by the order.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_SKILL_MAX_DAMAGE_LOG_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_skill_max_damage_log_c P_GAME_SKILL_MAX_DAMAGE_LOG_C(i_game_skill_max_damage_log_c input) {
        // Sends the input as the single wrapped parameter and waits for the reply.
        object[] results = this.Invoke("P_GAME_SKILL_MAX_DAMAGE_LOG_C", new object[] {
                    input});
        // Typed unwrap of the first result element.
        return ((o_game_skill_max_damage_log_c)(results[0]));
    }
    
    /// <summary>
    /// Starts the request and returns at once. The caller owns the IAsyncResult until it is passed
    /// to End.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_SKILL_MAX_DAMAGE_LOG_C(i_game_skill_max_damage_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_SKILL_MAX_DAMAGE_LOG_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any SoapException or transport error raised during the request.
    /// </summary>
    public o_game_skill_max_damage_log_c EndP_GAME_SKILL_MAX_DAMAGE_LOG_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_skill_max_damage_log_c)(results[0]));
    }
    
    /// <summary>
    /// userState defaults to null.
    /// </summary>
    public void P_GAME_SKILL_MAX_DAMAGE_LOG_CAsync(i_game_skill_max_damage_log_c input) {
        this.P_GAME_SKILL_MAX_DAMAGE_LOG_CAsync(input, null);
    }
    
    /// <summary>
    /// The lazily built callback stays in its field for the life of the proxy instance.
    /// </summary>
    public void P_GAME_SKILL_MAX_DAMAGE_LOG_CAsync(i_game_skill_max_damage_log_c input, object userState) {
        if ((this.P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted == null)) {
            this.P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted);
        }
        // Queues the request and returns. The completion comes back through the callback on the
        // captured context.
        this.InvokeAsync("P_GAME_SKILL_MAX_DAMAGE_LOG_C", new object[] {
                    input}, this.P_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted, userState);
    }
    
    /// <summary>
    /// Builds the typed completion args from the framework's args.
    /// </summary>
    private void OnP_GAME_SKILL_MAX_DAMAGE_LOG_COperationCompleted(object arg) {
        if ((this.P_GAME_SKILL_MAX_DAMAGE_LOG_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Subscribers get Results, Error, Cancelled and UserState in that order, as the typed
            // args constructor takes them.
            this.P_GAME_SKILL_MAX_DAMAGE_LOG_CCompleted(this, new P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Operation name and SOAPAction have the same text, so the server tells this call apart only
    /// by that name.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_TUTORIAL_ROUND_START_LOG", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_tutorial_round_start_log_c P_TUTORIAL_ROUND_START_LOG(i_tutorial_round_start_log_c input) {
        // Blocking call that waits for the reply.
        object[] results = this.Invoke("P_TUTORIAL_ROUND_START_LOG", new object[] {
                    input});
        // Returns the deserialized output, or null if the reply had no value.
        return ((o_tutorial_round_start_log_c)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start of the same request.
    /// </summary>
    public System.IAsyncResult BeginP_TUTORIAL_ROUND_START_LOG(i_tutorial_round_start_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_TUTORIAL_ROUND_START_LOG", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Must be paired with the IAsyncResult from the matching Begin.
    /// </summary>
    public o_tutorial_round_start_log_c EndP_TUTORIAL_ROUND_START_LOG(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_tutorial_round_start_log_c)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void P_TUTORIAL_ROUND_START_LOGAsync(i_tutorial_round_start_log_c input) {
        this.P_TUTORIAL_ROUND_START_LOGAsync(input, null);
    }
    
    /// <summary>
    /// Starts an event-based call. Its outcome comes back only through the Completed event.
    /// </summary>
    public void P_TUTORIAL_ROUND_START_LOGAsync(i_tutorial_round_start_log_c input, object userState) {
        if ((this.P_TUTORIAL_ROUND_START_LOGOperationCompleted == null)) {
            this.P_TUTORIAL_ROUND_START_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_TUTORIAL_ROUND_START_LOGOperationCompleted);
        }
        this.InvokeAsync("P_TUTORIAL_ROUND_START_LOG", new object[] {
                    input}, this.P_TUTORIAL_ROUND_START_LOGOperationCompleted, userState);
    }
    
    /// <summary>
    /// Called on the captured context once for each finished event-based call.
    /// </summary>
    private void OnP_TUTORIAL_ROUND_START_LOGOperationCompleted(object arg) {
        if ((this.P_TUTORIAL_ROUND_START_LOGCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No handler means the outcome is discarded.
            this.P_TUTORIAL_ROUND_START_LOGCompleted(this, new P_TUTORIAL_ROUND_START_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same binding as tutorial round start. The two differ only in the operation name.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_TUTORIAL_ROUND_END_LOG", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_tutorial_round_end_log_c P_TUTORIAL_ROUND_END_LOG(i_tutorial_round_end_log_c input) {
        // Blocks until the reply arrives, and a SOAP fault throws here as a SoapException.
        object[] results = this.Invoke("P_TUTORIAL_ROUND_END_LOG", new object[] {
                    input});
        // Typed unwrap of the single returned value.
        return ((o_tutorial_round_end_log_c)(results[0]));
    }
    
    /// <summary>
    /// Begin half of the pair for this operation.
    /// </summary>
    public System.IAsyncResult BeginP_TUTORIAL_ROUND_END_LOG(i_tutorial_round_end_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_TUTORIAL_ROUND_END_LOG", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the request and returns its output, rethrowing any error.
    /// </summary>
    public o_tutorial_round_end_log_c EndP_TUTORIAL_ROUND_END_LOG(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_tutorial_round_end_log_c)(results[0]));
    }
    
    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_TUTORIAL_ROUND_END_LOGAsync(i_tutorial_round_end_log_c input) {
        this.P_TUTORIAL_ROUND_END_LOGAsync(input, null);
    }
    
    /// <summary>
    /// Callback field is filled on first use, then the request is queued.
    /// </summary>
    public void P_TUTORIAL_ROUND_END_LOGAsync(i_tutorial_round_end_log_c input, object userState) {
        if ((this.P_TUTORIAL_ROUND_END_LOGOperationCompleted == null)) {
            this.P_TUTORIAL_ROUND_END_LOGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_TUTORIAL_ROUND_END_LOGOperationCompleted);
        }
        this.InvokeAsync("P_TUTORIAL_ROUND_END_LOG", new object[] {
                    input}, this.P_TUTORIAL_ROUND_END_LOGOperationCompleted, userState);
    }
    
    /// <summary>
    /// Routes the finished call to subscribers of this operation's event.
    /// </summary>
    private void OnP_TUTORIAL_ROUND_END_LOGOperationCompleted(object arg) {
        if ((this.P_TUTORIAL_ROUND_END_LOGCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the framework args in this operation's own args type.
            this.P_TUTORIAL_ROUND_END_LOGCompleted(this, new P_TUTORIAL_ROUND_END_LOGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Literal, wrapped binding like the rest, with this operation's own SOAPAction.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_RECORD_RANK_RESET_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_record_rank_reset_u P_GAME_RECORD_RANK_RESET_U(i_game_record_rank_reset_u input) {
        // Sends the input and waits. The header member goes along with the request.
        object[] results = this.Invoke("P_GAME_RECORD_RANK_RESET_U", new object[] {
                    input});
        // A reply that does not deserialize to this type throws at the cast.
        return ((o_game_record_rank_reset_u)(results[0]));
    }
    
    /// <summary>
    /// Begins the request and returns at once.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_RECORD_RANK_RESET_U(i_game_record_rank_reset_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_RANK_RESET_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for and returns the result of the matching Begin call.
    /// </summary>
    public o_game_record_rank_reset_u EndP_GAME_RECORD_RANK_RESET_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_rank_reset_u)(results[0]));
    }
    
    /// <summary>
    /// Forwards with userState set to null.
    /// </summary>
    public void P_GAME_RECORD_RANK_RESET_UAsync(i_game_record_rank_reset_u input) {
        this.P_GAME_RECORD_RANK_RESET_UAsync(input, null);
    }
    
    /// <summary>
    /// Reuses one callback delegate per proxy instance for every call of this operation.
    /// </summary>
    public void P_GAME_RECORD_RANK_RESET_UAsync(i_game_record_rank_reset_u input, object userState) {
        if ((this.P_GAME_RECORD_RANK_RESET_UOperationCompleted == null)) {
            this.P_GAME_RECORD_RANK_RESET_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_RANK_RESET_UOperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_RANK_RESET_U", new object[] {
                    input}, this.P_GAME_RECORD_RANK_RESET_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler reached only through the cached callback.
    /// </summary>
    private void OnP_GAME_RECORD_RANK_RESET_UOperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_RANK_RESET_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands the outcome, including cancellation state, to subscribers.
            this.P_GAME_RECORD_RANK_RESET_UCompleted(this, new P_GAME_RECORD_RANK_RESET_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Header attribute listed first, which changes nothing about the binding.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_GAME_RECORD_RANKING_REWARD_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_record_ranking_reward_c P_GAME_RECORD_RANKING_REWARD_C(i_game_record_ranking_reward_c input) {
        // Blocking invocation by operation name.
        object[] results = this.Invoke("P_GAME_RECORD_RANKING_REWARD_C", new object[] {
                    input});
        // Unwraps the first and only result element.
        return ((o_game_record_ranking_reward_c)(results[0]));
    }
    
    /// <summary>
    /// Starts the request asynchronously.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_RECORD_RANKING_REWARD_C(i_game_record_ranking_reward_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_RECORD_RANKING_REWARD_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Ends the matching Begin call, rethrowing its error if there was one.
    /// </summary>
    public o_game_record_ranking_reward_c EndP_GAME_RECORD_RANKING_REWARD_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_record_ranking_reward_c)(results[0]));
    }
    
    /// <summary>
    /// userState is null in this overload.
    /// </summary>
    public void P_GAME_RECORD_RANKING_REWARD_CAsync(i_game_record_ranking_reward_c input) {
        this.P_GAME_RECORD_RANKING_REWARD_CAsync(input, null);
    }
    
    /// <summary>
    /// Lazily binds the callback, then queues the request.
    /// </summary>
    public void P_GAME_RECORD_RANKING_REWARD_CAsync(i_game_record_ranking_reward_c input, object userState) {
        if ((this.P_GAME_RECORD_RANKING_REWARD_COperationCompleted == null)) {
            this.P_GAME_RECORD_RANKING_REWARD_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_RECORD_RANKING_REWARD_COperationCompleted);
        }
        this.InvokeAsync("P_GAME_RECORD_RANKING_REWARD_C", new object[] {
                    input}, this.P_GAME_RECORD_RANKING_REWARD_COperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for this operation's event-based calls.
    /// </summary>
    private void OnP_GAME_RECORD_RANKING_REWARD_COperationCompleted(object arg) {
        if ((this.P_GAME_RECORD_RANKING_REWARD_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes the outcome to subscribers as typed args.
            this.P_GAME_RECORD_RANKING_REWARD_CCompleted(this, new P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Header attribute first again, with no effect on behaviour.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_POPUP_EVENT_LOG_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_popup_event_log_c P_POPUP_EVENT_LOG_C(i_popup_event_log_c input) {
        // Sends the input and blocks for the reply.
        object[] results = this.Invoke("P_POPUP_EVENT_LOG_C", new object[] {
                    input});
        // Typed unwrap of the reply.
        return ((o_popup_event_log_c)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start of the same request.
    /// </summary>
    public System.IAsyncResult BeginP_POPUP_EVENT_LOG_C(i_popup_event_log_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_POPUP_EVENT_LOG_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the request started by the matching Begin.
    /// </summary>
    public o_popup_event_log_c EndP_POPUP_EVENT_LOG_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_popup_event_log_c)(results[0]));
    }
    
    /// <summary>
    /// Null userState overload.
    /// </summary>
    public void P_POPUP_EVENT_LOG_CAsync(i_popup_event_log_c input) {
        this.P_POPUP_EVENT_LOG_CAsync(input, null);
    }
    
    /// <summary>
    /// Event-based call that uses the cached callback.
    /// </summary>
    public void P_POPUP_EVENT_LOG_CAsync(i_popup_event_log_c input, object userState) {
        if ((this.P_POPUP_EVENT_LOG_COperationCompleted == null)) {
            this.P_POPUP_EVENT_LOG_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_POPUP_EVENT_LOG_COperationCompleted);
        }
        this.InvokeAsync("P_POPUP_EVENT_LOG_C", new object[] {
                    input}, this.P_POPUP_EVENT_LOG_COperationCompleted, userState);
    }
    
    /// <summary>
    /// Final handler, which follows the same steps as the others in this part of the class.
    /// </summary>
    private void OnP_POPUP_EVENT_LOG_COperationCompleted(object arg) {
        if ((this.P_POPUP_EVENT_LOG_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raises the typed event with the outcome of the call.
            this.P_POPUP_EVENT_LOG_CCompleted(this, new P_POPUP_EVENT_LOG_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
