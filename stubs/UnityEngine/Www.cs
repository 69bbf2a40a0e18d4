// Stand-in for Unity's WWW and WWWForm: real HTTP GET/POST on a background thread, and file:// reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();
		readonly string boundary = "----UnityBoundary" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		/// <summary>
		/// The encoding argument is ignored here and the value is always sent as UTF-8, unlike
		/// Unity, which encodes the value with the given encoding.
		/// </summary>
		public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			files.Add(Tuple.Create(fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
		}
		public Hashtable headers
		{
			get
			{
				var h = new Hashtable();
				h["Content-Type"] = files.Count > 0 ? "multipart/form-data; boundary=\"" + boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}
		public byte[] data
		{
			get
			{
				if (files.Count == 0)
					return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)).ToArray()));
				var m = new MemoryStream();
				Action<string> w = s => { var b = Encoding.UTF8.GetBytes(s); m.Write(b, 0, b.Length); };
				foreach (var f in fields)
					w("--" + boundary + "\r\nContent-Type: text/plain; charset=\"utf-8\"\r\nContent-disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
				foreach (var f in files)
				{
					w("--" + boundary + "\r\nContent-Type: " + f.Item4 + "\r\nContent-disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item3 + "\"\r\n\r\n");
					m.Write(f.Item2, 0, f.Item2.Length);
					w("\r\n");
				}
				w("--" + boundary + "--\r\n");
				return m.ToArray();
			}
		}
	}

	public sealed class WWW : YieldInstruction, IDisposable
	{
		volatile bool done;
		volatile float downloadProgress;
		byte[] body = new byte[0];
		string err;
		HttpWebRequest request;
		AssetBundle bundle;
		public string url { get; private set; }
		public Dictionary<string, string> responseHeaders { get; private set; }

		public WWW(string url) : this(url, null, (Hashtable)null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, (Hashtable)null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			responseHeaders = new Dictionary<string, string>();
			ThreadPool.QueueUserWorkItem(_ => Fetch(postData, headers));
		}
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, new Hashtable(headers)) { }
		/// <summary>
		/// The version is ignored and nothing is cached, so every call is a fresh download, unlike
		/// Unity, which serves a cached bundle of that version when it has one.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		void Fetch(byte[] postData, Hashtable headers)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					var path = Uri.UnescapeDataString(url.Substring(7));
					if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
					if (File.Exists(path)) body = File.ReadAllBytes(path);
					else err = "Couldn't open file " + path;
					return;
				}
				request = (HttpWebRequest)WebRequest.Create(url);
				request.Proxy = null;
				request.Method = postData != null ? "POST" : "GET";
				if (headers != null)
					foreach (DictionaryEntry h in headers)
					{
						var k = h.Key.ToString(); var v = h.Value.ToString();
						if (string.Equals(k, "Content-Type", StringComparison.OrdinalIgnoreCase)) request.ContentType = v;
						else if (string.Equals(k, "User-Agent", StringComparison.OrdinalIgnoreCase)) request.UserAgent = v;
						else request.Headers[k] = v;
					}
				if (postData != null)
				{
					if (request.ContentType == null) request.ContentType = "application/x-www-form-urlencoded";
					request.ContentLength = postData.Length;
					using (var s = request.GetRequestStream()) s.Write(postData, 0, postData.Length);
				}
				HttpWebResponse resp;
				try { resp = (HttpWebResponse)request.GetResponse(); }
				catch (WebException e)
				{
					resp = e.Response as HttpWebResponse;
					if (resp == null) { err = e.Message; return; }
					err = (int)resp.StatusCode + " " + resp.StatusDescription;
				}
				using (resp)
				{
					foreach (string k in resp.Headers.AllKeys) responseHeaders[k.ToUpperInvariant()] = resp.Headers[k];
					responseHeaders["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.StatusDescription;
					long total = resp.ContentLength;
					using (var s = resp.GetResponseStream())
					using (var m = new MemoryStream())
					{
						var buf = new byte[16384];
						int n;
						while ((n = s.Read(buf, 0, buf.Length)) > 0)
						{
							m.Write(buf, 0, n);
							if (total > 0) downloadProgress = (float)m.Length / total;
						}
						body = m.ToArray();
					}
				}
			}
			catch (Exception e) { err = e.Message; }
			finally { downloadProgress = 1f; done = true; }
		}

		internal override bool Waiting { get { return !done; } }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : downloadProgress; } }
		public float uploadProgress { get { return done ? 1f : 0f; } }
		/// <summary>
		/// This stays 0 until the fetch has finished, unlike Unity, which counts the bytes as they
		/// arrive.
		/// </summary>
		public int bytesDownloaded { get { return done ? body.Length : 0; } }
		public string error { get { return done ? err : null; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public int size { get { return bytes.Length; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body).TrimStart('\uFEFF') : ""; } }
		public AssetBundle assetBundle { get { return done ? (bundle ?? (bundle = AssetBundle.FromBytes(body))) : null; } }
		public Texture2D texture { get { var t = new Texture2D(2, 2); LoadImageIntoTexture(t); return t; } }
		public Texture2D textureNonReadable { get { return texture; } }
		public AudioClip audioClip { get { return GetAudioClip(true); } }
		/// <summary>
		/// This returns an empty clip named after the url and never decodes the downloaded bytes,
		/// unlike Unity, which builds the clip from the data.
		/// </summary>
		public AudioClip GetAudioClip(bool threeD, bool stream = false) { return new AudioClip { name = url }; }
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
		public void Dispose() { var r = request; if (r != null && !done) r.Abort(); }

		public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
		public static string EscapeURL(string s, Encoding e)
		{
			if (s == null) return null;
			var sb = new StringBuilder();
			foreach (byte b in e.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-_.*".IndexOf(c) >= 0) sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
		public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}
}
