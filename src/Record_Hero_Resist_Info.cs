/*
 * Per-hero resistance table rows, where each Resist_Info gives a rate, a cap and a type-skill
 * block for one element type.
 */
using System;
using GameKernel;

public class Resist_Info
{
    public readonly Hero_Formula_Info.eType Type = Hero_Formula_Info.eType.Ice;
    public readonly SecureFloat ResistRate = 1.0f;
    public readonly SecureFloat MaxResistRate = 0.8f;
    public readonly SecureFloat TypeSkillBlock = 0;
}

public class Record_Hero_Resist_Info : IRecord
{
    public readonly SecureInt Index = 0;
    public Resist_Info[] ResistInfoList;
}
