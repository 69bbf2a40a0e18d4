/*
 * AI tuning values for a hero: search radius, combo and skill-cast timing, cast chance, pattern
 * index.
 */
using GameKernel;

public class AI_Info
{
    public readonly SecureFloat TargetSearchRadius = 1.0f;
    public readonly SecureFloat ComboAttackCoolTime = 1;
    public readonly SecureFloat SkillCastCheckTime = 3;
    public readonly SecureInt SkillCastPercent = 50;

    public readonly SecureInt AIPatternIndex = -1;
}
