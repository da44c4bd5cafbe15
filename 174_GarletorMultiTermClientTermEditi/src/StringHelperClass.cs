using System.Text.RegularExpressions;

namespace Garletor.MultiTerm.Client.TermEditing
{
	/// <summary>
	/// String splitting and replacing by regular expression, as the term editing code calls them.
	/// </summary>
	internal static class StringHelperClass
	{
		/// <summary>
		/// Splits at every match of the pattern; trailing empty parts are dropped when asked. A
		/// null source gives null.
		/// </summary>
		public static string[] Split(string source, string regexDelimiter, bool trimTrailingEmptyStrings)
		{
			if (source == null)
			{
				return null;
			}
			string[] parts = Regex.Split(source, regexDelimiter);
			if (trimTrailingEmptyStrings)
			{
				int count = parts.Length;
				while (count > 1 && parts[count - 1].Length == 0)
				{
					count--;
				}
				if (count < parts.Length)
				{
					string[] trimmed = new string[count];
					System.Array.Copy(parts, trimmed, count);
					parts = trimmed;
				}
			}
			return parts;
		}

		/// <summary>
		/// Replaces the first match of the pattern only.
		/// </summary>
		public static string ReplaceFirst(string source, string regex, string replacement)
		{
			return new Regex(regex).Replace(source, replacement, 1);
		}
	}
}
