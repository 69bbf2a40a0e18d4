using GameKernel;

/// <summary>
/// Table of Record
/// </summary>
public class Record_Loading_Info : Record
{
    /// <summary>
    /// Type decides which fields apply: BackgroundName for background, the Hero fields for hero.
    /// </summary>
    public enum eType { background = 0, hero }

    public readonly SecureInt Index					= 0; // Key
    /// <summary>
    /// This is a relative weight, with 100 as the default when the table omits it.
    /// </summary>
    public readonly SecureInt AppearWeight          = 100; // 등장 확률
    public readonly eType Type;

    public readonly string BackgroundName           = "loading_back";	// eType.background
    public readonly string HeroPrefix               = string.Empty;	// eType.hero
    public readonly string HeroName                 = string.Empty;	// eType.hero
    public readonly string HeroDesc                 = string.Empty;	// eType.hero
	/// <summary>
	/// The default grade of 6 applies when a hero entry leaves it out.
	/// </summary>
	public readonly SecureInt HeroGrade				= 6;			// eType.hero
}
