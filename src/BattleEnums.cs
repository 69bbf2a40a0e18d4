/// <summary>
/// What an effect's dead-skill index names when no skill killed with it; the level's own effects
/// give 0, as every other direct CreateFormula_Effect call does.
/// </summary>
public enum eSkillPart
{
	Perferm = 0,
}

/// <summary>
/// Stage_Info records of the modes that start from no world-map stage. The asynchronous arena and
/// the friend match use 9001; the real-time arena's normal and league matches follow it.
/// </summary>
public enum StageIndex
{
	PVP_INDEX = 9002,
	PVP_LEAGUE_INDEX = 9003,
}
