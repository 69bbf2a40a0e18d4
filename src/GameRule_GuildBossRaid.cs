namespace GameRule_GuildBossRaid
{
	/// <summary>
	/// Rules of the guild giant boss raid; periods are counted in hours.
	/// </summary>
	public static class GuildBossRaidRule
	{
		public const int HoursOfDay = 24;
	}
}
