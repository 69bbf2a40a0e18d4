using GameKernel;

/// <summary>
/// One page of the world map: the stages StartMapIndex..EndMapIndex of a difficulty.
/// </summary>
public class Record_WorldPart : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt PartSeq = 0;
    public readonly Player_Info.eDificulty Difficulty = Player_Info.eDificulty.eEasy;
    public readonly SecureInt StartMapIndex = 0;
    public readonly SecureInt EndMapIndex = 0;
    public readonly string PrefabName = string.Empty;
}
