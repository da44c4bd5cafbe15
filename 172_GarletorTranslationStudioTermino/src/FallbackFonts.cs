/*
 * Maps a language code to a fallback font name. Only "ML", in any case, gets one; every other or
 * empty code returns null.
 */
using System;

namespace Garletor.TranslationStudio.Terminology
{
	internal class FallbackFonts
	{
		private const string Language_ML = "ML";
		private const string FallbackFont_ML = "Kartika";

		public string GetFallbackFontName(string language)
		{
			if (string.IsNullOrEmpty(language) || !language.Equals(Language_ML, StringComparison.InvariantCultureIgnoreCase))
			{
				return null;
			}

			return FallbackFont_ML;
		}
	}
}
