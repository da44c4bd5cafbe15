/*
 * Tests text against a regular expression given as a string.
 */
using System.Text.RegularExpressions;

namespace Garletor.MultiTerm.Core.Utilities
{
	public class StringUtilities
	{
		/// <summary>
		/// An invalid pattern throws; a match anywhere in text counts.
		/// </summary>
		public bool StringMatchesPattern(string pattern, string text)
		{
			Regex regex = new Regex(pattern);
            return regex.IsMatch(text);
		}

		public StringUtilities()
		{

		}
	}
}
