using System.Threading;
using UnityEngine;

/// <summary>
/// Reports code that should run on the main thread but does not. The main thread is the one that
/// first touches this class (the coroutines that call it).
/// </summary>
public static class MainThreadUser2
{
    private static readonly int mainThreadId = Thread.CurrentThread.ManagedThreadId;

    public static bool checkMainThread(string where)
    {
        if (Thread.CurrentThread.ManagedThreadId == mainThreadId)
        {
            return true;
        }
        Debug.LogError("not on main thread: " + where);
        return false;
    }
}
