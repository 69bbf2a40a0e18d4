public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Starts the call without blocking and reports the outcome through the
    /// P_CHARACTER_PARTY_GROUP_UCompleted event rather than a return value. userState is handed
    /// back unchanged in the event args, so a caller with several calls in flight can tell them
    /// apart. The framework expects each pending call that carries a user state to use a distinct
    /// object.
    /// </summary>
    public void P_CHARACTER_PARTY_GROUP_UAsync(i_character_party_group_u input, object userState) {
        // The completion delegate is built on the first asynchronous call and kept in the field,
        // so later calls reuse the same instance instead of allocating a new delegate each time.
        if ((this.P_CHARACTER_PARTY_GROUP_UOperationCompleted == null)) {
            this.P_CHARACTER_PARTY_GROUP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_GROUP_UOperationCompleted);
        }
        // InvokeAsync returns at once. When the response arrives, the completion delegate is
        // posted through the synchronization context captured at this call, so a caller on a UI
        // thread gets its event back on that thread.
        this.InvokeAsync("P_CHARACTER_PARTY_GROUP_U", new object[] {
                    input}, this.P_CHARACTER_PARTY_GROUP_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the captured context once the call has finished, failed or been cancelled. arg is
    /// always the framework's InvokeCompletedEventArgs for this operation.
    /// </summary>
    private void OnP_CHARACTER_PARTY_GROUP_UOperationCompleted(object arg) {
        // With no subscriber the outcome, including any error, is silently dropped, because
        // nothing else observes it.
        if ((this.P_CHARACTER_PARTY_GROUP_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are forwarded as received. A handler should
            // check Error and Cancelled before reading the typed result.
            this.P_CHARACTER_PARTY_GROUP_UCompleted(this, new P_CHARACTER_PARTY_GROUP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Wrapped literal style sends the body as one element named after the operation, in the
    /// request namespace, with one child per method parameter named after that parameter. The
    /// action string must match what the server expects, or it cannot route the request. The header
    /// attribute sends the ShdValue member of this proxy as a SOAP header with every call, so
    /// ShdValue should be set before calling.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CHARACTER_PARTY_D", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_party_d P_CHARACTER_PARTY_D(i_character_party_d input) {
        // Invoke blocks the calling thread until the reply is parsed. It finds this method's
        // attributes by the name string, so the string must equal the C# method name exactly. A
        // SOAP fault surfaces as a SoapException, and a network failure surfaces as a
        // WebException.
        object[] results = this.Invoke("P_CHARACTER_PARTY_D", new object[] {
                    input});
        // The results array holds the return value first, followed by any out or ref parameters.
        // This operation has only a return value, so index 0 is the whole response.
        return ((o_character_party_d)(results[0]));
    }
    
    /// <summary>
    /// Begin/End pair for callers using the IAsyncResult pattern. The callback runs on a worker
    /// thread rather than the captured context, and the response is only available by calling the
    /// End method.
    /// </summary>
    public System.IAsyncResult BeginP_CHARACTER_PARTY_D(i_character_party_d input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_PARTY_D", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the call finishes if it has not yet. It rethrows any fault or transport error
    /// from the call, and it must receive the IAsyncResult returned by the matching Begin call.
    /// </summary>
    public o_character_party_d EndP_CHARACTER_PARTY_D(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_d)(results[0]));
    }
    
    /// <summary>
    /// Convenience overload that passes a null user state. The completion event then cannot
    /// distinguish this call from others that were started the same way.
    /// </summary>
    public void P_CHARACTER_PARTY_DAsync(i_character_party_d input) {
        this.P_CHARACTER_PARTY_DAsync(input, null);
    }
    
    /// <summary>
    /// Same event-based pattern as the party-group update, but with its own cached delegate and its
    /// own completion event. Subscribers to one operation never see another operation's results.
    /// </summary>
    public void P_CHARACTER_PARTY_DAsync(i_character_party_d input, object userState) {
        if ((this.P_CHARACTER_PARTY_DOperationCompleted == null)) {
            this.P_CHARACTER_PARTY_DOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_DOperationCompleted);
        }
        // The single-element array must follow the order of the method's parameters, because the
        // serializer pairs values with parameters by position.
        this.InvokeAsync("P_CHARACTER_PARTY_D", new object[] {
                    input}, this.P_CHARACTER_PARTY_DOperationCompleted, userState);
    }
    
    /// <summary>
    /// Invoked through the captured context after P_CHARACTER_PARTY_D finishes in any way,
    /// including an error or a cancellation.
    /// </summary>
    private void OnP_CHARACTER_PARTY_DOperationCompleted(object arg) {
        if ((this.P_CHARACTER_PARTY_DCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the untyped result array in the operation's own event args class, so handlers
            // get a typed result.
            this.P_CHARACTER_PARTY_DCompleted(this, new P_CHARACTER_PARTY_DCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same wrapped literal layout as the other operations, with only the action, the operation
    /// name and the request and response types changed. The ShdValue header is attached here as
    /// well.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CHARACTER_PARTY_AUTODECK_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_party_autodeck_u P_CHARACTER_PARTY_AUTODECK_U(i_character_party_autodeck_u input) {
        // The operation name passed here is the key used to look up this method's metadata.
        // Renaming the method without changing this string would break the call.
        object[] results = this.Invoke("P_CHARACTER_PARTY_AUTODECK_U", new object[] {
                    input});
        // The cast assumes the server returns the response type this method declares. Any other
        // payload fails at deserialization or at this cast.
        return ((o_character_party_autodeck_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_PARTY_AUTODECK_U(i_character_party_autodeck_u input, System.AsyncCallback callback, object asyncState) {
        // The string and the argument array must mirror the synchronous method, because both paths
        // resolve the same metadata by name.
        return this.BeginInvoke("P_CHARACTER_PARTY_AUTODECK_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_party_autodeck_u EndP_CHARACTER_PARTY_AUTODECK_U(System.IAsyncResult asyncResult) {
        // EndInvoke returns the same array shape as Invoke, so index 0 holds the response.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_autodeck_u)(results[0]));
    }
    
    public void P_CHARACTER_PARTY_AUTODECK_UAsync(i_character_party_autodeck_u input) {
        // Forwards with no user state. Completion handlers receive null as UserState.
        this.P_CHARACTER_PARTY_AUTODECK_UAsync(input, null);
    }
    
    public void P_CHARACTER_PARTY_AUTODECK_UAsync(i_character_party_autodeck_u input, object userState) {
        // Delegate created once and cached, following the same lazy pattern as the other
        // operations.
        if ((this.P_CHARACTER_PARTY_AUTODECK_UOperationCompleted == null)) {
            this.P_CHARACTER_PARTY_AUTODECK_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_AUTODECK_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_PARTY_AUTODECK_U", new object[] {
                    input}, this.P_CHARACTER_PARTY_AUTODECK_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs after P_CHARACTER_PARTY_AUTODECK_U completes. It does nothing when no handler is
    /// attached.
    /// </summary>
    private void OnP_CHARACTER_PARTY_AUTODECK_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_PARTY_AUTODECK_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_PARTY_AUTODECK_UCompleted(this, new P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The request type carries a version suffix that the response type lacks. Each type is
    /// serialized by its own mapping, so changing one does not alter the wire shape of the other.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CHARACTER_CREATE_BUY", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_create_buy P_CHARACTER_CREATE_BUY(i_character_create_buy_v21 input) {
        // Blocks until the server answers. A fault reported by the service comes back as an
        // exception rather than as a response object.
        object[] results = this.Invoke("P_CHARACTER_CREATE_BUY", new object[] {
                    input});
        return ((o_character_create_buy)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_CREATE_BUY(i_character_create_buy_v21 input, System.AsyncCallback callback, object asyncState) {
        // Starts the purchase call without blocking. asyncState comes back on the IAsyncResult for
        // use in the callback.
        return this.BeginInvoke("P_CHARACTER_CREATE_BUY", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_create_buy EndP_CHARACTER_CREATE_BUY(System.IAsyncResult asyncResult) {
        // Calling this with an IAsyncResult from a different operation's Begin method would pair
        // the wrong reply with this cast.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_create_buy)(results[0]));
    }
    
    public void P_CHARACTER_CREATE_BUYAsync(i_character_create_buy_v21 input) {
        this.P_CHARACTER_CREATE_BUYAsync(input, null);
    }
    
    /// <summary>
    /// Event-based variant of the same operation. It uses its own completion field and event,
    /// separate from the Begin/End path.
    /// </summary>
    public void P_CHARACTER_CREATE_BUYAsync(i_character_create_buy_v21 input, object userState) {
        if ((this.P_CHARACTER_CREATE_BUYOperationCompleted == null)) {
            this.P_CHARACTER_CREATE_BUYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_CREATE_BUYOperationCompleted);
        }
        // userState travels only on the client side and is not part of the SOAP message.
        this.InvokeAsync("P_CHARACTER_CREATE_BUY", new object[] {
                    input}, this.P_CHARACTER_CREATE_BUYOperationCompleted, userState);
    }
    
    /// <summary>
    /// Posted back on the context captured when P_CHARACTER_CREATE_BUYAsync was called.
    /// </summary>
    private void OnP_CHARACTER_CREATE_BUYOperationCompleted(object arg) {
        if ((this.P_CHARACTER_CREATE_BUYCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_CREATE_BUYCompleted(this, new P_CHARACTER_CREATE_BUYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// A separate operation from P_CHARACTER_CREATE_BUY, with its own action string, request type
    /// and response type. The two are not interchangeable, even though their names share a prefix.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CHARACTER_CREATE_BUY_10", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_create_buy_10_v18 P_CHARACTER_CREATE_BUY_10(i_character_create_buy_10_v21 input) {
        // The name string includes the numeric suffix, so it matches only this method and not
        // P_CHARACTER_CREATE_BUY.
        object[] results = this.Invoke("P_CHARACTER_CREATE_BUY_10", new object[] {
                    input});
        // The response type differs from the one P_CHARACTER_CREATE_BUY returns, so callers of the
        // two operations handle different result classes.
        return ((o_character_create_buy_10_v18)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_CREATE_BUY_10(i_character_create_buy_10_v21 input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start for the same operation. The callback, if one is supplied, runs once
        // the reply or an error has arrived.
        return this.BeginInvoke("P_CHARACTER_CREATE_BUY_10", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_create_buy_10_v18 EndP_CHARACTER_CREATE_BUY_10(System.IAsyncResult asyncResult) {
        // Rethrows any failure from the call here rather than in the callback.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_create_buy_10_v18)(results[0]));
    }
    
    public void P_CHARACTER_CREATE_BUY_10Async(i_character_create_buy_10_v21 input) {
        this.P_CHARACTER_CREATE_BUY_10Async(input, null);
    }
    
    /// <summary>
    /// Lazily wires the completion delegate, then queues the call. A second call made before the
    /// first one ends is allowed as long as its user state differs.
    /// </summary>
    public void P_CHARACTER_CREATE_BUY_10Async(i_character_create_buy_10_v21 input, object userState) {
        if ((this.P_CHARACTER_CREATE_BUY_10OperationCompleted == null)) {
            this.P_CHARACTER_CREATE_BUY_10OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_CREATE_BUY_10OperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_CREATE_BUY_10", new object[] {
                    input}, this.P_CHARACTER_CREATE_BUY_10OperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CHARACTER_CREATE_BUY_10Completed with a typed result only if a handler is attached.
    /// </summary>
    private void OnP_CHARACTER_CREATE_BUY_10OperationCompleted(object arg) {
        if ((this.P_CHARACTER_CREATE_BUY_10Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_CREATE_BUY_10Completed(this, new P_CHARACTER_CREATE_BUY_10CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The input and output types carry different version suffixes. The serializer uses each
    /// class's own shape, so both must match the server's schema for this operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ROUND_START", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_start_v19 P_GAME_ROUND_START(i_game_round_start_v18 input) {
        // Synchronous round start. The calling thread waits for the network round trip.
        object[] results = this.Invoke("P_GAME_ROUND_START", new object[] {
                    input});
        // Only the return value is present, so the response is taken from index 0.
        return ((o_game_round_start_v19)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ROUND_START(i_game_round_start_v18 input, System.AsyncCallback callback, object asyncState) {
        // Begin variant. The returned IAsyncResult is the handle that must be passed to
        // EndP_GAME_ROUND_START.
        return this.BeginInvoke("P_GAME_ROUND_START", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_round_start_v19 EndP_GAME_ROUND_START(System.IAsyncResult asyncResult) {
        // Waits for completion if needed, then yields the same array Invoke would have returned.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_start_v19)(results[0]));
    }
    
    public void P_GAME_ROUND_STARTAsync(i_game_round_start_v18 input) {
        this.P_GAME_ROUND_STARTAsync(input, null);
    }
    
    public void P_GAME_ROUND_STARTAsync(i_game_round_start_v18 input, object userState) {
        // Creates the delegate on first use so later asynchronous round starts reuse it.
        if ((this.P_GAME_ROUND_STARTOperationCompleted == null)) {
            this.P_GAME_ROUND_STARTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_STARTOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ROUND_START", new object[] {
                    input}, this.P_GAME_ROUND_STARTOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the captured context. A handler attached after the call started still receives the
    /// result, because the event is read only at completion.
    /// </summary>
    private void OnP_GAME_ROUND_STARTOperationCompleted(object arg) {
        if ((this.P_GAME_ROUND_STARTCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_STARTCompleted(this, new P_GAME_ROUND_STARTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Original revival operation. The v25 operation below shares both of its types but has a
    /// different operation name and action.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ROUND_REVIVAL_BYGEM", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_revival_bygem P_GAME_ROUND_REVIVAL_BYGEM(i_game_round_revival_bygem input) {
        // Blocks until the revival reply arrives or an exception is thrown.
        object[] results = this.Invoke("P_GAME_ROUND_REVIVAL_BYGEM", new object[] {
                    input});
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ROUND_REVIVAL_BYGEM(i_game_round_revival_bygem input, System.AsyncCallback callback, object asyncState) {
        // The callback and state pass straight through to the framework's asynchronous machinery.
        return this.BeginInvoke("P_GAME_ROUND_REVIVAL_BYGEM", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_round_revival_bygem EndP_GAME_ROUND_REVIVAL_BYGEM(System.IAsyncResult asyncResult) {
        // Must be given the IAsyncResult from BeginP_GAME_ROUND_REVIVAL_BYGEM.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    public void P_GAME_ROUND_REVIVAL_BYGEMAsync(i_game_round_revival_bygem input) {
        this.P_GAME_ROUND_REVIVAL_BYGEMAsync(input, null);
    }
    
    public void P_GAME_ROUND_REVIVAL_BYGEMAsync(i_game_round_revival_bygem input, object userState) {
        // The cached delegate for this operation is kept separate from the one for the v25
        // operation, so their completions are raised on different events.
        if ((this.P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted == null)) {
            this.P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REVIVAL_BYGEMOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ROUND_REVIVAL_BYGEM", new object[] {
                    input}, this.P_GAME_ROUND_REVIVAL_BYGEMOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for the unversioned revival call only. Completions of the v25 call go to their
    /// own handler below.
    /// </summary>
    private void OnP_GAME_ROUND_REVIVAL_BYGEMOperationCompleted(object arg) {
        if ((this.P_GAME_ROUND_REVIVAL_BYGEMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REVIVAL_BYGEMCompleted(this, new P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same request and response classes as P_GAME_ROUND_REVIVAL_BYGEM. A change to either class
    /// alters the wire format of both operations at once.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ROUND_REVIVAL_BYGEM_v25", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_revival_bygem P_GAME_ROUND_REVIVAL_BYGEM_v25(i_game_round_revival_bygem input) {
        // The operation name includes the suffix. The framework binds this call to this method's
        // attributes, not to the unversioned method.
        object[] results = this.Invoke("P_GAME_ROUND_REVIVAL_BYGEM_v25", new object[] {
                    input});
        // The cast targets the shared response type, so handling code can be reused for either
        // revival operation.
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ROUND_REVIVAL_BYGEM_v25(i_game_round_revival_bygem input, System.AsyncCallback callback, object asyncState) {
        // Begin variant for the suffixed operation. Pair it with
        // EndP_GAME_ROUND_REVIVAL_BYGEM_v25.
        return this.BeginInvoke("P_GAME_ROUND_REVIVAL_BYGEM_v25", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_round_revival_bygem EndP_GAME_ROUND_REVIVAL_BYGEM_v25(System.IAsyncResult asyncResult) {
        // Uses the same array shape and index as the synchronous path.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_revival_bygem)(results[0]));
    }
    
    public void P_GAME_ROUND_REVIVAL_BYGEM_v25Async(i_game_round_revival_bygem input) {
        this.P_GAME_ROUND_REVIVAL_BYGEM_v25Async(input, null);
    }
    
    public void P_GAME_ROUND_REVIVAL_BYGEM_v25Async(i_game_round_revival_bygem input, object userState) {
        // Separate lazily created delegate, so completions of this operation are routed only to
        // its own event.
        if ((this.P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted == null)) {
            this.P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted);
        }
        this.InvokeAsync("P_GAME_ROUND_REVIVAL_BYGEM_v25", new object[] {
                    input}, this.P_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_GAME_ROUND_REVIVAL_BYGEM_v25Completed when a handler is attached, and otherwise
    /// drops the outcome.
    /// </summary>
    private void OnP_GAME_ROUND_REVIVAL_BYGEM_v25OperationCompleted(object arg) {
        if ((this.P_GAME_ROUND_REVIVAL_BYGEM_v25Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REVIVAL_BYGEM_v25Completed(this, new P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// End-of-round operation, using the same literal wrapped binding and ShdValue header as the
    /// rest of the class.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ROUND_END", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_end P_GAME_ROUND_END(i_game_round_end input) {
        // The thread waits here for the reply. Network and SOAP failures are raised as exceptions.
        object[] results = this.Invoke("P_GAME_ROUND_END", new object[] {
                    input});
        return ((o_game_round_end)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ROUND_END(i_game_round_end input, System.AsyncCallback callback, object asyncState) {
        // Starts the call and returns at once. The reply is collected through EndP_GAME_ROUND_END.
        return this.BeginInvoke("P_GAME_ROUND_END", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_round_end EndP_GAME_ROUND_END(System.IAsyncResult asyncResult) {
        // Rethrows any failure from the call, so wrap this in the same error handling as the
        // synchronous call.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_end)(results[0]));
    }
    
    public void P_GAME_ROUND_ENDAsync(i_game_round_end input) {
        this.P_GAME_ROUND_ENDAsync(input, null);
    }
    
    public void P_GAME_ROUND_ENDAsync(i_game_round_end input, object userState) {
        // Creates the delegate on first use and reuses it afterwards.
        if ((this.P_GAME_ROUND_ENDOperationCompleted == null)) {
            this.P_GAME_ROUND_ENDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_ENDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ROUND_END", new object[] {
                    input}, this.P_GAME_ROUND_ENDOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the captured context after P_GAME_ROUND_END completes, fails or is cancelled.
    /// </summary>
    private void OnP_GAME_ROUND_ENDOperationCompleted(object arg) {
        if ((this.P_GAME_ROUND_ENDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_ENDCompleted(this, new P_GAME_ROUND_ENDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Request and response share the same version suffix here, unlike the round-start operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ROUND_REWARD", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_v19 P_GAME_ROUND_REWARD(i_game_round_reward_v19 input) {
        // Synchronous reward call. The response object is the only entry in the result array.
        object[] results = this.Invoke("P_GAME_ROUND_REWARD", new object[] {
                    input});
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ROUND_REWARD(i_game_round_reward_v19 input, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start. asyncState is returned on the IAsyncResult, not sent to the server.
        return this.BeginInvoke("P_GAME_ROUND_REWARD", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_game_round_reward_v19 EndP_GAME_ROUND_REWARD(System.IAsyncResult asyncResult) {
        // Blocks if the call is still running, then casts the first result to the reward response
        // type.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_v19)(results[0]));
    }
    
    public void P_GAME_ROUND_REWARDAsync(i_game_round_reward_v19 input) {
        this.P_GAME_ROUND_REWARDAsync(input, null);
    }
    
    public void P_GAME_ROUND_REWARDAsync(i_game_round_reward_v19 input, object userState) {
        // Lazy one-time creation of the completion delegate, matching the other operations.
        if ((this.P_GAME_ROUND_REWARDOperationCompleted == null)) {
            this.P_GAME_ROUND_REWARDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REWARDOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ROUND_REWARD", new object[] {
                    input}, this.P_GAME_ROUND_REWARDOperationCompleted, userState);
    }
    
    /// <summary>
    /// The typed event args are built only when a subscriber exists.
    /// </summary>
    private void OnP_GAME_ROUND_REWARDOperationCompleted(object arg) {
        if ((this.P_GAME_ROUND_REWARDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REWARDCompleted(this, new P_GAME_ROUND_REWARDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// This method's parameter is named after its type rather than input. In wrapped style that
    /// name becomes the child element in the request, so renaming the parameter changes the XML
    /// sent to the server.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_GAME_ROUND_REWARD_BYGEM", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_game_round_reward_bygem P_GAME_ROUND_REWARD_BYGEM(i_game_round_reward_bygem i_game_round_reward_bygem) {
        // The value in the array corresponds positionally to the single parameter. Its element
        // name on the wire comes from the parameter declaration, not from this array.
        object[] results = this.Invoke("P_GAME_ROUND_REWARD_BYGEM", new object[] {
                    i_game_round_reward_bygem});
        // The single return value is read from index 0.
        return ((o_game_round_reward_bygem)(results[0]));
    }
    
    public System.IAsyncResult BeginP_GAME_ROUND_REWARD_BYGEM(i_game_round_reward_bygem i_game_round_reward_bygem, System.AsyncCallback callback, object asyncState) {
        // The Begin path sends the same element layout as the synchronous call, because both use
        // this method's metadata.
        return this.BeginInvoke("P_GAME_ROUND_REWARD_BYGEM", new object[] {
                    i_game_round_reward_bygem}, callback, asyncState);
    }
    
    public o_game_round_reward_bygem EndP_GAME_ROUND_REWARD_BYGEM(System.IAsyncResult asyncResult) {
        // Must be given the handle from BeginP_GAME_ROUND_REWARD_BYGEM.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_game_round_reward_bygem)(results[0]));
    }
    
    public void P_GAME_ROUND_REWARD_BYGEMAsync(i_game_round_reward_bygem i_game_round_reward_bygem) {
        this.P_GAME_ROUND_REWARD_BYGEMAsync(i_game_round_reward_bygem, null);
    }
    
    public void P_GAME_ROUND_REWARD_BYGEMAsync(i_game_round_reward_bygem i_game_round_reward_bygem, object userState) {
        // Delegate created on first use, with a field separate from that of the plain reward
        // operation.
        if ((this.P_GAME_ROUND_REWARD_BYGEMOperationCompleted == null)) {
            this.P_GAME_ROUND_REWARD_BYGEMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_GAME_ROUND_REWARD_BYGEMOperationCompleted);
        }
        this.InvokeAsync("P_GAME_ROUND_REWARD_BYGEM", new object[] {
                    i_game_round_reward_bygem}, this.P_GAME_ROUND_REWARD_BYGEMOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_GAME_ROUND_REWARD_BYGEMCompleted, forwarding the error, cancellation flag and user
    /// state unchanged.
    /// </summary>
    private void OnP_GAME_ROUND_REWARD_BYGEMOperationCompleted(object arg) {
        if ((this.P_GAME_ROUND_REWARD_BYGEMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_GAME_ROUND_REWARD_BYGEMCompleted(this, new P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Character level and experience update, following the same binding and header pattern.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CHARACTER_LEVELEXP_U", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_levelexp_u P_CHARACTER_LEVELEXP_U(i_character_levelexp_u input) {
        // Blocks the caller for the round trip. Faults come back as exceptions.
        object[] results = this.Invoke("P_CHARACTER_LEVELEXP_U", new object[] {
                    input});
        return ((o_character_levelexp_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_LEVELEXP_U(i_character_levelexp_u input, System.AsyncCallback callback, object asyncState) {
        // Begin variant. The optional callback is invoked once the reply is available.
        return this.BeginInvoke("P_CHARACTER_LEVELEXP_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_levelexp_u EndP_CHARACTER_LEVELEXP_U(System.IAsyncResult asyncResult) {
        // Returns the update response, or rethrows the failure raised during the call.
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_levelexp_u)(results[0]));
    }
    
    public void P_CHARACTER_LEVELEXP_UAsync(i_character_levelexp_u input) {
        this.P_CHARACTER_LEVELEXP_UAsync(input, null);
    }
    
    public void P_CHARACTER_LEVELEXP_UAsync(i_character_levelexp_u input, object userState) {
        // The delegate is cached after the first asynchronous call.
        if ((this.P_CHARACTER_LEVELEXP_UOperationCompleted == null)) {
            this.P_CHARACTER_LEVELEXP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_LEVELEXP_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_LEVELEXP_U", new object[] {
                    input}, this.P_CHARACTER_LEVELEXP_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// Posts the typed completion to subscribers. Without subscribers the result is discarded.
    /// </summary>
    private void OnP_CHARACTER_LEVELEXP_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_LEVELEXP_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_LEVELEXP_UCompleted(this, new P_CHARACTER_LEVELEXP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Transcendence operation, bound like the others, including the ShdValue header on each
    /// request.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.gameservice.example:7069/P_CHARACTER_TRANSCENDENCE_UD", RequestNamespace="http://dev.gameservice.example:7069", ResponseNamespace="http://dev.gameservice.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ShdValue")]
    public o_character_transcendence_ud P_CHARACTER_TRANSCENDENCE_UD(i_character_transcendence_ud input) {
        // Synchronous call. The operation name must match this method's name for the metadata
        // lookup to succeed.
        object[] results = this.Invoke("P_CHARACTER_TRANSCENDENCE_UD", new object[] {
                    input});
        // The response is the first and only element of the result array.
        return ((o_character_transcendence_ud)(results[0]));
    }
}
