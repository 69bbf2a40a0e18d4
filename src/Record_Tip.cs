using System;
using GameKernel;

/// <summary>
/// Table record holding a tip text with its index and appearance weight.
/// </summary>
public class Record_Tip : IRecord
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt AppearWeight = 100;
    public readonly string Value = string.Empty;
}
