/*
 * Resolves localized text by key from the locale string table and formats numbers with units.
 * SetLocale records the locale key and registers a NumberToString implementation through Document,
 * and GetNumberString uses whichever one was registered.
 */
using System;
using UnityEngine;
using GameKernel;

public class LocaleString : IRecord
{
    public readonly string Index = "no index";
    public readonly string Value = "no value";

    public static string Locale { get; private set; }
    public static void SetLocale(string localeKey)
    {
        Locale = localeKey;

        // Only "KOR" selects Korean units. Every other key, including unknown ones, gets the
        // English K, M and G suffixes.
        switch (localeKey)
        {
            case "KOR":
                Document.SetClass<NumberToString>(new NumberToKorean());
                break;

            default:
                Document.SetClass<NumberToString>(new NumberToEnglish());
                break;
        }
    }

    public static string Find(String key)
    {
        LocaleString cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_LocaleString, key) as LocaleString;
        if (cc == null)
        {
            return "(MISSING)" + key;
        }
        // Stored text holds a literal backslash-n pair, which is turned into a real line break
        // here.
        return cc.Value.Replace("\\n","\n");
    }

    public static bool Has(String key)
    {
        LocaleString cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_LocaleString, key) as LocaleString;
        return !(cc == null);
    }

    public static string GetNumberString(int value)
    {
        return Document.GetClass<NumberToString>().ToString(value);
    }
}

public static class LocaleStringExtention
{
    public static string ToLocaleString(this String key)
    {
        LocaleString cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_LocaleString, key) as LocaleString;

        if (cc == null)
        {
            // Unlike LocaleString.Find, this missing marker omits the key.
            return "(MISSING)";
        }

        return cc.Value.Replace("\\n", "\n");
    }
}

public abstract class NumberToString
{
    public abstract string ToString(int value);

    /// <summary>
    /// Computes an integer power by repeated multiplication, and exponents below 1 give 1. The
    /// largest unit used, 1000 to the third, still fits in an int.
    /// </summary>
    protected int pow(int value, int pow)
    {
        if (pow < 1)
            return 1;
        int ret = 1;
        for(int i=0;i<pow;++i)
        {
            ret *= value;
        }
        return ret;
    }
}

class NumberToKorean : NumberToString
{
    /// <summary>
    /// These entries are filled by LocaleString.Find when the class is first used, so the locale
    /// table must already be loaded by then. The empty entry is the unit for values below ten
    /// thousand.
    /// </summary>
    static string[] words = new string[]
    {
        "",
		LocaleString.Find("Common.TenThousand"),
        LocaleString.Find("Common.oneHundredMillion"),
    };
    
    public override string ToString(int value)
    {
        if (value < 0)
            return value.ToString();

        // Tries the largest unit first and divides by the first unit not above the value: 123456
        // gives 12.3456, printed as "12.35" with the ten-thousand word. 0 matches no unit and
        // prints as "0".
        for (int i = words.Length - 1; i >= 0; --i)
        {
            int u = pow(10000, i);
            if (u > value)
                continue;
            Debug.Log("to string "+value+" "+u);
            float picked = (float)((double)value / (double)u);
            return string.Format("{0:#.##}{1}", picked, words[i]);
        }
        return value.ToString();
    }
}

class NumberToEnglish : NumberToString
{
    static string[] words = new string[] {
        "",
        "K",
        "M",
        "G",
    };

    public override string ToString(int value)
    {
        if (value < 0)
            return value.ToString();

        // Runs the same search over powers of 1000 and prints two fixed decimals: 1500 gives
        // "1.50K" and 999 gives "999.00", while negatives print plainly.
        for( int i=words.Length-1; i>= 0; --i)
        {
            int u = pow(1000, i);
            if (u > value)
                continue;
            float picked = (float)((double)value / (double)u);
            return string.Format("{0:0.00}{1}", picked, words[i]);
        }
        return value.ToString();
    }
}
