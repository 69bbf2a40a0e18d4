/*
 * Holds status fields (Code, Url, Msg, ext) and builds the status address from a localized
 * template chosen by SystemValue.servicetype.
 */
using JsonFx.Json;
using UnityEngine;

public class Protocol_Garena_ServiceStatus
{
	#region 参数

	public string Code = string.Empty;
	public string Url = string.Empty;
	public string Msg = string.Empty;
	public string ext = string.Empty;

	#endregion

	#region 函数

	public Protocol_Garena_ServiceStatus ()
	{
	}

	public static string GetUrl()
	{
		string url;
	
		// Each service type has its own template key.
		url = string.Format("System.garena.protocol.{0}.ServiceStatus", SystemValue.servicetype);
		// Placeholders {0} to {3} take ssnGarena, bundleid, marketGarena and version, in that
		// order.
		url = string.Format(LocaleString.Find(url), SystemValue.ssnGarena, SystemValue.bundleid, SystemValue.marketGarena, SystemValue.version);
		DebugEditor.Log(url);

		return url;
	}
	#endregion
}

// The same status and address, as the service status panel names it
public class Protocol_Calsaria_ServiceStatus : Protocol_Garena_ServiceStatus { }
