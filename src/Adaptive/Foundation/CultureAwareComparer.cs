/*
 * A serializable string comparer that orders and equates strings through a culture's CompareInfo,
 * with an option to ignore case. Compare deals with reference-equal and null arguments first and
 * hands the rest to CompareInfo. Equals(string, string) is defined as Compare returning zero, and
 * both hash methods read the same case flag, so strings that compare equal also hash alike.
 */
using UnityEngine;
using System;

namespace Adaptive.Foundation
{
[Serializable]
internal sealed class CultureAwareComparer : System.StringComparer
{
	public override int Compare(String x, String y)
	{
		int retval = 0;

		// Reference equality also covers two nulls, so they compare equal. Otherwise a null sorts
		// before any string.
		if (object.ReferenceEquals(x,y))
		{
			retval = 0;
		}
		else if (x == null)
		{
			retval = -1;
		}
		else if (y == null)
		{
			retval = 1;
		}
		else
		{
			retval = _compareInfo.Compare(x,y,_ignoreCase ? System.Globalization.CompareOptions.IgnoreCase : System.Globalization.CompareOptions.None);
		}

		return retval;
	}

	public override bool Equals(object obj)
	{
		CultureAwareComparer comparer = null;
		bool retval = false;

		comparer = obj as CultureAwareComparer;
		// Two comparers count as equal when they share the case flag; their cultures are not
		// compared.
		retval = comparer != null && this._ignoreCase == comparer._ignoreCase;

		return retval;
	}

	public override bool Equals(String x, String y)
	{
		bool retval = false;

		retval = (Compare(x,y)==0);
	
		return retval;
	}

	public override int GetHashCode()
	{
		int retval = 0;

		retval = _compareInfo.GetHashCode();
		if (_ignoreCase)
		{
			retval = ~retval;
		}

		return retval;
	}

	public override int GetHashCode(String obj)
	{
		int retval = 0;

		if (obj == null)
		{
			throw new ArgumentNullException("obj");
		}

		// When case is ignored, every string gets the CompareInfo's own hash, so strings that
		// differ only in case still hash alike. In case-sensitive mode the string's ordinary hash
		// is used.
		if (_ignoreCase)
		{
			retval = _compareInfo.GetHashCode();
		}
		else
		{
			retval = obj.GetHashCode();
		}

		return retval;
	}

	public static System.Globalization.CultureInfo defaultCulture = new System.Globalization.CultureInfo("en-US");

	internal CultureAwareComparer(System.Globalization.CultureInfo culture, bool ignoreCase)
	{
		_compareInfo = culture.CompareInfo;
		_ignoreCase = ignoreCase;
	}

	private System.Globalization.CompareInfo _compareInfo;
	private bool _ignoreCase;
}

}
