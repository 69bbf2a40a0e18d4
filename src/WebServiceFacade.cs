/*
 * Wraps one generated web service client type and keeps its address and the shared header set. The
 * constructor and refreshService build a new client and copy CryptoFacade._header into its
 * EShdValue property when the type has one. They then point the client's Url at the base URL plus
 * the path chosen for the type. Call invokes a reflected client method, setting the header again
 * first. It returns the outcome as a CallResult whose Value rethrows any exception the method
 * raised.
 */
using UnityEngine;
using System;
using webservice;
using Lemon.Model.API;

public class WebServiceFacade<TService> where TService : class, new()
{
  private TService _service;

  /// <summary>
  /// Service o_result codes the callers name: the procedure's code plus an ordinal
  /// (WebServiceErrorCode.Procedure).
  /// </summary>
  public enum eServiceError
  {
    ARENA_PVP_RECORD_RESET_U_CHECK_WEEK = 221_600_001,
    PVP_OVER_MAX_REWARD_COUNT = 221_630_001,
  }

  public WebServiceFacade()
  {
    refreshService();
  }
  
  private static string getFullUrl (string baseUrl)
  {
    Type t = typeof(TService);
    string service = string.Empty;

    // Types are matched by simple name rather than identity, so any TService whose Name equals one
    // of these classes gets that path; the checks run in order and the first match wins.
    if (typeof(ErrorReport).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.errorReportServiceUrl);
    }

    if (typeof(Game).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.gameServiceUrl);
    }

    if (typeof(Mailbox).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.mailboxServiceUrl);
    }

    if (typeof(Auth).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.authServiceUrl);
    }

    if (typeof(Shop).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.shopServiceUrl);
    }

    if (typeof(Community).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.communityServiceUrl);
    }

    if (typeof(Quest).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.questServiceUrl);
    }

    if (typeof(Arena).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.arenaServiceUrl);
    }

    if (typeof(Ranking).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.rankingServiceUrl);
    }

    if (typeof(Device).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.deviceServiceUrl);
    }

    if (typeof(Cash).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.cashServiceUrl);
    }

    if (typeof(Clan).Name.Equals(t.Name))
    {
      return string.Format("{0}/{1}", baseUrl, WebFacade.clanServiceUrl);
    }

    // When no name matches, the error is logged and the client still gets a Url built from the
    // base alone.
    Debug.LogError(string.Format("InvalidUrl : {0} baseUrl : {1}", t.Name, baseUrl));
    return string.Format("{0}/{1}", baseUrl, service);
  }
  
  public TService Service
  {
    get
    {
      return this._service;
    }
  }

  /// <summary>
  /// What a Call gave: Value is the method's return value, or throws what the method threw.
  /// </summary>
  public class CallResult<TResult>
  {
    private readonly TResult value;
    private readonly Exception error;

    public CallResult(TResult value, Exception error)
    {
      this.value = value;
      this.error = error;
    }

    public TResult Value
    {
      get
      {
        // A stored error is thrown on every read of Value; the default TResult is returned only
        // when no error was captured.
        if (error != null)
          throw error;
        return value;
      }
    }
  }

  /// <summary>
  /// Runs one method of the service (found by reflection, e.g. a Begin or End of its calls) with
  /// these arguments, at once; the outcome is in the result's Value.
  /// </summary>
  public CallResult<TResult> Call<TResult>(System.Reflection.MethodInfo method, params object[] args)
  {
    // A facade made before InitializeCrypto (the user login) still sends the current header.
    System.Reflection.PropertyInfo header = typeof(TService).GetProperty("EShdValue");
    if (header != null && CryptoFacade._header != null)
      header.SetValue(this._service, CryptoFacade._header, null);
    try
    {
      // Only exceptions raised inside the invoked method arrive wrapped in
      // TargetInvocationException, and those are unwrapped into the result; argument or cast
      // failures propagate out of Call itself.
      return new CallResult<TResult>((TResult)method.Invoke(this._service, args), null);
    }
    catch (System.Reflection.TargetInvocationException ex)
    {
      return new CallResult<TResult>(default(TResult), ex.InnerException);
    }
  }
  
  
  public void refreshService() 
  {
    // Each refresh replaces the client, so a Service reference taken earlier keeps its old header
    // and Url.
    this._service = new TService();
    
    Type serviceType = typeof(TService);
    System.Reflection.PropertyInfo pinfo = serviceType.GetProperty("EShdValue");
    if (pinfo != null)
    {
      // Copies whatever header reference exists now, even null; Call later sets the header only
      // once one exists.
      pinfo.SetValue(this._service, CryptoFacade._header, null);
    }

    System.Reflection.PropertyInfo urlPinfo = serviceType.GetProperty("Url");
    // With an empty base URL the client keeps its own default Url. Url is used without a null
    // check, so TService must declare that property whenever a base is set.
    if (!string.IsNullOrEmpty(WebFacade.ServiceBaseUrl)) {
      urlPinfo.SetValue(this._service, getFullUrl(WebFacade.ServiceBaseUrl), null);
    }
  }
}
