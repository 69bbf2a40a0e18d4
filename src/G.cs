/// <summary>
/// Client-side result codes put in o_result when no answer was read.
/// </summary>
public static class G
{
    public static class OperationResult
    {
        // The request-failed code that HodWebServiceHelper shows (HODResponse.Code.Web_Request_Fail).
        public const int WEB_EXCEPTION = -999999;
    }
}
