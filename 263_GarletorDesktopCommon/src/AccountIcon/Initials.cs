using System.Text.RegularExpressions;

namespace Garletor.Desktop.Common.AccountIcon
{
	/// <summary>
	/// The initials shown on an account's icon; the same rules as the Initials of
	/// Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon (249).
	/// </summary>
	public static class Initials
	{
		/// <summary>
		/// Up to 2 upper case characters from the first and last word of <paramref name="name"/>,
		/// leaving out punctuation, symbols, digits and suffixes such as "Jr" or "III".
		/// </summary>
		public static string ExtractInitialsFromName(string name)
		{
			// Remove punctuation, mathematical symbols, control characters and numbers
			var value = Regex.Replace(name, @"[\p{P}\p{S}\p{C}\p{N}]+", "");
			// Remove extra whitespace
			value = Regex.Replace(value, @"\p{Z}+", " ");
			// Remove suffixes
			value = Regex.Replace(value.Trim(), @"\s+(?:[JS]R|I{1,3}|I[VX]|VI{0,3})$", "", RegexOptions.IgnoreCase);
			// Remove all but the first character of each word
			value = Regex.Replace(value, @"^(\p{L})[^\s]*(?:\s+(?:\p{L}+\s+(?=\p{L}))?(?:(\p{L})\p{L}*)?)*$", "$1$2").Trim();

			if (value.Length > 2)
			{
				value = value.Substring(0, 2);
			}

			return value.ToUpperInvariant();
		}
	}
}
