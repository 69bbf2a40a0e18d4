using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The build's settings: which service, market and version the client announces and where its
/// servers are. Read once from the text asset Resources/SystemValue.txt, one "name=value" a line
/// ('#' starts a comment); each name is a field below.
/// </summary>
public static class SystemValue
{
    public static string servicetype = string.Empty;
    public static string ssnGarena = string.Empty;
    public static string bundleid = string.Empty;
    public static string marketGarena = string.Empty;
    public static string marketCalsaria = string.Empty;
    public static string market = string.Empty;
    public static string version = string.Empty;
    public static string build = string.Empty;
    public static string garenaserver = string.Empty;
    public static string cdn_url = string.Empty;
    public static string CDN_Pach_Folder = string.Empty;
    public static string buffEventUrl = string.Empty;
    public static sbyte os;
    public static string os_ver = string.Empty;
    public static string device_info = string.Empty;
    // Web-service root (no trailing slash) until the service status answer gives one.
    public static string service_url = string.Empty;

    static SystemValue()
    {
        TextAsset settings = Resources.Load("SystemValue", typeof(TextAsset)) as TextAsset;
        if (settings == null)
        {
            Debug.LogError("SystemValue: Resources/SystemValue.txt not found");
            return;
        }

        foreach (string line in settings.text.Split('\n'))
        {
            string entry = line.Trim();
            int split = entry.IndexOf('=');
            if (entry.StartsWith("#") || split <= 0)
            {
                continue;
            }
            FieldInfo field = typeof(SystemValue).GetField(entry.Substring(0, split).Trim(), BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                Debug.LogWarning("SystemValue: unknown setting " + entry);
                continue;
            }
            field.SetValue(null, Convert.ChangeType(entry.Substring(split + 1).Trim(), field.FieldType));
        }
    }
}
