/*
 * Stand-in for the SimpleJSON library, written from the game's calls to it: a node read through
 * the string indexer, its value read and set as int, float or bool, an object as JSONClass, and
 * ToString giving JSON text that JSON.Parse reads back. Numbers are written and read
 * culture-invariant. A key that is not there reads 0/false; setting a value through it adds it to
 * the document.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		internal JSONNode()
		{
		}

		// On anything but an object, every key is missing.
		public virtual JSONNode this[string key]
		{
			get { return new JSONLazy(this, key); }
			set { }
		}

		// Null unless the node is an object (or a missing key, which gives an empty object).
		public virtual JSONClass AsObject
		{
			get { return null; }
		}

		// The text of a number, string or boolean; null for anything else.
		internal virtual string Text
		{
			get { return null; }
		}

		// Makes a number, string or boolean hold a new value; objects and arrays ignore it.
		internal virtual void SetValue(string text, bool quoted)
		{
		}

		internal abstract void Write(StringBuilder sb);

		public int AsInt
		{
			get
			{
				int i;
				double d;
				if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
					return i;
				if (double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d > int.MinValue - 1.0 && d < int.MaxValue + 1.0)
					return (int)d;
				return 0;
			}
			set { SetValue(value.ToString(CultureInfo.InvariantCulture), false); }
		}

		public float AsFloat
		{
			get
			{
				float f;
				if (float.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
					return f;
				return 0f;
			}
			// JSON has no infinity or NaN, so those are kept as strings, which read back the same.
			set { SetValue(value.ToString(CultureInfo.InvariantCulture), !float.IsFinite(value)); }
		}

		public bool AsBool
		{
			get
			{
				bool b;
				double d;
				if (bool.TryParse(Text, out b))
					return b;
				if (double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					return d != 0;
				return false;
			}
			set { SetValue(value ? "true" : "false", false); }
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal static void WriteString(StringBuilder sb, string s)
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
					if (c < ' ')
						sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
					else
						sb.Append(c);
					break;
				}
			}
			sb.Append('"');
		}
	}

	public class JSONClass : JSONNode
	{
		private List<string> keys = new List<string>();
		private Dictionary<string, JSONNode> values = new Dictionary<string, JSONNode>();
		private JSONLazy pending;		// the missing key this object fills once it is given a value

		public JSONClass()
		{
		}

		internal JSONClass(JSONLazy pending)
		{
			this.pending = pending;
		}

		public override JSONNode this[string key]
		{
			get
			{
				JSONNode node;
				if (values.TryGetValue(key, out node))
					return node;
				return new JSONLazy(this, key);
			}
			set
			{
				if (pending != null)
				{
					JSONLazy lazy = pending;
					pending = null;
					lazy.Fill(this);
				}
				if (!values.ContainsKey(key))
					keys.Add(key);
				values[key] = value ?? new JSONData(null, false);
			}
		}

		public override JSONClass AsObject
		{
			get { return this; }
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < keys.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				WriteString(sb, keys[i]);
				sb.Append(':');
				values[keys[i]].Write(sb);
			}
			sb.Append('}');
		}
	}

	internal class JSONArray : JSONNode
	{
		internal List<JSONNode> items = new List<JSONNode>();

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				items[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	// A number, string, boolean or null (text null).
	internal class JSONData : JSONNode
	{
		private string text;
		private bool quoted;

		internal JSONData(string text, bool quoted)
		{
			this.text = text;
			this.quoted = quoted;
		}

		internal override string Text
		{
			get { return text; }
		}

		internal override void SetValue(string text, bool quoted)
		{
			this.text = text;
			this.quoted = quoted;
		}

		internal override void Write(StringBuilder sb)
		{
			if (text == null)
				sb.Append("null");
			else if (quoted)
				WriteString(sb, text);
			else
				sb.Append(text);
		}
	}

	// A key that is not there. It reads 0/false; a value set through it, or through a key below it,
	// is added to the document under its parent.
	internal class JSONLazy : JSONNode
	{
		private JSONNode parent;
		private string key;
		private JSONNode filled;		// what was added in its place
		private JSONClass emptyObject;	// what AsObject gave, added once it is given a value

		internal JSONLazy(JSONNode parent, string key)
		{
			this.parent = parent;
			this.key = key;
		}

		public override JSONNode this[string name]
		{
			get
			{
				if (filled != null)
					return filled[name];
				return new JSONLazy(this, name);
			}
			set
			{
				if (filled != null)
					filled[name] = value;
				else
					AsObject[name] = value;
			}
		}

		public override JSONClass AsObject
		{
			get
			{
				if (filled != null)
					return filled.AsObject;
				if (emptyObject == null)
					emptyObject = new JSONClass(this);
				return emptyObject;
			}
		}

		internal override string Text
		{
			get { return filled != null ? filled.Text : null; }
		}

		internal override void SetValue(string text, bool quoted)
		{
			if (filled != null)
				filled.SetValue(text, quoted);
			else
				Fill(new JSONData(text, quoted));
		}

		internal void Fill(JSONNode node)
		{
			filled = node;
			parent[key] = node;
		}

		internal override void Write(StringBuilder sb)
		{
			if (filled != null)
				filled.Write(sb);
			else
				sb.Append("null");
		}
	}
}
