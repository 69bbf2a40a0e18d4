/*
 * Network play settings keyed by Index, with NetPlayerSendLatency defaulting to 0.1.
 */
using GameKernel;

public class Record_Networkplay_Environment_Info : Record
{
    public enum NetworkPlayMode
    {
        ArenaNet = 1,
    }
    public readonly SecureInt	Index					= 0; // Key
    public readonly SecureFloat	NetPlayerSendLatency	= 0.1f;
}
