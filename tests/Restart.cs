using System;
using System.Reflection;
using UnityEngine;

/// <summary>A start of the program as a new process has it, for tests that start it more than once in one process.</summary>
static class Restart
{
	/// <summary>
	/// EngineHost.Reset empties the engine; the game's own static fields (singletons, sessions, locks, the platform bridge's
	/// bound instances) go back to their first values, as in a new process, once the host's Program.Setup has set the paths
	/// that their initializers read.
	/// </summary>
	internal static void Program(string root, string data)
	{
		EngineHost.Reset();
		global::Program.Setup(root, data);
		foreach (Type type in typeof(Patcher).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			// The initializers of the static fields (readonly ones too) run again.
			if (type.TypeInitializer != null) type.TypeInitializer.Invoke(null, null);
		}
	}
}
