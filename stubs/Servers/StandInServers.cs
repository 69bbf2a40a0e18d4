// Stand-in for the game's servers: service status, game options and patch CDN over HTTP, the SOAP services and the chat push server, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

public static class StandInServers
{
    static readonly List<HttpListener> listeners = new List<HttpListener>();
    static readonly Dictionary<string, byte[]> cdnFiles = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
    static string cdnFolderUrl, cdnFolderPath, serviceUrl;
    /// <summary>The service-status Code answered ("0" = in service); only a test sets another.</summary>
    public static string StatusCode = "0";
    /// <summary>The user level a new account starts at (1; the Player's --account-level sets another, e.g. 5 for the arenas' level gate).</summary>
    public static uint NewAccountLevel = 1;
    /// <summary>Whether a new account has yet to play the tutorials (an empty history: the game enters stage 100000 after the
    /// intro movie, then the lobby's tutorial step); false unless the Player's --tutorial is given: new accounts start in the lobby.</summary>
    public static bool NewAccountTutorial;
    /// <summary>The file that keeps the accounts across runs (the Player's data folder); none unless set: in memory only.</summary>
    public static string AccountsFile;
    /// <summary>The CDN's address (cdn_url), where the banners' images are.</summary>
    internal static string CdnUrl { get; private set; }

    /// <summary>Starts every server on the addresses of the client's settings file under root (the folder of Game.sln).</summary>
    public static void Start(string root)
    {
        if (listeners.Count > 0) return;
        var settings = Settings.Read(root);
        string cdnUrl = CdnUrl = settings.Get("cdn_url", "http://127.0.0.1:8880/cdn").TrimEnd('/');
        serviceUrl = settings.Get("service_url", "http://127.0.0.1:8881").TrimEnd('/');
        string folder = settings.Get("CDN_Pach_Folder", "patch").TrimEnd('/');
        folder = folder.Substring(folder.LastIndexOf('/') + 1);
        cdnFolderUrl = cdnUrl + "/" + folder;
        cdnFolderPath = new Uri(cdnFolderUrl).AbsolutePath.TrimEnd('/') + "/";
        BuildPatch(root);
        Replies.LoadStarters(root);
        Replies.LoadShop(root);
        Replies.LoadSocial(root);
        Replies.LoadAccounts(AccountsFile);

        Listen(new Uri(cdnUrl), ServeHttp);
        Listen(new Uri(serviceUrl), Soap.Serve);
        // The push server (Community.GetPushServer) listens on the SOAP host, next port.
        var soap = new Uri(serviceUrl);
        Chat.Start(new UriBuilder("ws", soap.Host, soap.Port + 1, "chat").Uri);
        // The Swift match and play servers (Arena.P_GET_PVP_IP answers the match port) take the two ports after it.
        SwiftServer.Start(soap.Port + 2, soap.Port + 3);
    }

    public static void Stop()
    {
        foreach (var listener in listeners) listener.Close();
        listeners.Clear();
        cdnFiles.Clear();
        Chat.Stop();
        SwiftServer.Stop();
    }

    static void Listen(Uri url, Action<HttpListenerContext> serve)
    {
        string prefix = url.Scheme + "://" + url.Host + ":" + url.Port + "/";
        foreach (var running in listeners)
            if (running.Prefixes.Contains(prefix)) return;
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        listeners.Add(listener);
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try { serve(context); }
                    catch (Exception e) { Console.Error.WriteLine("[servers] " + context.Request.Url + ": " + e); try { context.Response.StatusCode = 500; } catch (Exception) { } }
                    finally { try { context.Response.Close(); } catch (Exception) { } }
                });
            }
        }) { IsBackground = true, Name = "servers " + prefix }.Start();
    }

    internal static void Answer(HttpListenerContext context, byte[] body, string type)
    {
        context.Response.ContentType = type;
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
    }

    static void ServeHttp(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath;
        if (path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase)) { Soap.Serve(context); return; }
        string name = path.Substring(path.LastIndexOf('/') + 1);
        byte[] file;
        if (path.StartsWith(cdnFolderPath, StringComparison.OrdinalIgnoreCase) && cdnFiles.TryGetValue(path.Substring(cdnFolderPath.Length), out file))
            Answer(context, file, "application/octet-stream");
        else if (name.StartsWith("gameOption.", StringComparison.OrdinalIgnoreCase) && name.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
            // Patcher.GameSetting: sign-in as guest is offered, friends can be invited, a new account names its recommender; the shops are shown as the code's defaults say.
            Answer(context, Encoding.UTF8.GetBytes("{\"enableGuestLogin\":true,\"enableCupon\":true,\"enable30DaysShop\":true,\"enablePremiumShop\":true,\"enableInviteFriend\":true,\"enableRecommander\":true}"), "application/json");
        else if (name.IndexOf("status", StringComparison.OrdinalIgnoreCase) >= 0)
            // Protocol_Garena_ServiceStatus: "0" = in service; Url is the SOAP root, ext the patch folder.
            Answer(context, Encoding.UTF8.GetBytes("{\"Code\":\"" + StatusCode + "\",\"Url\":\"" + serviceUrl + "\",\"Msg\":\"\",\"ext\":\"" + cdnFolderUrl + "\"}"), "application/json");
        else
            context.Response.StatusCode = 404;
    }

    /// <summary>
    /// The patch as PatchFileManager and FileDownloader read it: each folder of src/AssetBundles that holds files is one
    /// bundle, zipped into "bundle.assetbundle" and served zipped again as "bundle.tz" (ZipCompress); patchinfo.tz holds
    /// patchinfo.ver, the PatchInfo list with the unpacked file's size, base64 MD5 (FileHash) and info hash.
    /// </summary>
    static void BuildPatch(string root)
    {
        var info = new PatchInfo { collection = new PatchInfo.Collection() };
        string bundles = Path.Combine(root, "src", "AssetBundles");
        string scratch = Path.Combine(Path.GetTempPath(), "standin-patch-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        Directory.CreateDirectory(scratch);
        try
        {
            if (Directory.Exists(bundles))
                foreach (string dir in Directory.GetDirectories(bundles, "*", SearchOption.AllDirectories))
                {
                    if (Directory.GetFiles(dir).Length == 0) continue;
                    string bundle = dir.Substring(bundles.Length + 1).Replace('\\', '/');
                    byte[] content = Zip(dir, Directory.GetFiles(dir, "*", SearchOption.TopDirectoryOnly));
                    string unpacked = Path.Combine(scratch, "file");
                    File.WriteAllBytes(unpacked, content);
                    byte[] packed = ZipOne(bundle.Substring(bundle.LastIndexOf('/') + 1) + ".assetbundle", content);
                    string hash;
                    using (var md5 = MD5.Create()) hash = Convert.ToBase64String(md5.ComputeHash(content));
                    info.collection.Add(new PatchInfo.Flyweight
                    {
                        FilePath = bundle + ".assetbundle",
                        FileSize = packed.Length,
                        FileHash = hash,
                        InfoHash = PatchFileManager.GenerateFileInfoHash(unpacked),
                        ZipCompress = true,
                    });
                    cdnFiles[bundle + ".tz"] = packed;
                }
        }
        finally { Directory.Delete(scratch, true); }

        var xml = new MemoryStream();
        var names = new XmlSerializerNamespaces();
        names.Add(string.Empty, string.Empty);
        using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
            new XmlSerializer(typeof(PatchInfo)).Serialize(writer, info, names);
        cdnFiles["patchinfo.tz"] = ZipOne("patchinfo.ver", xml.ToArray());
    }

    static byte[] Zip(string dir, string[] files)
    {
        var output = new MemoryStream();
        using (var zip = new ZipArchive(output, ZipArchiveMode.Create, true))
            foreach (string file in files)
                using (var entry = zip.CreateEntry(Path.GetFileName(file)).Open())
                using (var input = File.OpenRead(file))
                    input.CopyTo(entry);
        return output.ToArray();
    }

    static byte[] ZipOne(string name, byte[] content)
    {
        var output = new MemoryStream();
        using (var zip = new ZipArchive(output, ZipArchiveMode.Create, true))
            using (var entry = zip.CreateEntry(name).Open())
                entry.Write(content, 0, content.Length);
        return output.ToArray();
    }
}

/// <summary>The client's settings file (Resources/SystemValue.txt, "name=value" lines, '#' comments), as SystemValue reads it.</summary>
class Settings
{
    readonly Dictionary<string, string> values = new Dictionary<string, string>();

    public static Settings Read(string root)
    {
        var settings = new Settings();
        string file = Path.Combine(root, "src", "Resources", "SystemValue.txt");
        if (File.Exists(file))
            foreach (string line in File.ReadAllLines(file))
            {
                string entry = line.Trim();
                int split = entry.IndexOf('=');
                if (entry.StartsWith("#") || split <= 0) continue;
                settings.values[entry.Substring(0, split).Trim()] = entry.Substring(split + 1).Trim();
            }
        return settings;
    }

    public string Get(string name, string fallback)
    {
        string value;
        return values.TryGetValue(name, out value) && value.Length > 0 ? value : fallback;
    }
}
