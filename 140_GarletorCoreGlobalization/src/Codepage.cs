using System;
using System.Text;

namespace Garletor.Core.Globalization
{
	/// <summary>
	/// A character encoding named by its web name (e.g. "utf-8"). It is valid when it has a name and supported when
	/// .NET has an encoding of that name.
	/// </summary>
	[Serializable]
	public class Codepage
	{
		[NonSerialized]
		private Encoding _encoding;
		private string _name;

		public Codepage()
		{
		}

		public Codepage(Encoding encoding)
		{
			Encoding = encoding;
		}

		public Codepage(string name)
		{
			_name = name;
		}

		public string Name => _encoding?.WebName ?? _name;

		/// <summary>
		/// The encoding given, else the encoding of the name; null when not supported.
		/// </summary>
		public Encoding Encoding
		{
			get
			{
				if (_encoding == null && IsValid)
				{
					try
					{
						_encoding = Encoding.GetEncoding(_name);
					}
					catch (ArgumentException)
					{
					}
				}
				return _encoding;
			}
			set
			{
				_encoding = value;
				_name = value?.WebName;
			}
		}

		public bool IsValid => !string.IsNullOrEmpty(Name);

		public bool IsSupported => Encoding != null;

		/// <summary>
		/// Codepages with the same name are equal, whatever the letter case.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Codepage other && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return Name == null ? 0 : Name.ToLowerInvariant().GetHashCode();
		}

		public override string ToString()
		{
			return Name ?? string.Empty;
		}
	}
}
