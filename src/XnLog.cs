using UnityEngine;

/// <summary>
/// Network log: write(text, level) goes to the Unity log, warnings as warnings.
/// </summary>
public class XnLog
{
    public const int Info = 0;
    public const int EscapeTime = 1;
    public const int Warning = 2;

    public static readonly XnLog Log = new XnLog();

    public void write(string text, int level)
    {
        if (level == Warning)
        {
            Debug.LogWarning(text);
        }
        else
        {
            Debug.Log(text);
        }
    }
}
