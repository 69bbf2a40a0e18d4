// Stands for SimpleJSON (the small Unity JSON library): JSONNode tree, JSON.Parse and a writer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		public virtual JSONNode this[int index] { get { return null; } set { } }
		public virtual JSONNode this[string key] { get { return null; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual IEnumerable<JSONNode> Children { get { yield break; } }

		public virtual void Add(string key, JSONNode item) { }
		public void Add(JSONNode item) { Add(null, item); }

		public virtual int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } set { Value = value.ToString(CultureInfo.InvariantCulture); } }
		public JSONArray AsArray { get { return this as JSONArray; } }

		public static implicit operator JSONNode(string s) { return new JSONData(s); }
		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && (a is JSONLazyCreator || a is JSONData && ((JSONData)a).Value == null)) return true;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { var sb = new StringBuilder(); Write(sb); return sb.ToString(); }
		internal abstract void Write(StringBuilder sb);

		internal static void Quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		public static JSONNode Parse(string json) { return new Parser(json).Run(); }

		sealed class Parser
		{
			readonly string s;
			int i;
			public Parser(string text) { s = text ?? ""; }

			public JSONNode Run()
			{
				JSONNode node = ReadValue();
				Skip();
				if (i != s.Length) throw new FormatException("JSON: unexpected '" + s[i] + "' at " + i);
				return node;
			}

			void Skip() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

			void Expect(char c)
			{
				Skip();
				if (i >= s.Length || s[i] != c) throw new FormatException("JSON: expected '" + c + "' at " + i);
				i++;
			}

			JSONNode ReadValue()
			{
				Skip();
				if (i >= s.Length) throw new FormatException("JSON: unexpected end");
				char c = s[i];
				if (c == '{')
				{
					i++;
					var obj = new JSONClass();
					Skip();
					if (i < s.Length && s[i] == '}') { i++; return obj; }
					while (true)
					{
						Skip();
						string key = ReadString();
						Expect(':');
						obj.Add(key, ReadValue());
						Skip();
						if (i < s.Length && s[i] == ',') { i++; continue; }
						Expect('}');
						return obj;
					}
				}
				if (c == '[')
				{
					i++;
					var arr = new JSONArray();
					Skip();
					if (i < s.Length && s[i] == ']') { i++; return arr; }
					while (true)
					{
						arr.Add(ReadValue());
						Skip();
						if (i < s.Length && s[i] == ',') { i++; continue; }
						Expect(']');
						return arr;
					}
				}
				if (c == '"') return new JSONData(ReadString());
				int start = i;
				while (i < s.Length && ",]} \t\r\n".IndexOf(s[i]) < 0) i++;
				string token = s.Substring(start, i - start);
				if (token == "null") return new JSONData(null);
				if (token == "true" || token == "false") return new JSONData(token) { kind = JSONData.Kind.Bool };
				double d;
				if (!double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) throw new FormatException("JSON: bad token '" + token + "' at " + start);
				return new JSONData(token) { kind = JSONData.Kind.Number };
			}

			string ReadString()
			{
				if (i >= s.Length || s[i] != '"') throw new FormatException("JSON: expected string at " + i);
				i++;
				var sb = new StringBuilder();
				while (true)
				{
					if (i >= s.Length) throw new FormatException("JSON: unterminated string");
					char c = s[i++];
					if (c == '"') return sb.ToString();
					if (c != '\\') { sb.Append(c); continue; }
					char e = s[i++];
					switch (e)
					{
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber)); i += 4; break;
						default: sb.Append(e); break;
					}
				}
			}
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < list.Count ? list[index] : new JSONLazyCreator(this); }
			set { if (index >= 0 && index < list.Count) list[index] = value; else list.Add(value); }
		}
		public override JSONNode this[string key] { get { return new JSONLazyCreator(this); } set { list.Add(value); } }
		public override int Count { get { return list.Count; } }
		public override IEnumerable<JSONNode> Children { get { return list; } }
		public override void Add(string key, JSONNode item) { list.Add(item); }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int n = 0; n < list.Count; n++)
			{
				if (n > 0) sb.Append(',');
				if (list[n] == null) sb.Append("null"); else list[n].Write(sb);
			}
			sb.Append(']');
		}
	}

	public class JSONClass : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		int IndexOf(string key) { for (int n = 0; n < items.Count; n++) if (items[n].Key == key) return n; return -1; }

		public override JSONNode this[string key]
		{
			get { int n = IndexOf(key); return n >= 0 ? items[n].Value : new JSONLazyCreator(this, key); }
			set { Add(key, value); }
		}
		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index].Value : null; }
			set { if (index >= 0 && index < items.Count) items[index] = new KeyValuePair<string, JSONNode>(items[index].Key, value); }
		}
		public override int Count { get { return items.Count; } }
		public override IEnumerable<JSONNode> Children { get { foreach (var kv in items) yield return kv.Value; } }

		public override void Add(string key, JSONNode item)
		{
			// Only a null key gets a fresh GUID key in this stub, so an empty key is stored as a
			// real "" member; SimpleJSON gives an empty key a GUID key as well.
			if (key == null) key = Guid.NewGuid().ToString();
			int n = IndexOf(key);
			if (n >= 0) items[n] = new KeyValuePair<string, JSONNode>(key, item);
			else items.Add(new KeyValuePair<string, JSONNode>(key, item));
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int n = 0; n < items.Count; n++)
			{
				if (n > 0) sb.Append(',');
				Quote(sb, items[n].Key);
				sb.Append(':');
				if (items[n].Value == null) sb.Append("null"); else items[n].Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	/// <summary>A string, number, boolean or null leaf.</summary>
	public class JSONData : JSONNode
	{
		internal enum Kind { String, Number, Bool }
		internal Kind kind;
		string data;

		public JSONData(string v) { data = v; }
		public JSONData(int v) { AsInt = v; kind = Kind.Number; }

		public override string Value { get { return data; } set { data = value; kind = Kind.String; } }

		internal override void Write(StringBuilder sb)
		{
			if (data == null) sb.Append("null");
			else if (kind == Kind.String) Quote(sb, data);
			else sb.Append(data);
		}
	}

	/// <summary>Stands for a missing member: equals null, and becomes real once something is assigned into it.</summary>
	internal class JSONLazyCreator : JSONNode
	{
		JSONNode node;
		readonly string key;

		public JSONLazyCreator(JSONNode parent) { node = parent; }
		public JSONLazyCreator(JSONNode parent, string name) { node = parent; key = name; }

		void Set(JSONNode value) { if (key == null) node.Add(value); else node.Add(key, value); }

		public override JSONNode this[int index] { get { return new JSONLazyCreator(this); } set { var a = new JSONArray(); a.Add(value); Set(a); } }
		public override JSONNode this[string name] { get { return new JSONLazyCreator(this, name); } set { var c = new JSONClass(); c.Add(name, value); Set(c); } }
		public override string Value { get { return null; } set { Set(new JSONData(value)); } }
		public override void Add(string name, JSONNode item) { var c = new JSONClass(); c.Add(name, item); Set(c); }

		internal override void Write(StringBuilder sb) { sb.Append("null"); }
	}

	public static class JSON
	{
		public static JSONNode Parse(string json) { return JSONNode.Parse(json); }
	}
}
