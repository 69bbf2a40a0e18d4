/*
 * Monthly reward row with a description key, a reward count and a medal rank, plus a medal sprite
 * name that defaults to "no".
 */
using System;
using GameKernel;

/// <summary>
/// 아레나 넷 월간 보상 
/// </summary>
public class Record_ArenaNetLeagueMonthReward : Record
{
    public readonly SecureInt Index = 0;
    public readonly string DescKey = string.Empty;
    public readonly SecureInt RewardCount = 0;
    public readonly SecureInt MedalRank = 0;
    public readonly string MedalSprite = "no";
}
