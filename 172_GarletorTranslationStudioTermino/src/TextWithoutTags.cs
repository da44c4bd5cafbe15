/*
 * Strips xref tags from text: each opening tag up to its first > and every closing tag are
 * removed, and null or empty input gives an empty string.
 */
using System.Text.RegularExpressions;

namespace Garletor.TranslationStudio.Terminology
{
	internal class TextWithoutTags
	{
		private readonly string _text;

		public TextWithoutTags(string text)
		{
			_text = SanitizeText(text);
		}

		public static string SanitizeText(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return string.Empty;
			}

			return Regex.Replace(input, "<xref.*?>", string.Empty).Replace("</xref>", string.Empty);
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
