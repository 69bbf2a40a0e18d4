/// <summary>
/// One attacker from the arena battle history: the record, the hero shown for them and their name.
/// </summary>
public class Revenge_User
{
	public arena_battle_record battle_record;
	public HeroInfo Hero;
	public string UserName = string.Empty;
}
