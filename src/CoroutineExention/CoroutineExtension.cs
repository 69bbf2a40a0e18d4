/*
 * Lets a coroutine report a typed result. The extension starts a wrapper routine that steps the
 * given enumerator and passes its yields on to Unity. It stops at the first yield whose type is
 * exactly ReturnType, or at a thrown exception, which Value then rethrows.
 */
using System.Collections;
using UnityEngine;

namespace CoroutineExention
{
	public static class MonoBehaviorExt
	{
		public static Coroutine<ReturnType> StartCoroutine<ReturnType>(this MonoBehaviour obj, IEnumerator coroutine)
		{
			Coroutine<ReturnType> result = new Coroutine<ReturnType>();
			result.coroutine = obj.StartCoroutine(result.InternalRoutine(coroutine));
			return result;

		}
	}

	public class Coroutine<ReturnType>
	{
		private ReturnType returnVal;
		private System.Exception exeption;
		public UnityEngine.Coroutine coroutine;
		public Coroutine()
		{
		}
		public ReturnType Value
		{
			get
			{
				if (exeption != null)
					throw exeption;
				return returnVal;
			}
		}

		public IEnumerator InternalRoutine(IEnumerator coroutine)
		{
			while (true)
			{
				try
				{
					if (!coroutine.MoveNext())
						yield break;
				}
				catch (System.Exception ex)
				{
					this.exeption = ex;
					yield break;
				}

				object yielded = coroutine.Current;
				// The type must match exactly, so a subclass of ReturnType is passed on to Unity
				// instead of being captured.
				if (yielded != null && yielded.GetType() == typeof(ReturnType))
				{
					returnVal = (ReturnType)yielded;
					yield break;
				}
				else
				{
					yield return coroutine.Current;
				}
			}
		}
	}
}
