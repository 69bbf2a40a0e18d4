using System;
using System.Net;

/// <summary>
/// A transport failure of a web-service call: the WebException, its status and, when the server
/// answered, the HTTP status code (0 when no answer came).
/// </summary>
public class WebResponseErrorEventArgs : EventArgs
{
    public readonly WebException Exception;

    public WebResponseErrorEventArgs(WebException ex)
    {
        Exception = ex;
    }

    public WebExceptionStatus Status
    {
        get { return Exception.Status; }
    }

    public int StatusCode
    {
        get
        {
            var response = Exception.Response as HttpWebResponse;
            return response == null ? 0 : (int)response.StatusCode;
        }
    }
}
