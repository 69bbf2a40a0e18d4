/// <summary>
/// Holds the service root URL, read from SystemValue.service_url when the type initializes, and
/// each web service's relative path; WebServiceFacade joins the root and a path to address a
/// client.
/// </summary>
public class WebFacade
{
  public static string ServiceBaseUrl { get; set; } = SystemValue.service_url;

  public static string gameServiceUrl = "Service/v25/Game.asmx";
  public static string mailboxServiceUrl = "Service/v22/Mailbox.asmx";
  public static string authServiceUrl = "Service/v25/Auth.asmx";
  public static string shopServiceUrl = "Service/v22/Shop.asmx";
  public static string communityServiceUrl = "Service/v25/Community.asmx";
  public static string questServiceUrl = "Service/v22/Quest.asmx";
  public static string arenaServiceUrl = "Service/v24/Arena.asmx";
  public static string errorReportServiceUrl = "ErrorReport.asmx";
  public static string rankingServiceUrl = "Service/norvaria/Ranking.asmx";
  public static string deviceServiceUrl = "Service/norvaria/device.asmx";
  public static string cashServiceUrl = "Service/v22/Cash.asmx";
  public static string clanServiceUrl = "Service/v24/Clan.asmx";

  /// <summary>
  /// Joins with one slash and trims nothing, so base "B/" with "Game.asmx" gives "B//Game.asmx".
  /// </summary>
  private static string getFullUrl (string baseUrl, string subUrl)
  {
    return string.Format("{0}/{1}", baseUrl, subUrl); ;
  }
}
