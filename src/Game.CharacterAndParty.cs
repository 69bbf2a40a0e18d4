/*
 * A SOAP client proxy in which each remote game operation is offered in three calling styles over
 * the same wire call. The synchronous method blocks on Invoke. The Begin/End pair wraps
 * BeginInvoke and EndInvoke for callback or IAsyncResult use. The Async overloads use InvokeAsync
 * and report back through a cached SendOrPostCallback and a Completed event. The EShdValue and
 * ShdValue properties are the shared state: whichever one a method names in its SoapHeader
 * attribute is serialized into that request, so it must be set before the call is made.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Threading;

public partial class Game : SoapHttpClientProtocol {
    /// <summary>
    /// Each of these events is raised by the matching On…OperationCompleted handler once an …Async
    /// call finishes. If nothing is subscribed when the call completes, its result and any error
    /// are dropped. Because InvokeAsync posts completion through the synchronization context
    /// captured at call time, handlers run on that context, for example a UI thread, when there is
    /// one.
    /// </summary>
    public event P_GAME_PIG_ROUND_STARTCompletedEventHandler P_GAME_PIG_ROUND_STARTCompleted;
    
    public event P_GAME_PIG_ROUND_REWARDCompletedEventHandler P_GAME_PIG_ROUND_REWARDCompleted;
    
    public event P_GAME_PIG_ROUND_ENDCompletedEventHandler P_GAME_PIG_ROUND_ENDCompleted;
    
    public event P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_STARTCompleted;
    
    public event P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_ENDCompleted;
    
    public event P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventHandler P_MEMBER_USE_GEMSTONE_FOR_POTIONCompleted;
    
    public event P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventHandler P_CHARACTER_RANDOM_LEVELEXP_UCompleted;
    
    public event P_HERO_OPTION_VALUE_LOGCompletedEventHandler P_HERO_OPTION_VALUE_LOGCompleted;
    
    public event P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventHandler P_GAME_SKILL_MAX_DAMAGE_LOG_CCompleted;
    
    public event P_TUTORIAL_ROUND_START_LOGCompletedEventHandler P_TUTORIAL_ROUND_START_LOGCompleted;
    
    public event P_TUTORIAL_ROUND_END_LOGCompletedEventHandler P_TUTORIAL_ROUND_END_LOGCompleted;
    
    public event P_GAME_RECORD_RANK_RESET_UCompletedEventHandler P_GAME_RECORD_RANK_RESET_UCompleted;
    
    public event P_GAME_RECORD_RANKING_REWARD_CCompletedEventHandler P_GAME_RECORD_RANKING_REWARD_CCompleted;
    
    public event P_POPUP_EVENT_LOG_CCompletedEventHandler P_POPUP_EVENT_LOG_CCompleted;
    
    public event P_DEBUG_RESET_POINTCompletedEventHandler P_DEBUG_RESET_POINTCompleted;
    
    public event P_GET_GAME_ATTRIBUTE_DATACompletedEventHandler P_GET_GAME_ATTRIBUTE_DATACompleted;
    
    public event P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_STARTCompleted;
    
    public event P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_ENDCompleted;
    
    public event P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_REWARDCompleted;
    
    public event ReadEventDungeonInfoCompletedEventHandler ReadEventDungeonInfoCompleted;
    
    public event P_USER_LEVEL_EXTENTION_USECompletedEventHandler P_USER_LEVEL_EXTENTION_USECompleted;
    
    public event P_USER_LEVEL_EXTENTION_RESETCompletedEventHandler P_USER_LEVEL_EXTENTION_RESETCompleted;
    
    public event P_CHARACTER_SOUL_STONE_ECompletedEventHandler P_CHARACTER_SOUL_STONE_ECompleted;
    
    public event P_CHARACTER_SOUL_STONE_GCompletedEventHandler P_CHARACTER_SOUL_STONE_GCompleted;
    
    public event P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventHandler P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompleted;
    
    public event P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventHandler P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompleted;
    
    public event P_CHARACTER_ULTIMATE_CCompletedEventHandler P_CHARACTER_ULTIMATE_CCompleted;
    
    public event P_CHARACTER_ULTIMATE_UCompletedEventHandler P_CHARACTER_ULTIMATE_UCompleted;
    
    public event P_NICK_NAME_CHECKCompletedEventHandler P_NICK_NAME_CHECKCompleted;
    
    public event ReadBannerInfoTableCompletedEventHandler ReadBannerInfoTableCompleted;
    
    /// <summary>
    /// Header object for SP_CALL_RAW_GAME, the only method in this file whose SoapHeader attribute
    /// names EShdValue. The proxy reads this property when it builds the request. A value assigned
    /// before a call is sent with that call and with every later call until it is replaced.
    /// </summary>
    public EShd EShdValue {
        get {
            return this.eShdValueField;
        }
        set {
            this.eShdValueField = value;
        }
    }
    
    /// <summary>
    /// Header object for the character and party operations, which all name ShdValue in their
    /// SoapHeader attribute. It is read at send time, so changing it while an asynchronous call is
    /// pending affects only calls started afterwards.
    /// </summary>
    public Shd ShdValue {
        get {
            return this.shdValueField;
        }
        set {
            this.shdValueField = value;
        }
    }
    
    /// <summary>
    /// Sends EShdValue as a SOAP header. The action URI and namespaces must match the service's
    /// description exactly, or the server will not route the request. Wrapped parameter style puts
    /// inputBinary and methodName inside one element named after the operation. Literal use
    /// serializes them by their XML schema types rather than with SOAP encoding.
    /// </summary>
    [SoapHeader("EShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/SP_CALL_RAW_GAME", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElement(DataType="base64Binary")]
    public byte[] SP_CALL_RAW_GAME([XmlElement(DataType="base64Binary")] byte[] inputBinary, string methodName) {
        // The string given to Invoke must equal this C# method name. The proxy finds the
        // operation's attributes by looking up the method with that name. The Begin and Async
        // variants, which carry no attributes, reuse these same attributes through the string.
        // Renaming either one without the other breaks all three variants.
        object[] results = this.Invoke("SP_CALL_RAW_GAME", new object[] {
                    inputBinary,
                    methodName});
        // Invoke returns the response parts in order, so element 0 is the return value. Because of
        // the base64Binary data type, the server's text is already decoded back into bytes here. A
        // SOAP fault raises an exception from Invoke before this line is reached.
        return ((byte[])(results[0]));
    }
    
    /// <summary>
    /// Starts the same request without blocking and returns the handle that EndSP_CALL_RAW_GAME
    /// needs. The callback runs on a thread-pool thread when the response arrives, and asyncState
    /// is handed back unchanged through the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginSP_CALL_RAW_GAME(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SP_CALL_RAW_GAME", new object[] {
                    inputBinary,
                    methodName}, callback, asyncState);
    }
    
    /// <summary>
    /// Must be given the IAsyncResult returned by BeginSP_CALL_RAW_GAME. It waits if the call is
    /// still running and rethrows any transport or SOAP error from the call, so failures surface
    /// here rather than in the Begin call.
    /// </summary>
    public byte[] EndSP_CALL_RAW_GAME(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((byte[])(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState. Such a call cannot be told apart from other pending calls by
    /// CancelAsync, so use the overload below when a call may need to be cancelled.
    /// </summary>
    public void SP_CALL_RAW_GAMEAsync(byte[] inputBinary, string methodName) {
        this.SP_CALL_RAW_GAMEAsync(inputBinary, methodName, null);
    }
    
    /// <summary>
    /// The completion delegate is created on first use and then kept. Every later call of this
    /// operation reuses the same SendOrPostCallback instead of allocating a new one.
    /// </summary>
    public void SP_CALL_RAW_GAMEAsync(byte[] inputBinary, string methodName, object userState) {
        if ((this.SP_CALL_RAW_GAMEOperationCompleted == null)) {
            this.SP_CALL_RAW_GAMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSP_CALL_RAW_GAMEOperationCompleted);
        }
        // Returns at once. userState is stored with the pending operation, is the key that
        // CancelAsync uses to find it, and comes back as UserState in the event arguments.
        this.InvokeAsync("SP_CALL_RAW_GAME", new object[] {
                    inputBinary,
                    methodName}, this.SP_CALL_RAW_GAMEOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the InvokeCompletedEventArgs that the proxy builds when the response or an error
    /// arrives. It repackages those arguments into the operation-specific event type so subscribers
    /// get a typed result.
    /// </summary>
    private void OnSP_CALL_RAW_GAMEOperationCompleted(object arg) {
        if ((this.SP_CALL_RAW_GAMECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are forwarded unchanged. When Error is set
            // or Cancelled is true, Results may hold no usable return value.
            this.SP_CALL_RAW_GAMECompleted(this, new SP_CALL_RAW_GAMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Unlike the raw call above, this and every other character operation in this file sends
    /// ShdValue, not EShdValue, as its header. Setting only EShdValue leaves these requests without
    /// the header they declare.
    /// </summary>
    [SoapHeader("ShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_READ", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_read_v18 P_CHARACTER_READ(i_character_read input) {
        object[] results = this.Invoke("P_CHARACTER_READ", new object[] {
                    input});
        // The response element is deserialized as o_character_read_v18 even though the request
        // type has no suffix. A mismatch between that type and what the server returns shows up as
        // an exception at deserialization or at this cast.
        return ((o_character_read_v18)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_READ(i_character_read input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_READ", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Pairs with BeginP_CHARACTER_READ and rethrows any error from that call. Calling it twice on
    /// the same IAsyncResult is not part of this proxy's flow.
    /// </summary>
    public o_character_read_v18 EndP_CHARACTER_READ(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_read_v18)(results[0]));
    }
    
    public void P_CHARACTER_READAsync(i_character_read input) {
        this.P_CHARACTER_READAsync(input, null);
    }
    
    /// <summary>
    /// Creates OnP_CHARACTER_READOperationCompleted as the cached callback on first use, then
    /// queues the request. The result arrives through P_CHARACTER_READCompleted, not as a return
    /// value.
    /// </summary>
    public void P_CHARACTER_READAsync(i_character_read input, object userState) {
        if ((this.P_CHARACTER_READOperationCompleted == null)) {
            this.P_CHARACTER_READOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_READOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_READ", new object[] {
                    input}, this.P_CHARACTER_READOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises P_CHARACTER_READCompleted only when there is a subscriber, so attach the handler
    /// before calling P_CHARACTER_READAsync to avoid missing the result.
    /// </summary>
    private void OnP_CHARACTER_READOperationCompleted(object arg) {
        if ((this.P_CHARACTER_READCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_READCompleted(this, new P_CHARACTER_READCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Uses the same ShdValue header and wrapped literal layout as the read operation. Only the
    /// action URI, the operation name string and the input and output types differ.
    /// </summary>
    [SoapHeader("ShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_DELETE", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_delete P_CHARACTER_DELETE(i_character_delete input) {
        object[] results = this.Invoke("P_CHARACTER_DELETE", new object[] {
                    input});
        return ((o_character_delete)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_DELETE(i_character_delete input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_DELETE", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_delete EndP_CHARACTER_DELETE(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_delete)(results[0]));
    }
    
    public void P_CHARACTER_DELETEAsync(i_character_delete input) {
        this.P_CHARACTER_DELETEAsync(input, null);
    }
    
    public void P_CHARACTER_DELETEAsync(i_character_delete input, object userState) {
        if ((this.P_CHARACTER_DELETEOperationCompleted == null)) {
            this.P_CHARACTER_DELETEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_DELETEOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_DELETE", new object[] {
                    input}, this.P_CHARACTER_DELETEOperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_DELETEOperationCompleted(object arg) {
        if ((this.P_CHARACTER_DELETECompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_DELETECompleted(this, new P_CHARACTER_DELETECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Sends ShdValue and returns o_character_party_r. It follows the same synchronous, Begin/End
    /// and Async pattern as the operations above.
    /// </summary>
    [SoapHeader("ShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_PARTY_R", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_party_r P_CHARACTER_PARTY_R(i_character_party_r input) {
        object[] results = this.Invoke("P_CHARACTER_PARTY_R", new object[] {
                    input});
        return ((o_character_party_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_PARTY_R(i_character_party_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_PARTY_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_party_r EndP_CHARACTER_PARTY_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_r)(results[0]));
    }
    
    public void P_CHARACTER_PARTY_RAsync(i_character_party_r input) {
        this.P_CHARACTER_PARTY_RAsync(input, null);
    }
    
    public void P_CHARACTER_PARTY_RAsync(i_character_party_r input, object userState) {
        if ((this.P_CHARACTER_PARTY_ROperationCompleted == null)) {
            this.P_CHARACTER_PARTY_ROperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_ROperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_PARTY_R", new object[] {
                    input}, this.P_CHARACTER_PARTY_ROperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_PARTY_ROperationCompleted(object arg) {
        if ((this.P_CHARACTER_PARTY_RCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_PARTY_RCompleted(this, new P_CHARACTER_PARTY_RCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The operation is named P_CHARACTER_PARTY_U_V22, but it takes an i_character_party_u_v21 and
    /// returns o_character_party_u. Each type name stays as it stands, because the serializer maps
    /// these classes to the elements the service expects.
    /// </summary>
    [SoapHeader("ShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_PARTY_U_V22", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_party_u P_CHARACTER_PARTY_U_V22(i_character_party_u_v21 input) {
        // The name string includes the _V22 suffix to match this method's C# name. This suffix is
        // also what makes all three calling styles send the _V22 action URI.
        object[] results = this.Invoke("P_CHARACTER_PARTY_U_V22", new object[] {
                    input});
        return ((o_character_party_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_PARTY_U_V22(i_character_party_u_v21 input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_PARTY_U_V22", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_party_u EndP_CHARACTER_PARTY_U_V22(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_u)(results[0]));
    }
    
    public void P_CHARACTER_PARTY_U_V22Async(i_character_party_u_v21 input) {
        this.P_CHARACTER_PARTY_U_V22Async(input, null);
    }
    
    /// <summary>
    /// The cached delegate is separate from those of the other operations. A pending call here
    /// therefore never runs another operation's completion handler.
    /// </summary>
    public void P_CHARACTER_PARTY_U_V22Async(i_character_party_u_v21 input, object userState) {
        if ((this.P_CHARACTER_PARTY_U_V22OperationCompleted == null)) {
            this.P_CHARACTER_PARTY_U_V22OperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_U_V22OperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_PARTY_U_V22", new object[] {
                    input}, this.P_CHARACTER_PARTY_U_V22OperationCompleted, userState);
    }
    
    private void OnP_CHARACTER_PARTY_U_V22OperationCompleted(object arg) {
        if ((this.P_CHARACTER_PARTY_U_V22Completed != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_PARTY_U_V22Completed(this, new P_CHARACTER_PARTY_U_V22CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Sends ShdValue and returns o_character_party_swap_u. The async path reports through
    /// P_CHARACTER_PARTY_SWAP_UCompleted, raised from OnP_CHARACTER_PARTY_SWAP_UOperationCompleted.
    /// </summary>
    [SoapHeader("ShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_PARTY_SWAP_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_party_swap_u P_CHARACTER_PARTY_SWAP_U(i_character_party_swap_u input) {
        object[] results = this.Invoke("P_CHARACTER_PARTY_SWAP_U", new object[] {
                    input});
        return ((o_character_party_swap_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_PARTY_SWAP_U(i_character_party_swap_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_PARTY_SWAP_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_character_party_swap_u EndP_CHARACTER_PARTY_SWAP_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_swap_u)(results[0]));
    }
    
    public void P_CHARACTER_PARTY_SWAP_UAsync(i_character_party_swap_u input) {
        this.P_CHARACTER_PARTY_SWAP_UAsync(input, null);
    }
    
    public void P_CHARACTER_PARTY_SWAP_UAsync(i_character_party_swap_u input, object userState) {
        if ((this.P_CHARACTER_PARTY_SWAP_UOperationCompleted == null)) {
            this.P_CHARACTER_PARTY_SWAP_UOperationCompleted = new System.Threading.SendOrPostCallback(this.OnP_CHARACTER_PARTY_SWAP_UOperationCompleted);
        }
        this.InvokeAsync("P_CHARACTER_PARTY_SWAP_U", new object[] {
                    input}, this.P_CHARACTER_PARTY_SWAP_UOperationCompleted, userState);
    }
    
    /// <summary>
    /// As with the other handlers, the event is raised on the context captured when the call
    /// started, with results, error, cancellation flag and user state passed through.
    /// </summary>
    private void OnP_CHARACTER_PARTY_SWAP_UOperationCompleted(object arg) {
        if ((this.P_CHARACTER_PARTY_SWAP_UCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.P_CHARACTER_PARTY_SWAP_UCompleted(this, new P_CHARACTER_PARTY_SWAP_UCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Sends ShdValue and returns o_character_party_group_u. The synchronous, Begin/End and Async
    /// forms all resolve to this attribute through the shared name string.
    /// </summary>
    [SoapHeader("ShdValue")]
    [SoapDocumentMethod("http://dev.gameserver.example:7069/P_CHARACTER_PARTY_GROUP_U", RequestNamespace="http://dev.gameserver.example:7069", ResponseNamespace="http://dev.gameserver.example:7069", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public o_character_party_group_u P_CHARACTER_PARTY_GROUP_U(i_character_party_group_u input) {
        object[] results = this.Invoke("P_CHARACTER_PARTY_GROUP_U", new object[] {
                    input});
        return ((o_character_party_group_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_CHARACTER_PARTY_GROUP_U(i_character_party_group_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_CHARACTER_PARTY_GROUP_U", new object[] {
                    input}, callback, asyncState);
    }
    
    /// <summary>
    /// Takes the IAsyncResult from BeginP_CHARACTER_PARTY_GROUP_U and casts the first response part
    /// to o_character_party_group_u. Any failure from the call is rethrown here.
    /// </summary>
    public o_character_party_group_u EndP_CHARACTER_PARTY_GROUP_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_character_party_group_u)(results[0]));
    }
    
    /// <summary>
    /// Forwards to the two-argument overload with a null userState. The result therefore arrives
    /// through P_CHARACTER_PARTY_GROUP_UCompleted with no caller state attached.
    /// </summary>
    public void P_CHARACTER_PARTY_GROUP_UAsync(i_character_party_group_u input) {
        this.P_CHARACTER_PARTY_GROUP_UAsync(input, null);
    }
}
