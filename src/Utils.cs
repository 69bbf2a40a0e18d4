using System.Collections.Generic;

/// <summary>
/// Small helpers shared by the battle code.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Below this a length or size counts as zero.
	/// </summary>
	public const float Epsilon = 0.0001f;

	public static void Swap<T>(ref T a, ref T b)
	{
		T temp = a;
		a = b;
		b = temp;
	}

	/// <summary>
	/// Lets foreach walk the dictionary enumerator that a property hands out (Formula.statusEnumerator).
	/// </summary>
	public static Dictionary<K, V>.Enumerator GetEnumerator<K, V>(this Dictionary<K, V>.Enumerator i_enumerator)
	{
		return i_enumerator;
	}
}
