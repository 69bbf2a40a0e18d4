/*
 * Table record pairing an index with a hero index, level and strengthen value.
 */
using System;
using GameKernel;

public class Record_Hero_Example : IRecord
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt HeroIndex = 0;
    public readonly SecureInt Level = 0;
    public readonly SecureInt Strengthen = 0;
}
