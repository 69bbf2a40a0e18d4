/*
 * Difficulty row with a name key, a lobby background prefab and a BGM key. These three fields are
 * writable, unlike Index.
 */
using GameKernel;

/// <summary>
/// Table의 Record
/// </summary> 
public class Record_LevelDifficultyInfo : Record
{
    public readonly SecureInt Index = 0;
    public string DifficultyNameKey;
    public string PrefabLobbyBackground;
    public string BGMKey;
}
