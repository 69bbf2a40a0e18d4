/*
 * Keeps one shared session header and re-issues asynchronous Begin/End service calls.
 * InitializeCrypto creates the header and InitializeSession later replaces its session id, so the
 * first must run before the second. A RequestContext stores what a call needs to run again: the
 * input, the Begin and End delegates and the first call's async result. RetryLastRequest and its
 * one-way twin start the call anew and yield the pending result to the coroutine driver. They then
 * yield either the End method's output or a fresh output marked with the web-exception code.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net;

public class PlainTextFacade
{
  /// <summary>
  /// Static and shared by every caller; null until InitializeCrypto runs.
  /// </summary>
  public static Shd _header;
	
  public static void InitializeCrypto(string sessionNo)
  {
    _header = new Shd();
    _header.SId = sessionNo;
  }
	
  /// <summary>
  /// Rejects null or empty ids and keeps the old id; otherwise it overwrites the id on the header
  /// that InitializeCrypto made, so that header must already exist.
  /// </summary>
  public static bool InitializeSession(string sessionId)
  {
    if (string.IsNullOrEmpty(sessionId))
    {
      return false;
    }
    _header.SId = sessionId;

    return true;
  }

  public delegate IAsyncResult plainTextServiceMethod<TInput>(TInput input, AsyncCallback callback, object asyncState);
  public delegate IAsyncResult plainTextOnewayServiceMethod(AsyncCallback callback, object asyncState);
  public delegate TOutput plainTextServiceMethodEnd<TOutput>(IAsyncResult asyncResult);

  public delegate TOutput serviceMethod<TOutput, TInput>(TInput input)
    where TOutput : class  // http://stackoverflow.com/questions/9174023/why-do-those-constraints-make-this-compile
    where TInput : class;

  /// <summary>
  /// Builds an output when no response exists. The code is written into a public o_result property
  /// by reflection; a type without that property is logged and returned with its default values.
  /// </summary>
  private static T createOutputInstance<T>(int o_result) where T : class, new()
  {
    T output = new T();
    var p = typeof(T).GetProperty("o_result");
    if (p != null)
    {
      p.SetValue(output, o_result, null);
    }
    else
    {
      Debug.LogError("output has no o_result " + typeof(T));
    }
    return output;
  }
  
  public class RequestContext<TOutput, TInput> where TOutput : class where TInput : class
  {
    public TInput inputObj;
    public plainTextServiceMethod<TInput> startMethod;
    public plainTextServiceMethodEnd<TOutput> endMethod;
    public IAsyncResult asyncResult;
    public int retryCount;

    public RequestContext(IAsyncResult ar)
    {
      this.asyncResult = ar;
    }
  }

  public class RequestContextOneWay<TOutput> where TOutput : class
  {
    public plainTextOnewayServiceMethod startMethod;
    public plainTextServiceMethodEnd<TOutput> endMethod;
    public IAsyncResult asyncResult;
    public int retryCount;

    public RequestContextOneWay(IAsyncResult ar)
    {
      this.asyncResult = ar;
    }
  }

  /// <summary>
  /// Log tag; for example, retryCount 2 with output type Foo and input type Bar gives "2:[Foo]
  /// [Bar]".
  /// </summary>
  static string getReqestLogInfo<TOutput, TInput> (RequestContext<TOutput, TInput> reqContext)
    where TOutput : class, new()
    where TInput : class
  {
    return string.Format("{0}:[{1}] [{2}]", reqContext.retryCount, typeof(TOutput).Name, typeof(TInput).Name);
  }

  static string getOneWayReqestLogInfo<TOutput> (RequestContextOneWay<TOutput> reqContext)
    where TOutput : class, new()
  {
    return string.Format("{0}:[{1}]", reqContext.retryCount, typeof(TOutput).Name);
  }

  public static IEnumerator RetryLastRequest<TOutput, TInput> (RequestContext<TOutput, TInput> reqContext)
    where TOutput : class, new()
    where TInput : class
  {
    TryCatchInvoker invoker = new TryCatchInvoker();

    TOutput output;
    bool isBreaked;
    WebException wex;
    Exception ex;

    // The callback is null and the first call's AsyncState is passed again, so the retried call
    // carries the same state object.
    IAsyncResult result = invoker.Execute(() =>
                                          reqContext.startMethod(reqContext.inputObj, null, reqContext.asyncResult.AsyncState), out wex, out ex);

    // Hands the pending call to the coroutine driver, which resumes this method afterwards.
    yield return result;

    // Important: check break after each "yield return"
    output = invoker.CheckIfBreak(out isBreaked, out wex, out ex) ?
      createOutputInstance<TOutput>(G.OperationResult.WEB_EXCEPTION) : reqContext.endMethod(result);
    // The second yielded value is the outcome; callers read it from Current after the second
    // MoveNext.
    yield return output;
  }

  public static IEnumerator RetryLastOneWayRequest<TOutput> (RequestContextOneWay<TOutput> reqContext)
    where TOutput : class, new()
  {
    TryCatchInvoker invoker = new TryCatchInvoker();

    TOutput output;
    bool isBreaked;
    WebException wex;
    Exception ex;
    
    // Same steps as the two-way retry, but the Begin delegate takes no input.
    IAsyncResult result = invoker.Execute(() =>
                                          reqContext.startMethod(null, reqContext.asyncResult.AsyncState), out wex, out ex);

    yield return result;
    
    // Important: check break after each "yield return"
    output = invoker.CheckIfBreak(out isBreaked, out wex, out ex) ?
      createOutputInstance<TOutput>(G.OperationResult.WEB_EXCEPTION) : reqContext.endMethod(result);
    yield return output;
  }
}
