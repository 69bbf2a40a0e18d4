using GameKernel;

/// <summary>
/// InifiniteWave에서 사용
/// </summary>
public class Record_InfiniteWave_info : Record
{
    /// <summary>
    /// Nested entries listing heroes to load for this wave.
    /// </summary>
    public class Load_Info
    {        
        public readonly SecureInt Index = 0;
    }

    public class Unload_Info
    {
        public readonly SecureInt Index = 0;
        /// <summary>
        /// unloadType is stored as an int and is not mapped to an enum here.
        /// </summary>
        public readonly SecureInt unloadType = 0;
    }

    public readonly SecureInt Index = 0; // 웨이브 번호
    
    /// <summary>new로 받은 히어로 번호</summary>
    public Load_Info[] loadHeros;

    /// <summary>해당 웨이브의 미리 로딩 된 히어로 제거 번호</summary>
    public Unload_Info[] unloadHeros;
}
