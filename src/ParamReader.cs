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
			// The stored value's type is logged only when the index is in range and the value is not null.
			Debug.LogWarning(ToString() + " " + e.ToString() + " Index : " + i_iIndex + " " + (m_params != null && i_iIndex >= 0 && i_iIndex < m_params.Length && m_params[i_iIndex] != null ? m_params[i_iIndex].GetType().ToString() : "null"));
		}
		
		return i_defaultValue;
	}
}
