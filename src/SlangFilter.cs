/*
 * Keeps one shared list of lowercased banned words and checks or masks text against it. Initialize
 * must run first: the list starts empty, and with no words every text passes unchanged. Calling
 * Initialize again reloads the list from scratch. Both checks lowercase the input with invariant
 * rules and search for each word as a plain substring.
 */
using System.Collections.Generic;
using System.Text;
using GameKernel;

/// <summary>
/// Banned words from Table_Slang_Info, read by Initialize; matching ignores case.
/// </summary>
public class SlangFilter
{
	static SlangFilter _instance;
	List<string> m_SlangList = new List<string>();

	public static SlangFilter instance
	{
		get
		{
			// Created on first use; the getter takes no lock.
			if (_instance == null)
				_instance = new SlangFilter();
			return _instance;
		}
	}

	public void Initialize()
	{
		m_SlangList.Clear();
		TableBase table = GameDatabase.FindTable("Table_Slang_Info");
		if (table == null)
			return;

		foreach (var record in table.Values)
		{
			Record_Slang slang = record as Record_Slang;
			if (slang != null && string.IsNullOrEmpty(slang.Value) == false)
				m_SlangList.Add(slang.Value.ToLowerInvariant());
		}
	}

	public bool IsFiltered(string i_text)
	{
		if (string.IsNullOrEmpty(i_text))
			return false;

		string text = i_text.ToLowerInvariant();
		foreach (string slang in m_SlangList)
		{
			if (text.Contains(slang))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Each banned word in the text becomes as many i_mask characters as it has letters.
	/// </summary>
	public string ReplaceFiltered(string i_text, char i_mask)
	{
		if (string.IsNullOrEmpty(i_text))
			return i_text;

		string text = i_text.ToLowerInvariant();
		StringBuilder result = new StringBuilder(i_text);
		foreach (string slang in m_SlangList)
		{
			// Matches of one word never overlap, because each search resumes after the previous
			// match. Positions found in the lowercased copy are masked in the original text.
			for (int at = text.IndexOf(slang, System.StringComparison.Ordinal); at >= 0; at = text.IndexOf(slang, at + slang.Length, System.StringComparison.Ordinal))
			{
				for (int i = 0; i < slang.Length; i++)
					result[at + i] = i_mask;
			}
		}
		return result.ToString();
	}
}
