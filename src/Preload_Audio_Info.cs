/// <summary>
/// Names an audio clip listed in a hero record for preloading.
/// </summary>
public class Preload_Audio_Info
{
    public readonly string AudioName;
}
