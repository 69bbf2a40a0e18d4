/// <summary>
/// Names an effect listed in a hero record for preloading.
/// </summary>
public class Preload_Fx_Info
{
    public readonly string FxName;
}
