using System;
using System.Collections;

namespace CoroutineExention
{
	/// <summary>
	/// A root coroutine that ends once the asynchronous call has completed; yield its coroutine.
	/// </summary>
	public class WaitAsyncResult
	{
		public UnityEngine.Coroutine coroutine;

		public WaitAsyncResult(IAsyncResult asyncResult)
		{
			coroutine = RootScript.StartRootCoroutine(wait(asyncResult));
		}

		private static IEnumerator wait(IAsyncResult asyncResult)
		{
			while (asyncResult != null && !asyncResult.IsCompleted)
			{
				yield return null;
			}
		}
	}
}
