namespace Protocol_Item_Info
{
	public class Item_Info
	{
		/// <summary>
		/// Values of a hero's event_skill: None when no event buff skill applies.
		/// </summary>
		public static class eEvent_Skill_Flag
		{
			public const int None = 0;
		}
	}
}
