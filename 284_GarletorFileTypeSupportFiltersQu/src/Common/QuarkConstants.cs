using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Common
{
	/// <summary>
	/// What an XPress Tags file declares in its header: its version (&lt;v8.00&gt;) and its encoding
	/// (&lt;e9&gt;), the encodings by their numbers.
	/// </summary>
	public static class QuarkConstants
	{
		/// <summary>
		/// The version tag the header starts with.
		/// </summary>
		public static readonly Regex VersionRegex = new Regex("<v\\d\\d?\\x2e\\d\\d>", RegexOptions.Compiled);

		/// <summary>
		/// The encodings an XPress Tags header names, by their number, as .NET names them. The Unicode
		/// ones are found more exactly from the file's byte-order mark.
		/// </summary>
		public static readonly IDictionary<string, string> Encodings = new Dictionary<string, string>
		{
			{ "e0", "macintosh" },
			{ "e1", "windows-1252" },
			{ "e2", "iso-8859-1" },
			{ "e3", "x-mac-japanese" },
			{ "e4", "shift_jis" },
			{ "e5", "x-mac-chinesetrad" },
			{ "e6", "big5" },
			{ "e7", "gb2312" },
			{ "e8", "x-mac-korean" },
			{ "e9", "utf-16" },
			{ "e10", "x-mac-chinesesimp" },
			{ "e11", "utf-8" }
		};
	}
}
