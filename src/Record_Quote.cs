/*
 * Table record holding a quote text under an integer index.
 */
using System;
using GameKernel;

public class Record_Quote : IRecord
{
    public readonly SecureInt Index = 0;
    public readonly string Value = string.Empty;
}
