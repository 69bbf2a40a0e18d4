// Stand-in for Unity's asset loading (Resources, AssetBundle, TextAsset, ScriptableObject): assets are plain files in folders or zips; missing art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Assets are read from plain files under EngineHost.ResourcesPath, or from a zip or folder
	/// bundle, and turned into objects by file extension in Assets.Make. They are cached per type
	/// and path. Missing art becomes a blank placeholder GameObject, texture, clip or material.
	/// </summary>
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];
		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(string className) { var t = EngineLoop.FindType(className, typeof(ScriptableObject)); return t == null ? null : CreateInstance(t); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance(type, true);
			EngineLoop.Call(o, "Awake");
			EngineLoop.Call(o, "OnEnable");
			return o;
		}
		public void SetDirty() { }
	}

	public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }
	public class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
	public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }

	internal static class Assets
	{
		static readonly string[] textExt = { ".txt", ".xml", ".bytes", ".json", ".csv", ".tsv", ".html", ".htm", ".yaml" };
		static readonly string[] imageExt = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif" };
		static readonly string[] audioExt = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };

		// Makes the asset a file stands for, or null when the file cannot be of the asked type.
		internal static Object Make(string name, string ext, Func<byte[]> bytes, Type type)
		{
			ext = ext.ToLowerInvariant();
			Object o;
			// Images are decoded with LoadImage. Audio files give an AudioClip with no samples,
			// unlike Unity, which decodes them. .mat and .prefab files give placeholders rather
			// than their contents.
			if (imageExt.Contains(ext)) o = Texture(name, bytes());
			else if (audioExt.Contains(ext)) o = new AudioClip { name = name };
			else if (ext == ".mat") o = Placeholder(name, typeof(Material));
			else if (ext == ".prefab") o = Placeholder(name, typeof(GameObject));
			else if (textExt.Contains(ext) || type == typeof(Object) || type == typeof(TextAsset)) o = new TextAsset { name = name, data = bytes() };
			else o = Placeholder(name, type);
			if (o is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)o).GetComponent(type);
			return (object)o != null && type.IsInstanceOfType(o) ? o : null;
		}

		static Texture2D Texture(string name, byte[] b) { var t = new Texture2D(0, 0) { name = name }; t.LoadImage(b); return t; }

		// A blank stand-in for missing art; null for data (TextAsset) and other kinds.
		internal static Object Placeholder(string name, Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
			{
				EngineLoop.buildingAsset++;
				try
				{
					var prefab = new GameObject(name) { placeholder = true };
					if (EngineHost.PrefabFiller != null && EngineHost.PrefabFiller(prefab)) prefab.placeholder = false;
					return prefab;
				}
				finally { EngineLoop.buildingAsset--; }
			}
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(0, 0) { name = name };
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Material)) return new Material(Shader.Find("Diffuse")) { name = name };
			if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
			if (type == typeof(Mesh)) return new Mesh { name = name };
			if (type == typeof(Shader)) return Shader.Find(name);
			if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) { var s = ScriptableObject.CreateInstance(type); s.name = name; return s; }
			return null;
		}
		// An untyped request stands for a GameObject only when its path names a prefab folder.
		internal static Object PlaceholderAs(string path, Type type)
		{
			if (type == typeof(Object) && path.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) < 0) return null;
			var o = Placeholder(Path.GetFileName(path), type);
			return o is GameObject && typeof(Component).IsAssignableFrom(type) ? ((GameObject)o).GetComponent(type) : o;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			Object o;
			if (cache.TryGetValue(key, out o) && o) return o;
			o = null;
			var file = Find(path);
			string name = Path.GetFileName(path);
			if (file != null) o = Assets.Make(name, Path.GetExtension(file), () => File.ReadAllBytes(file), systemTypeInstance);
			// Unity gives null for a missing path, but this stub falls back to a placeholder. A
			// typed art request never comes back empty, and an untyped one succeeds when the path
			// contains "prefab".
			if ((object)o == null) o = Assets.PlaceholderAs(path, systemTypeInstance);
			if ((object)o != null) cache[key] = o;
			return o;
		}
		static string Find(string path)
		{
			if (EngineHost.ResourcesPath == null) return null;
			var full = Path.Combine(EngineHost.ResourcesPath, path);
			var dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			var files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).ToArray();
			return files.FirstOrDefault() ?? (File.Exists(full) ? full : null);
		}
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			var list = new List<Object>();
			if (EngineHost.ResourcesPath == null) return list.ToArray();
			var dir = Path.Combine(EngineHost.ResourcesPath, path);
			if (!Directory.Exists(dir)) return list.ToArray();
			foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f))
			{
				var rel = f.Substring(EngineHost.ResourcesPath.Length).TrimStart('/', '\\').Replace('\\', '/');
				var o = Load(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length), systemTypeInstance);
				if ((object)o != null && systemTypeInstance.IsInstanceOfType(o)) list.Add(o);
			}
			return list.ToArray();
		}
		/// <summary>
		/// Completes at once with the asset already loaded, unlike Unity, where the request
		/// finishes over later frames.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type = null) { return new ResourceRequest { asset = Load(path, type ?? typeof(Object)), done = true }; }
		/// <summary>
		/// Unloads nothing and leaves the cache as it is, unlike Unity, which frees unreferenced
		/// assets.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
		public static void UnloadAsset(Object assetToUnload) { foreach (var k in cache.Where(kv => kv.Value == assetToUnload).Select(kv => kv.Key).ToArray()) cache.Remove(k); }
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return EngineLoop.objects.Where(g => !g.destroyed).SelectMany(g => new Object[] { g }.Concat(g.components)).Where(type.IsInstanceOfType).ToArray();
		}
	}

	// A bundle is a zip file (or bytes) or a folder holding its assets as plain files.
	public sealed class AssetBundle : Object
	{
		ZipArchive zip;
		string folder;
		string[] entries;
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public Object mainAsset { get { return entries.Length > 0 ? Load(Strip(entries[0])) : null; } }

		static string Strip(string e) { return e.Substring(0, e.Length - Path.GetExtension(e).Length); }

		internal static AssetBundle FromBytes(byte[] bytes)
		{
			if (bytes == null || bytes.Length < 4 || bytes[0] != 'P' || bytes[1] != 'K') return null;
			try
			{
				var z = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read);
				return new AssetBundle { zip = z, entries = z.Entries.Where(e => e.Name.Length > 0).Select(e => e.FullName).ToArray() };
			}
			catch (InvalidDataException) { return null; }
		}
		public static AssetBundle CreateFromFile(string path)
		{
			if (Directory.Exists(path))
				return new AssetBundle { folder = path, entries = Directory.GetFiles(path, "*", SearchOption.AllDirectories).Select(f => f.Substring(path.Length).TrimStart('/', '\\').Replace('\\', '/')).OrderBy(f => f).ToArray(), name = Path.GetFileName(path) };
			if (!File.Exists(path)) return null;
			var b = FromBytes(File.ReadAllBytes(path));
			if ((object)b != null) b.name = Path.GetFileNameWithoutExtension(path);
			return b;
		}
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return FromBytes(binary); }
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) { return new AssetBundleCreateRequest { assetBundle = FromBytes(binary), done = true }; }

		byte[] Read(string entry)
		{
			if (folder != null) return File.ReadAllBytes(Path.Combine(folder, entry));
			using (var s = zip.GetEntry(entry).Open())
			using (var m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
		}
		IEnumerable<string> Matches(string name)
		{
			name = name.Replace('\\', '/');
			return entries.Where(e => string.Equals(Strip(e), name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileNameWithoutExtension(e), name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(e, name, StringComparison.OrdinalIgnoreCase));
		}
		public bool Contains(string name) { return Matches(name).Any(); }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			if (destroyed) return null;
			Object o;
			string key = type.FullName + ":" + name;
			if (loaded.TryGetValue(key, out o) && o) return o;
			o = null;
			foreach (var e in Matches(name))
			{
				var entry = e;
				o = Assets.Make(Path.GetFileNameWithoutExtension(e), Path.GetExtension(e), () => Read(entry), type);
				if ((object)o != null) break;
			}
			// A name with no matching entry gives a placeholder here, not null as in Unity.
			if ((object)o == null) o = Assets.PlaceholderAs(name, type);
			if ((object)o != null) loaded[key] = o;
			return o;
		}
		public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest { asset = Load(name, type), done = true }; }
		public Object[] LoadAll() { return LoadAll(typeof(Object)); }
		public Object[] LoadAll(Type type)
		{
			return entries.Select(e => Load(Strip(e), type)).Where(o => (object)o != null && type.IsInstanceOfType(o)).ToArray();
		}
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (var o in loaded.Values) EngineLoop.DestroyNow(o);
			loaded.Clear();
			if (zip != null) zip.Dispose();
			destroyed = true;
		}
	}
}
