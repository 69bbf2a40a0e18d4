/*
 * Groups boss drop rewards under an Index. Each reward has only an icon and an item name, and
 * neither has an initializer.
 */
using GameKernel;

public class Record_GuildGiantBossDropRewardGroup : Record
{
    public readonly SecureInt Index = 0;
    public GuildGiantBossDropReward[] RecordReward;
}

public class GuildGiantBossDropReward
{
    public readonly string Icon;
    public readonly string ItemName;
}
