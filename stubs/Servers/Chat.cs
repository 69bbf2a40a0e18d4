// Stand-in for the game's chat push server: a WebSocket endpoint (RFC 6455 over TcpListener) relaying chat_msg frames within a group.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

static class Chat
{
    /// <summary>The public room every user joins first (chat_msg "Enter").</summary>
    const int Room = 1;

    class User
    {
        public Stream stream;
        public long uno;
        public string uname;
        public int clan, room = Room;
    }

    static TcpListener listener;
    static readonly List<User> users = new List<User>();
    internal static string Address { get; private set; }

    public static void Start(Uri url)
    {
        Address = url.ToString();
        listener = new TcpListener(IPAddress.Parse(url.Host), url.Port);
        listener.Start();
        var server = listener;
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = server.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Run(client)) { IsBackground = true, Name = "chat user" }.Start();
            }
        }) { IsBackground = true, Name = "chat " + url }.Start();
    }

    public static void Stop()
    {
        if (listener != null) listener.Stop();
        listener = null;
        lock (users)
        {
            foreach (var user in users) user.stream.Close();
            users.Clear();
        }
    }

    static void Run(TcpClient client)
    {
        var user = new User { stream = client.GetStream() };
        try
        {
            // The opening handshake: GET path?uno=&sid=&uname=[&cindex=&lmsg=], answered 101 with Sec-WebSocket-Accept.
            var lines = new List<string>();
            for (string line = ReadLine(user.stream); line.Length > 0; line = ReadLine(user.stream)) lines.Add(line);
            string target = lines[0].Split(' ')[1];
            var query = System.Web.HttpUtility.ParseQueryString(target.Contains("?") ? target.Substring(target.IndexOf('?')) : string.Empty);
            string key = lines.Select(l => l.Split(new[] { ':' }, 2)).Where(p => p.Length == 2 && p[0].Trim().Equals("Sec-WebSocket-Key", StringComparison.OrdinalIgnoreCase)).Select(p => p[1].Trim()).FirstOrDefault();
            if (key == null || !long.TryParse(query["uno"], out user.uno))
            {
                Send(user.stream, Encoding.ASCII.GetBytes("HTTP/1.1 400 Bad Request\r\nContent-Length: 0\r\n\r\n"));
                return;
            }
            user.uname = query["uname"] ?? string.Empty;
            int.TryParse(query["cindex"], out user.clan);
            string accept;
            using (var sha1 = SHA1.Create()) accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            Send(user.stream, Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n"));
            lock (users) users.Add(user);
            Frame(user, 1, Message("Enter", "{}", user.room));

            var message = new MemoryStream();
            while (true)
            {
                int head = user.stream.ReadByte(), size = user.stream.ReadByte();
                if (head < 0 || size < 0) return;
                long length = size & 0x7F;
                if (length == 126) length = (long)ReadBytes(user.stream, 2).Aggregate(0UL, (a, b) => a << 8 | b);
                else if (length == 127) length = (long)ReadBytes(user.stream, 8).Aggregate(0UL, (a, b) => a << 8 | b);
                byte[] mask = (size & 0x80) != 0 ? ReadBytes(user.stream, 4) : null;
                byte[] payload = ReadBytes(user.stream, (int)length);
                if (mask != null) for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];

                int opcode = head & 0x0F;
                if (opcode == 8) { Frame(user, 8, payload); return; }
                if (opcode == 9) { Frame(user, 10, payload); continue; }
                if (opcode > 2) continue;
                message.Write(payload, 0, payload.Length);
                if ((head & 0x80) == 0) continue;
                Receive(user, Encoding.UTF8.GetString(message.ToArray()));
                message.SetLength(0);
            }
        }
        catch (Exception) { }
        finally
        {
            lock (users) users.Remove(user);
            client.Close();
        }
    }

    /// <summary>
    /// The client's input_msg {"text","type"}: User goes to the user's room as PlainText, Clan to the user's clan as
    /// ClanText, EnterClan joins the clan whose number is the text, ChangeRoom moves to the room whose number is the
    /// text (answered Enter); Ping is answered with a pong frame.
    /// </summary>
    static void Receive(User user, string json)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match match in Regex.Matches(json, "\"(\\w+)\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\""))
            fields[match.Groups[1].Value] = Regex.Unescape(match.Groups[2].Value);
        string type, text;
        fields.TryGetValue("type", out type);
        if (!fields.TryGetValue("text", out text)) text = string.Empty;
        string body = "{\"u_no\":" + user.uno + ",\"u_name\":" + Quote(user.uname) + ",\"text\":" + Quote(text) + ",\"index\":" + (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds + "}";
        switch (type)
        {
            case "Ping":
                Frame(user, 10, new byte[0]);
                break;
            case "EnterClan":
                int.TryParse(text, out user.clan);
                break;
            case "ChangeRoom":
                if (int.TryParse(text, out user.room) && user.room > 0) Frame(user, 1, Message("Enter", "{}", user.room));
                else user.room = Room;
                break;
            case "User":
                Broadcast(u => u.room == user.room, Message("PlainText", body, user.room));
                break;
            case "Clan":
                if (user.clan != 0) Broadcast(u => u.clan == user.clan, Message("ClanText", body, user.clan));
                break;
        }
    }

    /// <summary>A guild's event (ClanAction) to its members in the chat.</summary>
    internal static void ToClan(int clan, string type, string body)
    {
        Broadcast(u => u.clan == clan, Message(type, body, clan));
    }

    /// <summary>A user put out of the guild: ClanKicked {t_name} to it, and it leaves the guild's chat.</summary>
    internal static void Kicked(long uno, string name)
    {
        Broadcast(u => u.uno == uno, Message("ClanKicked", "{\"t_name\":" + Quote(name) + "}", Room));
        lock (users) foreach (var user in users.Where(u => u.uno == uno)) user.clan = 0;
    }

    static byte[] Message(string type, string body, int group)
    {
        return Encoding.UTF8.GetBytes("{\"type\":" + Quote(type) + ",\"body\":" + Quote(body) + ",\"group_no\":" + group + "}");
    }

    static void Broadcast(Func<User, bool> to, byte[] text)
    {
        User[] targets;
        lock (users) targets = users.Where(to).ToArray();
        foreach (var user in targets)
            try { Frame(user, 1, text); } catch (Exception) { }
    }

    static void Frame(User user, int opcode, byte[] payload)
    {
        var frame = new MemoryStream();
        frame.WriteByte((byte)(0x80 | opcode));
        if (payload.Length < 126) frame.WriteByte((byte)payload.Length);
        else if (payload.Length <= ushort.MaxValue) { frame.WriteByte(126); frame.WriteByte((byte)(payload.Length >> 8)); frame.WriteByte((byte)payload.Length); }
        else { frame.WriteByte(127); for (int i = 7; i >= 0; i--) frame.WriteByte((byte)((long)payload.Length >> (8 * i))); }
        frame.Write(payload, 0, payload.Length);
        lock (user) Send(user.stream, frame.ToArray());
    }

    static void Send(Stream stream, byte[] bytes)
    {
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
    }

    internal static string Quote(string text)
    {
        var quoted = new StringBuilder("\"");
        foreach (char c in text)
            if (c == '"' || c == '\\') quoted.Append('\\').Append(c);
            else if (c < ' ') quoted.AppendFormat("\\u{0:x4}", (int)c);
            else quoted.Append(c);
        return quoted.Append('"').ToString();
    }

    static string ReadLine(Stream stream)
    {
        var line = new StringBuilder();
        for (int c = stream.ReadByte(); c >= 0 && c != '\n'; c = stream.ReadByte())
            if (c != '\r') line.Append((char)c);
        return line.ToString();
    }

    static byte[] ReadBytes(Stream stream, int count)
    {
        var bytes = new byte[count];
        for (int read = 0, n; read < count; read += n)
            if ((n = stream.Read(bytes, read, count - read)) <= 0) throw new EndOfStreamException();
        return bytes;
    }
}
