/// <summary>
/// Result codes shared by every service: S_OK is the o_result of a success; C_UNKNOWN_ERROR is set by
/// the client when a call failed before any answer could be read.
/// </summary>
public class CommonProto
{
    public enum RESULT
    {
        S_OK = 0,
        C_UNKNOWN_ERROR = -1,
    }
}
