/*
 * Stand-in for the SimpleJSON library: JSON.Parse reads JSON text (objects, arrays, strings,
 * numbers, true, false, null) into JSONNode trees. Numbers are read culture-invariant. Text that is
 * not JSON throws a FormatException.
 */
using System;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			JSONReader reader = new JSONReader(text ?? "");
			JSONNode node = reader.ReadValue();
			reader.SkipSpace();
			if (!reader.AtEnd)
				throw reader.Fail("text after the value");
			return node;
		}
	}

	internal class JSONReader
	{
		private string text;
		private int pos;

		internal JSONReader(string text)
		{
			this.text = text;
		}

		internal bool AtEnd
		{
			get { return pos >= text.Length; }
		}

		private char Peek()
		{
			return AtEnd ? '\0' : text[pos];
		}

		internal void SkipSpace()
		{
			while (!AtEnd && (text[pos] == ' ' || text[pos] == '\t' || text[pos] == '\n' || text[pos] == '\r'))
				pos++;
		}

		internal FormatException Fail(string what)
		{
			return new FormatException("JSON: " + what + " at " + pos);
		}

		private void Expect(char c)
		{
			SkipSpace();
			if (Peek() != c)
				throw Fail("expected '" + c + "'");
			pos++;
		}

		private void ExpectWord(string word)
		{
			if (string.CompareOrdinal(text, pos, word, 0, word.Length) != 0)
				throw Fail("expected " + word);
			pos += word.Length;
		}

		internal JSONNode ReadValue()
		{
			SkipSpace();
			switch (Peek())
			{
			case '{':
				return ReadObject();
			case '[':
				return ReadArray();
			case '"':
				return new JSONData(ReadString(), true);
			case 't':
				ExpectWord("true");
				return new JSONData("true", false);
			case 'f':
				ExpectWord("false");
				return new JSONData("false", false);
			case 'n':
				ExpectWord("null");
				return new JSONData(null, false);
			default:
				// Here a bare word that is not a number throws, whereas SimpleJSON's own parser
				// keeps unquoted tokens as values.
				return ReadNumber();
			}
		}

		private JSONClass ReadObject()
		{
			JSONClass obj = new JSONClass();
			pos++;
			SkipSpace();
			if (Peek() == '}')
			{
				pos++;
				return obj;
			}
			while (true)
			{
				SkipSpace();
				if (Peek() != '"')
					throw Fail("expected a key");
				string key = ReadString();
				Expect(':');
				obj[key] = ReadValue();
				SkipSpace();
				if (Peek() != ',')
					break;
				pos++;
			}
			Expect('}');
			return obj;
		}

		private JSONArray ReadArray()
		{
			JSONArray array = new JSONArray();
			pos++;
			SkipSpace();
			if (Peek() == ']')
			{
				pos++;
				return array;
			}
			while (true)
			{
				array.items.Add(ReadValue());
				SkipSpace();
				if (Peek() != ',')
					break;
				pos++;
			}
			Expect(']');
			return array;
		}

		private string ReadString()
		{
			StringBuilder sb = new StringBuilder();
			pos++;
			while (true)
			{
				if (AtEnd)
					throw Fail("unterminated string");
				char c = text[pos++];
				if (c == '"')
					return sb.ToString();
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (AtEnd)
					throw Fail("unterminated string");
				c = text[pos++];
				switch (c)
				{
				case '"': case '\\': case '/': sb.Append(c); break;
				case 'b': sb.Append('\b'); break;
				case 'f': sb.Append('\f'); break;
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				case 'u':
					int code;
					if (pos + 4 > text.Length || !int.TryParse(text.Substring(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
						throw Fail("bad \\u escape");
					sb.Append((char)code);
					pos += 4;
					break;
				default:
					throw Fail("bad escape");
				}
			}
		}

		private JSONData ReadNumber()
		{
			int start = pos;
			while (!AtEnd && "+-0123456789.eE".IndexOf(text[pos]) >= 0)
				pos++;
			string number = text.Substring(start, pos - start);
			double d;
			if (number.Length == 0 || number[0] == '+' || !double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				pos = start;
				throw Fail(AtEnd ? "unexpected end" : "unexpected character");
			}
			return new JSONData(number, false);
		}
	}
}
