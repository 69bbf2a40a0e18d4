using System;
using UnityEngine;

/// <summary>
/// Reads positional arguments with a fallback default value.
/// </summary>
internal class ParamReader
{
	private object[] m_params;
	
	public ParamReader(params object[] i_listParams)
	{
		m_params = i_listParams;
	}
	
	public T GetValue<T>(int i_iIndex, T i_defaultValue = default(T))
	{
		try
		{
			// An out-of-range index or a wrong type returns the default after logging a warning.
			T castingResult = (T)m_params.GetValue(i_iIndex);
			return castingResult;
		}
		catch (Exception e)
		{
			// With an out-of-range index, this indexing throws again from inside the catch.
			Debug.LogWarning(ToString() + " " + e.ToString() + " Index : " + i_iIndex + " " + m_params[i_iIndex].GetType());
		}
		
		return i_defaultValue;
	}
}
