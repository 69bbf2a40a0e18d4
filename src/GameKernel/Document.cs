/*
 * Process-wide store kept in two static dictionaries: integers under string keys, and one object
 * per type key. Missing entries never throw: GetINT gives 0 and GetClass gives default(T), so an
 * unset key reads the same as a stored 0 or null.
 */
using System;
using System.Collections.Generic;

namespace GameKernel
{
	/// <summary>
	/// The application-wide blackboard: named integers and one shared instance per class.
	/// </summary>
	public static class Document
	{
		private static readonly Dictionary<string, int> s_values = new Dictionary<string, int>();
		private static readonly Dictionary<Type, object> s_classes = new Dictionary<Type, object>();

		public static void Set(string key, int value)
		{
			s_values[key] = value;
		}

		public static int GetINT(string key)
		{
			int value;
			return s_values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetClass<T>(T instance)
		{
			// The key is the compile-time T, not the instance's runtime type, so
			// SetClass<Base>(derived) is found only by GetClass<Base>(); a later call for the same
			// T replaces the earlier instance.
			s_classes[typeof(T)] = instance;
		}

		public static T GetClass<T>()
		{
			object instance;
			return s_classes.TryGetValue(typeof(T), out instance) ? (T)instance : default(T);
		}
	}
}
