/*
 * Holds string pairs in a dictionary and writes them as a flat JSON object from ToString, quoting
 * every value as a JSON string. The class is marked COM-visible. Keys and Values return copies, so
 * changing them leaves the map unchanged.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Security.Permissions;
using System.Text;

namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	/// <summary>
	/// JSON Object
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SimpleJsonObject
	{
		private Dictionary<string, string> _data = new Dictionary<string, string>();

		public void Add(string key, string value)
		{
			// Indexer assignment replaces the value of an existing key instead of throwing.
			_data[key] = value;
		}

		public bool ContainsKey(string key)
		{
			return _data.ContainsKey(key);
		}

		public void Remove(string key)
		{
			if (_data.ContainsKey(key))
			{
				_data.Remove(key);
			}
		}

		public ArrayList Keys
		{
			get
			{
				return new ArrayList(_data.Keys);
			}
		}

		public ArrayList Values
		{
			get
			{
				return new ArrayList(_data.Values);
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("{");

			foreach (KeyValuePair<string, string> pair in _data)
			{
				sb.Append(Quote(pair.Key));
				sb.Append(":");
				sb.Append(Quote(pair.Value));
				sb.Append(",");
			}

			if (_data.Count > 0)
			{
				// Drops the trailing comma: entries a=1, b=2 give {"a":"1","b":"2"}; an empty map
				// gives {}.
				sb.Length--;
			}

			sb.Append("}");

			return sb.ToString();
		}

		private static string Quote(string text)
		{
			// Null and empty both serialise as an empty JSON string.
			if (string.IsNullOrEmpty(text))
			{
				return "\"\"";
			}

			StringBuilder sb = new StringBuilder(text.Length + 4);

			sb.Append('"');

			char n;
			char c = '\0';
			foreach (char ch in text)
			{
				n = c;
				c = ch;

				switch (c)
				{
					case '\\':
					case '"':
						sb.Append('\\');
						sb.Append(c);
						break;
					case '/':
						// n is the previous character, so "</" becomes "<\/", e.g. "</b>" gives
						// "<\/b>".
						if (n == '<')
						{
							sb.Append('\\');
						}
						sb.Append(c);
						break;
					case '\b':
						sb.Append("\\b");
						break;
					case '\t':
						sb.Append("\\t");
						break;
					case '\n':
						sb.Append("\\n");
						break;
					case '\f':
						sb.Append("\\f");
						break;
					case '\r':
						sb.Append("\\r");
						break;
					default:
						if (c > 127)
						{
							sb.Append("\\u" + ((int)c).ToString("x4"));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}

			sb.Append('"');

			return sb.ToString();
		}
	}
}
