using System;
using System.Net;

/// <summary>
/// Runs a call and keeps the exception it threw instead of letting it out, so that a coroutine can
/// yield the result and check afterwards whether the call broke.
/// </summary>
public class TryCatchInvoker
{
    private WebException webException;
    private Exception exception;

    public T Execute<T>(Func<T> call, out WebException wex, out Exception ex)
    {
        T result = default(T);
        webException = null;
        exception = null;
        try
        {
            result = call();
        }
        catch (WebException e)
        {
            webException = e;
        }
        catch (Exception e)
        {
            exception = e;
        }
        wex = webException;
        ex = exception;
        return result;
    }

    public bool CheckIfBreak(out bool isBreaked, out WebException wex, out Exception ex)
    {
        wex = webException;
        ex = exception;
        isBreaked = wex != null || ex != null;
        return isBreaked;
    }
}
