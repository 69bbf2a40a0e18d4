/*
 * Looks up tuning values by key, first in the console value table and then in the pre-console
 * table, and returns a number, a string, or whether the key exists.
 */
using System;
using GameKernel;

public class ConsoleValue : IRecord
{
    public readonly float Value = 0 ;
    public readonly string Index = "no index";
    public readonly string StringValue = "no value";
    /// <summary>
    /// Returns the record's Value. A key absent from both tables gives 0, so only Has can tell a
    /// missing key from a stored zero.
    /// </summary>
    public static float Find(String key)
    {
        ConsoleValue cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Console_Value, key) as ConsoleValue;
        if (cc == null)
        {
            cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_PreConsole_Value, key) as ConsoleValue;
            if (cc == null)
            {
                return 0;
            }
        }
        return cc.Value;
    }
    /// <summary>
    /// A key absent from both tables returns "(MISSING)" followed by the key instead of null.
    /// </summary>
    public static string Find_StringValue(String key)
    {
        ConsoleValue cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Console_Value, key) as ConsoleValue;
        if (cc == null)
        {
            cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_PreConsole_Value, key) as ConsoleValue;
            if (cc == null)
            {
                return "(MISSING)" + key;
            }
        }
        return cc.StringValue;
    }

    public static bool Has(String key)
    {
        ConsoleValue cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Console_Value, key) as ConsoleValue;
        if (cc == null)
        {
            cc = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_PreConsole_Value, key) as ConsoleValue;
        }

        return !(cc == null);
    }

}
