#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Every operation carries the SOAP header held in the member named ShdValue, so that
    /// member must exist on this partial class and be set before any call. Wrapped, not Bare: Mono's proxy constructor refuses these methods as Bare.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_DEBUG_RESET_POINT", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_debug_reset_point P_DEBUG_RESET_POINT(i_debug_reset_point input) {
        // Invoke blocks the calling thread until the answer is read. The string must equal the
        // name of the C# method carrying the SoapDocumentMethod attribute, because the protocol
        // finds its serialization data by that name; renaming the method alone breaks the call at
        // run time. The array's items follow the parameter order.
        object[] results = this.Invoke("P_DEBUG_RESET_POINT", new object[] {
                    input});
        // results[0] holds the deserialized return value; with no ref or out parameters the array
        // has just this one item. A SOAP fault or transport failure is thrown out of Invoke and
        // never reaches this cast.
        return ((o_debug_reset_point)(results[0]));
    }
    
    /// <summary>
    /// Returns as soon as the request is under way. The IAsyncResult it gives back must go to
    /// EndP_DEBUG_RESET_POINT on this same proxy; callback may be null when the caller polls
    /// instead, for example by yielding a WaitAsyncResult built on it.
    /// </summary>
    public System.IAsyncResult BeginP_DEBUG_RESET_POINT(i_debug_reset_point input, System.AsyncCallback callback, object asyncState) {
        // asyncState is handed back unchanged as the IAsyncResult's AsyncState, so a caller can
        // attach its own context to the call.
        return this.BeginInvoke("P_DEBUG_RESET_POINT", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks if the call has not completed yet. Any failure of the request, a server fault or a
    /// network error, is thrown here rather than at Begin, so the try block belongs around End.
    /// </summary>
    public o_debug_reset_point EndP_DEBUG_RESET_POINT(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_debug_reset_point)(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState, so the event arguments carry a null UserState and a handler cannot
    /// tell two running calls of this operation apart.
    /// </summary>
    public void P_DEBUG_RESET_POINTAsync(i_debug_reset_point input) {
        this.P_DEBUG_RESET_POINTAsync(input, null);
    }
    
    public void P_DEBUG_RESET_POINTAsync(i_debug_reset_point input, object userState) {
        // The completion delegate is made on the first Async call and kept, so each later call of
        // this operation reuses the same one and every result comes back through one handler.
        if ((this.P_DEBUG_RESET_POINTOperationCompleted == null)) {
            this.P_DEBUG_RESET_POINTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_DEBUG_RESET_POINTOperationCompleted);
        }
        // InvokeAsync starts the request and returns at once. Completion is posted through the
        // async operation made for this call, that is, to the synchronization context that was
        // current when InvokeAsync ran; a server error is reported through the event, not thrown
        // here.
        this.InvokeAsync("P_DEBUG_RESET_POINT", new object[] {
                    input}, this.P_DEBUG_RESET_POINTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the posted completion arrives. The subscriber test happens at that moment, so a
    /// handler added after the call started but before it finished still gets the result.
    /// </summary>
    private void OnP_DEBUG_RESET_POINTOperationCompleted(object arg) {
        // With no subscriber the result and any error are dropped without a trace.
        if ((this.P_DEBUG_RESET_POINTCompleted != null)) {
            // InvokeAsync always posts an InvokeCompletedEventArgs, which is what this cast
            // expects.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState pass to the typed arguments unchanged. A
            // handler should check Error and Cancelled before it reads the result.
            this.P_DEBUG_RESET_POINTCompleted(this, new P_DEBUG_RESET_POINTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same header and Wrapped style (Mono refuses Bare) as the other operations. The input type and the output
    /// type are tied to this single operation name.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GET_GAME_ATTRIBUTE_DATA", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_get_game_attribute_data P_GET_GAME_ATTRIBUTE_DATA(i_get_game_attribute_data input) {
        // Same lookup rule as every Invoke here: the string is the method name, and the input goes
        // as the single item of the array.
        object[] results = this.Invoke("P_GET_GAME_ATTRIBUTE_DATA", new object[] {
                    input});
        // The single returned object is cast to the operation's output type; a response of another
        // shape fails inside Invoke during deserialization, before this cast.
        return ((o_get_game_attribute_data)(results[0]));
    }

    /// <summary>
    /// Begin form of the attribute data read; the result must be collected with
    /// EndP_GET_GAME_ATTRIBUTE_DATA.
    /// </summary>
    public System.IAsyncResult BeginP_GET_GAME_ATTRIBUTE_DATA(i_get_game_attribute_data input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GET_GAME_ATTRIBUTE_DATA", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Rethrows here any exception the request raised, so a caller that waits on the IAsyncResult
    /// must still wrap this call.
    /// </summary>
    public o_get_game_attribute_data EndP_GET_GAME_ATTRIBUTE_DATA(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_get_game_attribute_data)(results[0]));
    }

    /// <summary>
    /// Shorthand that sends null as userState.
    /// </summary>
    public void P_GET_GAME_ATTRIBUTE_DATAAsync(i_get_game_attribute_data input) {
        this.P_GET_GAME_ATTRIBUTE_DATAAsync(input, null);
    }

    public void P_GET_GAME_ATTRIBUTE_DATAAsync(i_get_game_attribute_data input, object userState) {
        // Lazily made once per proxy instance; a new proxy starts without it and makes its own on
        // first use.
        if ((this.P_GET_GAME_ATTRIBUTE_DATAOperationCompleted == null)) {
            this.P_GET_GAME_ATTRIBUTE_DATAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GET_GAME_ATTRIBUTE_DATAOperationCompleted);
        }
        this.InvokeAsync("P_GET_GAME_ATTRIBUTE_DATA", new object[] {
                    input}, this.P_GET_GAME_ATTRIBUTE_DATAOperationCompleted, userState);
    }

    private void OnP_GET_GAME_ATTRIBUTE_DATAOperationCompleted(object arg) {
        if ((this.P_GET_GAME_ATTRIBUTE_DATACompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The event's sender is this proxy, so one handler can serve several proxies and tell
            // them apart.
            this.P_GET_GAME_ATTRIBUTE_DATACompleted(this, new P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_ATTRIBUTE_ROUND_START", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_attribute_round_start P_GAME_ATTRIBUTE_ROUND_START(i_game_attribute_round_start input) {
        // Starting a round is a plain request; the proxy keeps no round state of its own, so any
        // order between round start, end and reward is for the server to check.
        object[] results = this.Invoke("P_GAME_ATTRIBUTE_ROUND_START", new object[] {
                    input});
        return ((o_game_attribute_round_start)(results[0]));
    }

    /// <summary>
    /// callback runs when the request completes; it gets the IAsyncResult and should pass it to
    /// EndP_GAME_ATTRIBUTE_ROUND_START.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_ATTRIBUTE_ROUND_START(i_game_attribute_round_start input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_ATTRIBUTE_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Blocks when the round start has not been answered yet and throws the failure of the call, if
    /// any.
    /// </summary>
    public o_game_attribute_round_start EndP_GAME_ATTRIBUTE_ROUND_START(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_attribute_round_start)(results[0]));
    }

    public void P_GAME_ATTRIBUTE_ROUND_STARTAsync(i_game_attribute_round_start input) {
        this.P_GAME_ATTRIBUTE_ROUND_STARTAsync(input, null);
    }

    /// <summary>
    /// userState also comes back in the event arguments, which lets one handler tell several round
    /// starts apart.
    /// </summary>
    public void P_GAME_ATTRIBUTE_ROUND_STARTAsync(i_game_attribute_round_start input, object userState) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted == null)) {
            // Created only when still null, so subscribing to the Completed event twice does not
            // make a second delegate here; it only adds a second handler.
            this.P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ATTRIBUTE_ROUND_START", new object[] {
                    input}, this.P_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Skips all work when nothing listens to the round start completion.
    /// </summary>
    private void OnP_GAME_ATTRIBUTE_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ATTRIBUTE_ROUND_STARTCompleted(this, new P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same header and Wrapped style (Mono refuses Bare) apply to ending a round.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_ATTRIBUTE_ROUND_END", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_attribute_round_end P_GAME_ATTRIBUTE_ROUND_END(i_game_attribute_round_end input) {
        // Ending a round goes out under the operation name below; the input is the only part of
        // the body.
        object[] results = this.Invoke("P_GAME_ATTRIBUTE_ROUND_END", new object[] {
                    input});
        return ((o_game_attribute_round_end)(results[0]));
    }

    /// <summary>
    /// The Begin form; pair with EndP_GAME_ATTRIBUTE_ROUND_END on this same proxy.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_ATTRIBUTE_ROUND_END(i_game_attribute_round_end input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_ATTRIBUTE_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Waits for completion if needed, then returns the single result object.
    /// </summary>
    public o_game_attribute_round_end EndP_GAME_ATTRIBUTE_ROUND_END(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_attribute_round_end)(results[0]));
    }

    public void P_GAME_ATTRIBUTE_ROUND_ENDAsync(i_game_attribute_round_end input) {
        this.P_GAME_ATTRIBUTE_ROUND_ENDAsync(input, null);
    }

    /// <summary>
    /// Results of round end come back through its own delegate, separate from round start, so
    /// handlers of the two operations never see each other's results.
    /// </summary>
    public void P_GAME_ATTRIBUTE_ROUND_ENDAsync(i_game_attribute_round_end input, object userState) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted == null)) {
            this.P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ATTRIBUTE_ROUND_END", new object[] {
                    input}, this.P_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the round end result only when a handler is attached.
    /// </summary>
    private void OnP_GAME_ATTRIBUTE_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ATTRIBUTE_ROUND_ENDCompleted(this, new P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_GAME_ATTRIBUTE_ROUND_REWARD", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_game_round_reward_v19 P_GAME_ATTRIBUTE_ROUND_REWARD(i_game_round_reward_v19 input) {
        // The input and output types carry a name of their own, unlike the operation. Under the
        // Wrapped style the request's outer element takes the operation name and the inner one the
        // parameter name input, so the element names on the wire follow the operation and the
        // parameter.
        object[] results = this.Invoke("P_GAME_ATTRIBUTE_ROUND_REWARD", new object[] {
                    input});
        // results[0] is the round reward output; no other values return from this call.
        return ((o_game_round_reward_v19)(results[0]));
    }

    /// <summary>
    /// Begin form of the reward request; the state object is returned as AsyncState.
    /// </summary>
    public System.IAsyncResult BeginP_GAME_ATTRIBUTE_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_GAME_ATTRIBUTE_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Rethrows a failure of the reward request; a caller that ignores End loses both the result
    /// and the error.
    /// </summary>
    public o_game_round_reward_v19 EndP_GAME_ATTRIBUTE_ROUND_REWARD(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }

    public void P_GAME_ATTRIBUTE_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_GAME_ATTRIBUTE_ROUND_REWARDAsync(input, null);
    }

    /// <summary>
    /// Same pattern as the other Async calls; the reward's completion delegate is created on first
    /// use.
    /// </summary>
    public void P_GAME_ATTRIBUTE_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted == null)) {
            this.P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ATTRIBUTE_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Reward completions reach only handlers of the reward event.
    /// </summary>
    private void OnP_GAME_ATTRIBUTE_ROUND_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_ATTRIBUTE_ROUND_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ATTRIBUTE_ROUND_REWARDCompleted(this, new P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/ReadEventDungeonInfo", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ReadEventDungeonInfo ReadEventDungeonInfo() {
        // The operation takes no parameters, so an empty array is passed and the request's wrapper
        // element goes out empty; the header still goes with it.
        object[] results = this.Invoke("ReadEventDungeonInfo", new object[0]);
        // The only result is the event dungeon info object.
        return ((o_ReadEventDungeonInfo)(results[0]));
    }

    /// <summary>
    /// With no input, the Begin form takes only the callback and the state.
    /// </summary>
    public System.IAsyncResult BeginReadEventDungeonInfo(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadEventDungeonInfo", new object[0], callback, asyncState);
    }

    /// <summary>
    /// Blocks until the dungeon info arrives and throws the call's failure, if any.
    /// </summary>
    public o_ReadEventDungeonInfo EndReadEventDungeonInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ReadEventDungeonInfo)(results[0]));
    }

    /// <summary>
    /// Overload with no userState; the event arguments then carry null.
    /// </summary>
    public void ReadEventDungeonInfoAsync() {
        this.ReadEventDungeonInfoAsync(null);
    }

    public void ReadEventDungeonInfoAsync(object userState) {
        if ((this.ReadEventDungeonInfoOperationCompleted == null)) {
            this.ReadEventDungeonInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventDungeonInfoOperationCompleted);
        }
        // Also sends an empty argument array, matching the blocking form.
        this.InvokeAsync("ReadEventDungeonInfo", new object[0], this.ReadEventDungeonInfoOperationCompleted, userState);
    }
    
    private void OnReadEventDungeonInfoOperationCompleted(object arg) {
        if ((this.ReadEventDungeonInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the dungeon info result into its own typed event arguments.
            this.ReadEventDungeonInfoCompleted(this, new ReadEventDungeonInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_USER_LEVEL_EXTENTION_USE", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_level_extention_use P_USER_LEVEL_EXTENTION_USE(i_user_level_extention_use input) {
        // Using a level extension is a single request; the server's answer comes back whole in the
        // output type.
        object[] results = this.Invoke("P_USER_LEVEL_EXTENTION_USE", new object[] {
                    input});
        return ((o_user_level_extention_use)(results[0]));
    }

    /// <summary>
    /// Begin form; pair it with EndP_USER_LEVEL_EXTENTION_USE.
    /// </summary>
    public System.IAsyncResult BeginP_USER_LEVEL_EXTENTION_USE(i_user_level_extention_use input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_LEVEL_EXTENTION_USE", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// End is where an error from the use request surfaces.
    /// </summary>
    public o_user_level_extention_use EndP_USER_LEVEL_EXTENTION_USE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_level_extention_use)(results[0]));
    }

    public void P_USER_LEVEL_EXTENTION_USEAsync(i_user_level_extention_use input) {
        this.P_USER_LEVEL_EXTENTION_USEAsync(input, null);
    }

    /// <summary>
    /// The Async form posts its completion to the context current at the call; code that must run
    /// on Unity's main thread should start it from there.
    /// </summary>
    public void P_USER_LEVEL_EXTENTION_USEAsync(i_user_level_extention_use input, object userState) {
        if ((this.P_USER_LEVEL_EXTENTION_USEOperationCompleted == null)) {
            this.P_USER_LEVEL_EXTENTION_USEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_LEVEL_EXTENTION_USEOperationCompleted);
        }
        this.InvokeAsync("P_USER_LEVEL_EXTENTION_USE", new object[] {
                    input}, this.P_USER_LEVEL_EXTENTION_USEOperationCompleted, userState);
    }
    
    /// <summary>
    /// No handler means the result of the use request is thrown away.
    /// </summary>
    private void OnP_USER_LEVEL_EXTENTION_USEOperationCompleted(object arg) {
        if ((this.P_USER_LEVEL_EXTENTION_USECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_USER_LEVEL_EXTENTION_USECompleted(this, new P_USER_LEVEL_EXTENTION_USECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_USER_LEVEL_EXTENTION_RESET", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_level_extention_reset P_USER_LEVEL_EXTENTION_RESET(i_user_level_extention_reset input) {
        // Resetting is a separate operation with its own input and output types; it does not go
        // through the use operation.
        object[] results = this.Invoke("P_USER_LEVEL_EXTENTION_RESET", new object[] {
                    input});
        return ((o_user_level_extention_reset)(results[0]));
    }

    /// <summary>
    /// The state object passed here is returned unchanged as AsyncState.
    /// </summary>
    public System.IAsyncResult BeginP_USER_LEVEL_EXTENTION_RESET(i_user_level_extention_reset input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_LEVEL_EXTENTION_RESET", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Blocks until the reset answer has arrived.
    /// </summary>
    public o_user_level_extention_reset EndP_USER_LEVEL_EXTENTION_RESET(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_level_extention_reset)(results[0]));
    }

    public void P_USER_LEVEL_EXTENTION_RESETAsync(i_user_level_extention_reset input) {
        this.P_USER_LEVEL_EXTENTION_RESETAsync(input, null);
    }

    /// <summary>
    /// Calls made before the first completion all share the delegate built here.
    /// </summary>
    public void P_USER_LEVEL_EXTENTION_RESETAsync(i_user_level_extention_reset input, object userState) {
        if ((this.P_USER_LEVEL_EXTENTION_RESETOperationCompleted == null)) {
            this.P_USER_LEVEL_EXTENTION_RESETOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_USER_LEVEL_EXTENTION_RESETOperationCompleted);
        }
        this.InvokeAsync("P_USER_LEVEL_EXTENTION_RESET", new object[] {
                    input}, this.P_USER_LEVEL_EXTENTION_RESETOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises the reset event for whoever subscribed at completion time.
    /// </summary>
    private void OnP_USER_LEVEL_EXTENTION_RESETOperationCompleted(object arg) {
        if ((this.P_USER_LEVEL_EXTENTION_RESETCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_USER_LEVEL_EXTENTION_RESETCompleted(this, new P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_CHARACTER_SOUL_STONE_E", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_soul_stone_extraction P_CHARACTER_SOUL_STONE_E(i_soul_stone_extraction input) {
        // Soul stone extraction sends one input object and reads one output back.
        object[] results = this.Invoke("P_CHARACTER_SOUL_STONE_E", new object[] {
                    input});
        return ((o_soul_stone_extraction)(results[0]));
    }

    /// <summary>
    /// Begin form of the extraction; the matching End must be called on the same proxy.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_SOUL_STONE_E(i_soul_stone_extraction input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_SOUL_STONE_E", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Rethrows any error of the extraction call.
    /// </summary>
    public o_soul_stone_extraction EndP_CHARACTER_SOUL_STONE_E(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_soul_stone_extraction)(results[0]));
    }

    public void P_CHARACTER_SOUL_STONE_EAsync(i_soul_stone_extraction input) {
        this.P_CHARACTER_SOUL_STONE_EAsync(input, null);
    }

    /// <summary>
    /// Each Async call of the extraction reuses one completion delegate; userState keeps the calls
    /// apart.
    /// </summary>
    public void P_CHARACTER_SOUL_STONE_EAsync(i_soul_stone_extraction input, object userState) {
        if ((this.P_CHARACTER_SOUL_STONE_EOperationCompleted == null)) {
            this.P_CHARACTER_SOUL_STONE_EOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_EOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_SOUL_STONE_E", new object[] {
                    input}, this.P_CHARACTER_SOUL_STONE_EOperationCompleted, userState);
    }
    
    /// <summary>
    /// Drops the extraction result when no handler listens.
    /// </summary>
    private void OnP_CHARACTER_SOUL_STONE_EOperationCompleted(object arg) {
        if ((this.P_CHARACTER_SOUL_STONE_ECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_SOUL_STONE_ECompleted(this, new P_CHARACTER_SOUL_STONE_ECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_CHARACTER_SOUL_STONE_G", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_soul_stone_gacha P_CHARACTER_SOUL_STONE_G(i_soul_stone_gacha input) {
        // The gacha request, one input and one output like the others.
        object[] results = this.Invoke("P_CHARACTER_SOUL_STONE_G", new object[] {
                    input});
        return ((o_soul_stone_gacha)(results[0]));
    }

    /// <summary>
    /// Begin form of the gacha; callback may be null.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_SOUL_STONE_G(i_soul_stone_gacha input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_SOUL_STONE_G", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Returns the gacha output after completion, waiting if needed.
    /// </summary>
    public o_soul_stone_gacha EndP_CHARACTER_SOUL_STONE_G(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_soul_stone_gacha)(results[0]));
    }

    public void P_CHARACTER_SOUL_STONE_GAsync(i_soul_stone_gacha input) {
        this.P_CHARACTER_SOUL_STONE_GAsync(input, null);
    }

    /// <summary>
    /// The gacha's completion delegate is separate from the retry and choice ones.
    /// </summary>
    public void P_CHARACTER_SOUL_STONE_GAsync(i_soul_stone_gacha input, object userState) {
        if ((this.P_CHARACTER_SOUL_STONE_GOperationCompleted == null)) {
            this.P_CHARACTER_SOUL_STONE_GOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_GOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_SOUL_STONE_G", new object[] {
                    input}, this.P_CHARACTER_SOUL_STONE_GOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the gacha result when a handler exists.
    /// </summary>
    private void OnP_CHARACTER_SOUL_STONE_GOperationCompleted(object arg) {
        if ((this.P_CHARACTER_SOUL_STONE_GCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_SOUL_STONE_GCompleted(this, new P_CHARACTER_SOUL_STONE_GCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_soul_stone_gacha_retry_u P_CHARACTER_SOUL_STONE_GACHA_RETRY_U(i_soul_stone_gacha_retry_u input) {
        // The retry is its own operation, not a second gacha call, and it takes its own input
        // type.
        object[] results = this.Invoke("P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", new object[] {
                    input});
        return ((o_soul_stone_gacha_retry_u)(results[0]));
    }

    /// <summary>
    /// Begin form of the retry; End must be called to learn whether it failed.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_SOUL_STONE_GACHA_RETRY_U(i_soul_stone_gacha_retry_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", new object[] {
                    input}, callback, asyncState);
    }

    /// <summary>
    /// Throws here if the retry request failed.
    /// </summary>
    public o_soul_stone_gacha_retry_u EndP_CHARACTER_SOUL_STONE_GACHA_RETRY_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_soul_stone_gacha_retry_u)(results[0]));
    }

    public void P_CHARACTER_SOUL_STONE_GACHA_RETRY_UAsync(i_soul_stone_gacha_retry_u input) {
        this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UAsync(input, null);
    }

    /// <summary>
    /// userState lets a handler match a retry result to the call that sent it.
    /// </summary>
    public void P_CHARACTER_SOUL_STONE_GACHA_RETRY_UAsync(i_soul_stone_gacha_retry_u input, object userState) {
        if ((this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted == null)) {
            this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_SOUL_STONE_GACHA_RETRY_U", new object[] {
                    input}, this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Without a subscriber the retry outcome is lost.
    /// </summary>
    private void OnP_CHARACTER_SOUL_STONE_GACHA_RETRY_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompleted(this, new P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.game-server.example:7069/P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", RequestNamespace="http://dev.game-server.example:7069", ResponseNamespace="http://dev.game-server.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_character_soulstone_gacha_choice_u P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U(i_character_soulstone_gacha_choice_u input) {
        // The choice request is sent like the others; the types carry a name that differs from the
        // operation's.
        object[] results = this.Invoke("P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", new object[] {
                    input});
        return ((o_character_soulstone_gacha_choice_u)(results[0]));
    }

    /// <summary>
    /// Begin form of the choice; pair it with EndP_CHARACTER_SOUL_STONE_GACHA_CHOICE_U.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_SOUL_STONE_GACHA_CHOICE_U(i_character_soulstone_gacha_choice_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", new object[] {
                    input}, callback, asyncState);
    }
    /// <summary>
    /// Blocks until the choice answer is read.
    /// </summary>
    public o_character_soulstone_gacha_choice_u EndP_CHARACTER_SOUL_STONE_GACHA_CHOICE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_soulstone_gacha_choice_u)(results[0]));
    }
    
    public void P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UAsync(i_character_soulstone_gacha_choice_u input) {
        this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UAsync(input, null);
    }
    
    /// <summary>
    /// Shares one lazily made completion delegate across every choice call.
    /// </summary>
    public void P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UAsync(i_character_soulstone_gacha_choice_u input, object userState) {
        if ((this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted == null)) {
            this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U", new object[] {
                    input}, this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises the choice event for current subscribers only.
    /// </summary>
    private void OnP_CHARACTER_SOUL_STONE_GACHA_CHOICE_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompleted(this, new P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Breaks heroes down for ultimate material; sent through SP_CALL_RAW_GAME.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CHARACTER_ULTIMATE_C", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ultimate_crush P_CHARACTER_ULTIMATE_C(i_ultimate_crush input) {
        // The namespace in this operation's attributes differs from the one the operations above
        // use; the SOAPAction header and the wrapper element namespaces are taken from those
        // attributes, so each operation matches the binding the server declares for it.
        object[] results = this.Invoke("P_CHARACTER_ULTIMATE_C", new object[] {
                    input});
        return ((o_ultimate_crush)(results[0]));
    }
    
    /// <summary>
    /// Begin form of the crush; the attribute namespace applies to it just as to the blocking call.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_ULTIMATE_C(i_ultimate_crush input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_ULTIMATE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Throws any failure of the crush call.
    /// </summary>
    public o_ultimate_crush EndP_CHARACTER_ULTIMATE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ultimate_crush)(results[0]));
    }
    
    public void P_CHARACTER_ULTIMATE_CAsync(i_ultimate_crush input) {
        this.P_CHARACTER_ULTIMATE_CAsync(input, null);
    }
    
    /// <summary>
    /// Same lazy delegate pattern; the first Async crush creates it.
    /// </summary>
    public void P_CHARACTER_ULTIMATE_CAsync(i_ultimate_crush input, object userState) {
        if ((this.P_CHARACTER_ULTIMATE_COperationCompleted == null)) {
            this.P_CHARACTER_ULTIMATE_COperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ULTIMATE_COperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_ULTIMATE_C", new object[] {
                    input}, this.P_CHARACTER_ULTIMATE_COperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the crush result only to attached handlers.
    /// </summary>
    private void OnP_CHARACTER_ULTIMATE_COperationCompleted(object arg) {
        if ((this.P_CHARACTER_ULTIMATE_CCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_ULTIMATE_CCompleted(this, new P_CHARACTER_ULTIMATE_CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Raises a hero's ultimate step; sent through SP_CALL_RAW_GAME.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_CHARACTER_ULTIMATE_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_ultimate_enchant P_CHARACTER_ULTIMATE_U(i_ultimate_enchant input) {
        // Ultimate enchant: one input, one output, same namespace as the crush.
        object[] results = this.Invoke("P_CHARACTER_ULTIMATE_U", new object[] {
                    input});
        return ((o_ultimate_enchant)(results[0]));
    }
    
    /// <summary>
    /// Begin form; the result must be collected with EndP_CHARACTER_ULTIMATE_U.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_ULTIMATE_U(i_ultimate_enchant input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_ULTIMATE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits if the call has not completed and rethrows its error.
    /// </summary>
    public o_ultimate_enchant EndP_CHARACTER_ULTIMATE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_ultimate_enchant)(results[0]));
    }
    
    public void P_CHARACTER_ULTIMATE_UAsync(i_ultimate_enchant input) {
        this.P_CHARACTER_ULTIMATE_UAsync(input, null);
    }
    
    /// <summary>
    /// A null userState from the short overload makes concurrent enchants hard to tell apart in the
    /// handler.
    /// </summary>
    public void P_CHARACTER_ULTIMATE_UAsync(i_ultimate_enchant input, object userState) {
        if ((this.P_CHARACTER_ULTIMATE_UOperationCompleted == null)) {
            this.P_CHARACTER_ULTIMATE_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_ULTIMATE_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_ULTIMATE_U", new object[] {
                    input}, this.P_CHARACTER_ULTIMATE_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// No subscriber means the enchant result is dropped.
    /// </summary>
    private void OnP_CHARACTER_ULTIMATE_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_ULTIMATE_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_ULTIMATE_UCompleted(this, new P_CHARACTER_ULTIMATE_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Asks whether a nickname is free; sent through SP_CALL_RAW_GAME.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/P_NICK_NAME_CHECK", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_nick_name_check P_NICK_NAME_CHECK(i_nick_name_check input) {
        // The nickname check returns the server's answer in its output type; the proxy keeps
        // nothing from it.
        object[] results = this.Invoke("P_NICK_NAME_CHECK", new object[] {
                    input});
        return ((o_nick_name_check)(results[0]));
    }
    
    /// <summary>
    /// Begin form, handy where a UI waits without blocking, for example through WaitAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginP_NICK_NAME_CHECK(i_nick_name_check input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_NICK_NAME_CHECK", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks if needed, then returns the check result or throws the call's error.
    /// </summary>
    public o_nick_name_check EndP_NICK_NAME_CHECK(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_nick_name_check)(results[0]));
    }
    
    public void P_NICK_NAME_CHECKAsync(i_nick_name_check input) {
        this.P_NICK_NAME_CHECKAsync(input, null);
    }
    
    /// <summary>
    /// Starts the check; a quick second call while the first runs shares the same completion
    /// delegate.
    /// </summary>
    public void P_NICK_NAME_CHECKAsync(i_nick_name_check input, object userState) {
        if ((this.P_NICK_NAME_CHECKOperationCompleted == null)) {
            this.P_NICK_NAME_CHECKOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_NICK_NAME_CHECKOperationCompleted);
        }
        this.InvokeAsync("P_NICK_NAME_CHECK", new object[] {
                    input}, this.P_NICK_NAME_CHECKOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises the check event when a handler is attached.
    /// </summary>
    private void OnP_NICK_NAME_CHECKOperationCompleted(object arg) {
        if ((this.P_NICK_NAME_CHECKCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_NICK_NAME_CHECKCompleted(this, new P_NICK_NAME_CHECKCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The banners of one market; a plain call, no header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameserver.example:7069/ReadBannerInfoTable", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public BannerInfo[] ReadBannerInfoTable(string market) {
        // Carries no SoapHeader attribute, so ShdValue is not sent even when set. The market
        // string is the only element of the request.
        object[] results = this.Invoke("ReadBannerInfoTable", new object[] {
                    market});
        // results[0] is the whole banner array; a market with three banners yields a BannerInfo
        // array of length 3.
        return ((BannerInfo[])(results[0]));
    }
    
    /// <summary>
    /// Begin form of the banner read; only the market string goes with it.
    /// </summary>
    public System.IAsyncResult BeginReadBannerInfoTable(string market, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadBannerInfoTable", new object[] {
                    market}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the array after completion and rethrows any failure.
    /// </summary>
    public BannerInfo[] EndReadBannerInfoTable(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((BannerInfo[])(results[0]));
    }
    
    public void ReadBannerInfoTableAsync(string market) {
        this.ReadBannerInfoTableAsync(market, null);
    }
    
    /// <summary>
    /// The banner read's completion delegate is created once and reused.
    /// </summary>
    public void ReadBannerInfoTableAsync(string market, object userState) {
        if ((this.ReadBannerInfoTableOperationCompleted == null)) {
            this.ReadBannerInfoTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadBannerInfoTableOperationCompleted);
        }
        this.InvokeAsync("ReadBannerInfoTable", new object[] {
                    market}, this.ReadBannerInfoTableOperationCompleted, userState);
    }
    
    /// <summary>
    /// Hands the banner array to current subscribers through the typed event arguments.
    /// </summary>
    private void OnReadBannerInfoTableOperationCompleted(object arg) {
        if ((this.ReadBannerInfoTableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadBannerInfoTableCompleted(this, new ReadBannerInfoTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}

#pragma warning restore 1591
