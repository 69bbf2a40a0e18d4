/*
 * Sets up and runs encrypted SOAP calls to the game server. InitializeCrypto loads the server's
 * RSA public key and puts the RSA-encrypted symmetric key and IV into the static header object,
 * which callers attach to each service. InitializeSession then adds an encrypted session id.
 * EncryptCall and EncryptCallServiceEx serialize the input to XML, encrypt it with the one shared
 * symmetric provider, and put it in a context together with the remote method name.
 * RetryLastRequest and RetryLastRequestService each use such a context for one pass: refresh the
 * seed, start, wait, end, decrypt, parse, and hand any failure to RootScript's handlers.
 * InitializeCrypto must run before either of the other two.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml.Serialization;
using System.Text;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Collections.Generic;
using System.Security.Cryptography;
using GameKernel;

/// <summary>
/// 암호화 통신을 위한 인프라 제공
/// </summary>
public class CryptoFacade
{
    #region RequestContext
    /// <summary>
    /// Typed wrapper around an IAsyncResult. No member reads TOutput, so it only marks the expected
    /// response type for the compiler.
    /// </summary>
    public class CryptoAsyncResult<TOutput> where TOutput : class
    {
        public readonly IAsyncResult asyncResult;
        public CryptoAsyncResult(IAsyncResult ar)
        {
            this.asyncResult = ar;
        }
    }

    /// <summary>
    /// Shape of the async start call. It takes the already-encrypted request bytes and the remote
    /// method name as a string. This is why one Begin method can serve many logical calls, as with
    /// BeginSP_CALL_RAW_GAME in WaveManager.
    /// </summary>
    public delegate IAsyncResult encryptServiceMethod(byte[] inputBinary, string methodName, System.AsyncCallback callback, object asyncState);
    /// <summary>
    /// Ends an async call and returns the still-encrypted response bytes. The symmetric provider
    /// decrypts them afterwards.
    /// </summary>
    public delegate byte[] encryptServiceMethodEnd(IAsyncResult asyncResult);
    /// <summary>
    /// Synchronous method signature. Callers pass it only so that syncMethod.Method.Name can name
    /// the remote operation; it is never invoked here.
    /// </summary>
    public delegate TOutput serviceMethod<TOutput, TInput>(TInput input) where TOutput : class where TInput : class;

    /// <summary>
    /// 비동기 암호 RPC 통신의 컨텍스트 정보
    /// </summary>
    public class RequestContext<TOutput> where TOutput : class
    {
        // 암호화된 요청 데이타
        public byte[] encryptedRequest;
        // 호출할 메소드 이름
        public string methodName;
        // 암호화 RPC 통신 초기화 메소드
        public encryptServiceMethod startMethod;
        // 암호화 RPC 통신 완료 메소드
        public encryptServiceMethodEnd endMethod;
        // IAsyncResult, 비동기 처리상 필요한 객체
        public IAsyncResult asyncResult;
        // 암호화된 Response를 복호화된 Response로 변환된 객체
        public byte[] decryptedResponse;
        // 재시도 횟수
        public int retryCount;

        /// <summary>
        /// Stores the first async result. RetryLastRequest overwrites asyncResult on every attempt,
        /// so the value set here lasts only until the first retry.
        /// </summary>
        public RequestContext(IAsyncResult ar)
        {
            this.asyncResult = ar;
        }
    }

    /// <summary>
    /// 비동기 암호 RPC 통신의 컨텍스트 정보
    /// </summary>
    /// <typeparam name="TOutput"></typeparam>
    /// <typeparam name="TService"></typeparam>
    public class RequestContextService<TOutput, TService> where TOutput : class where TService : class, new()
    {
        // 암호화된 요청 데이타
        public byte[] encryptedRequest;

        // 통신서비스 팩토리, 쓰레드 문제로 항상 새로 만들어야함.
        public WebServiceFacade<TService> webFacade;

        // 호출할 메소드 이름
        public string methodName;
        // 암호화 RPC 통신 초기화 메소드
        public MethodInfo startMethod;
        // 암호화 RPC 통신 완료 메소드
        public MethodInfo endMethod;
        // 암호화된 Response를 복호화된 Response로 변환된 객체
        public byte[] decryptedResponse;
        // 재시도 횟수
        public int retryCount;
    }
    #endregion //RequestContext

    #region 암호화 정보
    /// <summary>
    /// The single static symmetric provider. Its Key and IV are what InitializeCrypto sends to the
    /// server under RSA, and every request encryption and response decryption here uses this same
    /// instance. If it were replaced after InitializeCrypto, the server would hold a different key
    /// from the one used on the wire.
    /// </summary>
    private static SymmetricCryptography<System.Security.Cryptography.RijndaelManaged> cryptoProvider = new SymmetricCryptography<System.Security.Cryptography.RijndaelManaged>();
    // 현재 서버에 보낼 HTTP 헤더
    public static EShd _header = null;
    /// <summary>
    /// Backing store for XcSeed. It stays empty until someone assigns it; WaveManager reads it to
    /// compute the request hash.
    /// </summary>
    private static string _xc_seed = string.Empty;
    /// <summary>
    /// Stays DateTime.MinValue until InitializeCrypto records the current local time.
    /// </summary>
    private static System.DateTime _xc_updated = DateTime.MinValue;
    /// <summary>
    /// Holds only the server's public key once InitializeCrypto calls FromXmlString.
    /// InitializeSession encrypts with it too, so that method must not run before InitializeCrypto.
    /// </summary>
    private static System.Security.Cryptography.RSACryptoServiceProvider _rsaCrypto = new System.Security.Cryptography.RSACryptoServiceProvider();

    /// <summary>
    /// 서버의 공개키로 내부 키와 시퀀스 인잇 벡터를 암호화 시켜서 EShd 헤더 객체를 초기화한다.
    /// EShd는 HTTP 헤더로 전송된다.
    /// </summary>
    public static void InitializeCrypto(string serverRSAPubKey)
    {
        // 서버 공개키로 RSA 초기화화
        _rsaCrypto.FromXmlString(serverRSAPubKey);

        // 대칭키를 RSA 알고리즘을 이용해 암호화한다.
        byte[] encryptedKey = _rsaCrypto.Encrypt(cryptoProvider.Key, false);
        // 대칭키에서 사용하는 인잇 벡터를 다시 RSA 알고리즘을 이용해 암호화한다.
        byte[] encryptedIV = _rsaCrypto.Encrypt(cryptoProvider.IV, false);

        // A new header replaces the old one on every InitializeCrypto call. Any SId set earlier by
        // InitializeSession is lost, so the session has to be set again after re-initializing.
        _header = new EShd();
        _header.Signature = encryptedKey;
        _header.SignatureIV = encryptedIV;
        // Passing false to Encrypt selects PKCS#1 v1.5 padding, as for the key and IV. SId holds
        // the encrypted text "NotInitailize" until InitializeSession replaces it.
        _header.SId = _rsaCrypto.Encrypt(UTF8Encoding.UTF8.GetBytes("NotInitailize"), false);

        // Only the timestamp changes here; the seed string itself is left as it was.
        XcSeedUpdated = System.DateTime.Now;
    }

    /// <summary>
    /// session id를 설정하고 초기화단계면 false반환
    /// </summary>
    /// <param name="sessionId"></param>
    /// <returns></returns>
    public static bool InitializeSession(string sessionId)
    {
        // A null or empty id leaves the header untouched, so SId keeps its previous encrypted
        // value.
        if (string.IsNullOrEmpty(sessionId))
        {
            return false;
        }

        // Dereferences _header, which is null until InitializeCrypto has run.
        _header.SId = _rsaCrypto.Encrypt(UTF8Encoding.UTF8.GetBytes(sessionId), false);
        return true;
    }

    /// <summary>
    /// Plain static accessor. WaveManager passes this value to the platform hash function when
    /// building start and end requests.
    /// </summary>
    public static string XcSeed
    {
        get { return _xc_seed; }
        set { _xc_seed = value; }
    }

    /// <summary>
    /// Written by InitializeCrypto with DateTime.Now. Within this class nothing reads it.
    /// </summary>
    public static System.DateTime XcSeedUpdated
    {
        get { return _xc_updated; }
        set { _xc_updated = value; }
    }
    #endregion //암호화 정보
#region 비동기 암호 RPC 통신

    /// <summary>
    /// Encrypt and call service method and decrypt response. you must call this once in every 30min, after then xhash error will occurs.
    /// If hash error retry with this function.
    /// </summary>
    /// <typeparam name="TInput"></typeparam>
    /// <typeparam name="TOutput"></typeparam>
    /// <param name="service">service awaiting process request event data</param>
    /// <param name="syncMethod"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    public static RequestContext<TOutput> EncryptCall<TOutput, TInput>(
        System.Web.Services.Protocols.SoapHttpClientProtocol service, serviceMethod<TOutput, TInput> syncMethod
        , encryptServiceMethod startMethod, TInput input)
        where TOutput : class
        where TInput : class
    {
        // The input travels as XML bytes, encrypted with the shared provider, so the server must
        // decrypt with the key delivered in the header.
        byte[] inputBinary = GameKernel.XmlFacade.SerializeByte<TInput>(input);
        byte[] ret = cryptoProvider.Encrypt(inputBinary);

        // The remote operation is named by the sync delegate's method name. For example, passing
        // service.P_GAME_WAVE_ROUND_START sends the string "P_GAME_WAVE_ROUND_START".
        string methodName = syncMethod.Method.Name;

        // Starts the request immediately, with no callback and no state. The caller later waits on
        // the returned context's asyncResult.
        IAsyncResult ar = startMethod(ret, methodName, null, null);

        // The encrypted bytes, the name and the start delegate are all kept, so RetryLastRequest
        // can send the same request again without encrypting it a second time.
        var reqContext = new RequestContext<TOutput>(ar);
        reqContext.encryptedRequest = ret;
        reqContext.methodName = methodName;
        reqContext.startMethod = startMethod;

        return reqContext;
    }

    public static CoroutineExention.Coroutine<TOutput> EncryptCallServiceEx<TOutput, TInput, TService>(
        WebServiceFacade<TService> webFacade, serviceMethod<TOutput, TInput> syncMethod
        , encryptServiceMethod startMethod, encryptServiceMethodEnd endMethod, TInput input)
        where TOutput : class, new()
        where TInput : class
        where TService : class, new()
    {
        // The input is encrypted once, up front. Every attempt made from this context resends
        // these same bytes.
        byte[] inputBinary = GameKernel.XmlFacade.SerializeByte<TInput>(input);
        byte[] ret = cryptoProvider.Encrypt(inputBinary);

        var service = typeof(TService);
        // The bound delegates are reduced to their names and looked up again on TService by
        // reflection. The context then stores MethodInfo that can be invoked through webFacade.
        // GetMethod by name throws if TService overloads that name.
        MethodInfo startMethodInfo = service.GetMethod(startMethod.Method.Name);
        MethodInfo endMethodInfo = service.GetMethod(endMethod.Method.Name);

        string methodName = syncMethod.Method.Name;

        var reqContext = new RequestContextService<TOutput, TService>();
        reqContext.webFacade = webFacade;
        reqContext.encryptedRequest = ret;
        reqContext.methodName = methodName;
        reqContext.startMethod = startMethodInfo;
        reqContext.endMethod = endMethodInfo;

        // Runs the call as a RootScript coroutine and returns its handle at once. Callers yield on
        // .coroutine and then read .Value.
        return RootScript.StartWebServiceCall<TOutput, TService>(reqContext); 
    }

    /// <summary>
    /// Builds a default TOutput and stamps a result code into its o_result property by reflection.
    /// For example, passing C_UNKNOWN_ERROR yields an object whose o_result equals that code.
    /// </summary>
    private static T createOutputInstance<T>(int o_result) where T : class, new()
    {
        T decrypted = System.Activator.CreateInstance<T>();

        // Only a public property named exactly o_result is found; a field with that name does not
        // count.
        var result = typeof(T).GetProperty("o_result");

        if (result != null)
        {
            result.SetValue(decrypted, o_result, null);
        }
        else
        {
            // When the property is missing, the error is logged and the instance is still
            // returned, with all its members at their default values.
            Debug.LogError("output has no o_result " + typeof(T));
        }

        return decrypted;
    }

    /// <summary>
    /// Log prefix with retry count, output type and method. With retryCount 1, TOutput named o_x
    /// and method P_Y it gives "1:[o_x] [P_Y]".
    /// </summary>
    static string getReqestLogInfo<TOutput>(RequestContext<TOutput> reqContext) where TOutput : class, new()
    {
        return string.Format("{0}:[{1}] [{2}]", reqContext.retryCount, typeof(TOutput).Name, reqContext.methodName);
    }

    /// <summary>
    /// Same as getReqestLogInfo with the service type added. For example, "2:[Game] [o_x] [P_Y]".
    /// </summary>
    static string getRequestServiceLogInfo<TOutput, TService>(RequestContextService<TOutput, TService> reqContext) where TOutput : class, new() where TService : class, new()
    {
        return string.Format("{0}:[{1}] [{2}] [{3}]", reqContext.retryCount, typeof(TService).Name, typeof(TOutput).Name, reqContext.methodName);
    }

    /// <summary>
    /// 암호화 통신 실패시 retry 기능을 처리한다.
    /// 암호화 통신 실패시 응답/데이타 등이 null이다.
    /// 
    /// success
    /// encrypt -> transmit -> success -> decrypt
    /// fail
    ///   encrypt -> transmit -> network fail
    ///   encrypt -> transmit -> success -> decrypt -> load balancing fail
    ///   encrypt -> transmit -> success -> decrypt -> logic fail
    /// </summary>
    public static IEnumerator RetryLastRequest<TOutput>(RequestContext<TOutput> reqContext) where TOutput : class, new()
    {
        WebResponseErrorEventArgs webErrorParam = null;
        Exception unknownErrorParam = null;

        {
            // The count goes up before the attempt, so the first call logs 1.
            reqContext.retryCount++;

            // The seed refresh coroutine must finish before the request is sent again.
            yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

            try
            {
                // Starting the call can throw straight away. A WebException is wrapped for
                // HandleWebError; any other exception is kept as is.
                reqContext.asyncResult = reqContext.startMethod(reqContext.encryptedRequest, reqContext.methodName, null, null);
            }
            catch (System.Net.WebException ex)
            {
                XnLog.Log.write("" + getReqestLogInfo(reqContext), XnLog.Warning);
                webErrorParam = new WebResponseErrorEventArgs(ex);
            }
            catch (Exception ex)
            {
                XnLog.Log.write("" + getReqestLogInfo(reqContext), XnLog.Warning);
                unknownErrorParam = ex;
            }

            // The code waits for the response and ends the call only when starting it raised
            // nothing.
            if (webErrorParam == null && unknownErrorParam == null)
            {
                yield return new CoroutineExention.WaitAsyncResult(reqContext.asyncResult).coroutine;

                try
                {
                    if (reqContext.asyncResult != null)
                    {
                        MainThreadUser2.checkMainThread(reqContext.methodName + " is end");
                    }

                    // Exceptions from ending the call, from decryption or from XML parsing all
                    // reach the two catch blocks below. Any of them ends in the shared error
                    // handling after this block.
                    byte[] encrypted = reqContext.endMethod(reqContext.asyncResult);

                    byte[] binary = cryptoProvider.Decrypt(encrypted);

                    TOutput decrypted = XmlFacade.Deserialize<TOutput>(binary);

                    reqContext.decryptedResponse = encrypted;
                    yield break;
                }
                catch (System.Net.WebException ex)
                {
                    XnLog.Log.write("" + getReqestLogInfo(reqContext), XnLog.Warning);
                    webErrorParam = new WebResponseErrorEventArgs(ex);
                }
                catch (Exception ex)
                {
                    XnLog.Log.write("" + getReqestLogInfo(reqContext), XnLog.Warning);
                    unknownErrorParam = ex;
                }
            }

            var o = createOutputInstance<TOutput>((int)CommonProto.RESULT.C_UNKNOWN_ERROR);
            // The unknown error is checked before the web error. Each failure path sets only one
            // of them, and the final else exists for the case where neither is set.
            if (unknownErrorParam != null)
            {
                yield return RootScript.HandleUnknownError(unknownErrorParam);
            }
            else if (webErrorParam != null)
            {
                yield return RootScript.HandleWebError(webErrorParam);
            }
            else
            {
                Debug.LogError("webErrorParam, unknownErrorParam both null");
            }
        }

        yield break;
    }

    /// <summary>
    /// 암호화 통신 실패시 retry 기능을 처리한다.
    /// 암호화 통신 실패시 응답/데이타 등이 null이다.
    /// 
    /// success
    /// encrypt -> transmit -> success -> decrypt
    /// fail
    ///   encrypt -> transmit -> network fail
    ///   encrypt -> transmit -> success -> decrypt -> load balancing fail
    ///   encrypt -> transmit -> success -> decrypt -> logic fail
    /// </summary>
    public static IEnumerator RetryLastRequestService<TOutput, TService>(RequestContextService<TOutput, TService> reqContext) where TOutput : class, new() where TService : class, new()
    {
        WebResponseErrorEventArgs webErrorParam = null;
        Exception unknownErrorParam = null;
        {
            reqContext.retryCount++;

            yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

            var webFacade = reqContext.webFacade;
            // The start MethodInfo is invoked through the facade with the encrypted bytes, the
            // method name and a null callback and state. The coroutine's Value is the resulting
            // IAsyncResult.
            var coroutine = webFacade.Call<IAsyncResult>(reqContext.startMethod, reqContext.encryptedRequest, reqContext.methodName, null, null);
            yield return coroutine;
            IAsyncResult ar = coroutine.Value;
            float waitStarted = Time.realtimeSinceStartup;
            // Polls once per frame using real time, which is not affected by Time.timeScale. A
            // null async result skips the wait entirely.
            while (ar != null && !ar.IsCompleted && Time.realtimeSinceStartup - waitStarted < (int)(RootScript.MAX_WEB_WAIT_SECONDS * 0.6f))
            {
                yield return null;
            }

            try
            {
                if (ar != null)
                {
                    MainThreadUser2.checkMainThread(reqContext.methodName + " is end");
                }

                if(ar!=null)
                {
                    // Checks the wait above, up to 60% of MAX_WEB_WAIT_SECONDS, cut to whole seconds. For
                    // example, with 30 seconds it waits 18000 ms.
                    var isLioaded = ar.IsCompleted;
                    if(isLioaded)
                    {
                        XnLog.Log.write("RetryLastRequestService() " + getRequestServiceLogInfo(reqContext), XnLog.EscapeTime);
                    }
                    else
                    {
                        // The TimeoutException goes to the general catch below, so a timeout is
                        // reported through HandleUnknownError, not HandleWebError.
                        throw new System.TimeoutException("timeout");
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                webErrorParam = new WebResponseErrorEventArgs(ex);

                XnLog.Log.write("RetryLastRequestService() " + getRequestServiceLogInfo(reqContext), XnLog.Warning);
                XnLog.Log.write(ex.ToString(), XnLog.Warning);
            }
            catch (Exception ex)
            {
                unknownErrorParam = ex;

                XnLog.Log.write("RetryLastRequestService() " + getRequestServiceLogInfo(reqContext), XnLog.Warning);
                XnLog.Log.write(ex.ToString(), XnLog.Warning);
            }

            // The end method is called only when starting and waiting produced no error.
            if (webErrorParam == null && unknownErrorParam == null)
            {
                // The async result is passed to the end method through the facade, and the
                // coroutine's Value holds the encrypted response bytes.
                var coroutine2 = webFacade.Call<byte[]>(reqContext.endMethod, ar);
                yield return coroutine2;
                TOutput decrypted = null;

                try
                {
                    byte[] encrypted = coroutine2.Value;

                    byte[] binary = cryptoProvider.Decrypt(encrypted);

                    // After decryption this path decompresses the bytes into a string and then
                    // parses the XML. RetryLastRequest, by contrast, deserializes the decrypted
                    // bytes directly.
                    string decompressed = StringCompressExt.DecompressString(binary);
                    decrypted = Security.XmlFacade.LoadFromString<TOutput>(decompressed);

                    reqContext.decryptedResponse = encrypted;
                }
                catch (System.Net.WebException ex)
                {
                    webErrorParam = new WebResponseErrorEventArgs(ex);

                    XnLog.Log.write("RetryLastRequestService() " + getRequestServiceLogInfo(reqContext), XnLog.Warning);
                    XnLog.Log.write(ex.ToString(), XnLog.Warning);
                }
                catch (Exception ex)
                {
                    unknownErrorParam = ex;

                    XnLog.Log.write("RetryLastRequestService() " + getRequestServiceLogInfo(reqContext), XnLog.Warning);
                    XnLog.Log.write(ex.ToString(), XnLog.Warning);
                }
                // On success the parsed object is yielded as this iterator's last value and the
                // iterator ends. If parsing returns null without throwing, neither error field is
                // set, and the final branch logs that.
                if (decrypted != null) { yield return decrypted; yield break; }
            }

            if (unknownErrorParam != null)
            {
                yield return RootScript.HandleUnknownError(unknownErrorParam);
            }
            else if (webErrorParam != null)
            {                
                yield return RootScript.HandleWebError(webErrorParam);
            }
            else
            {
                Debug.LogError("webErrorParam, unknownErrorParam both null");
            }
        }
        yield break;
    }

#endregion //비동기 암호 RPC 통신
}

namespace Schema
{
	// CryptoFacade, as the inventory names it
	public class CryptoFacade : global::CryptoFacade { }
}
