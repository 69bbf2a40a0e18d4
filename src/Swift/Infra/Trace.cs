/*
 * Writes log lines to the Unity console with a "[Swift]" prefix, either as ordinary entries or as
 * errors.
 */
namespace Swift.Infra
{
    /// <summary>The runtime's log lines.</summary>
    public static class Trace
    {
        public static void WriteLine(string message)
        {
            UnityEngine.Debug.Log("[Swift] " + message);
        }

        public static void Fail(string message)
        {
            UnityEngine.Debug.LogError("[Swift] " + message);
        }
    }
}
