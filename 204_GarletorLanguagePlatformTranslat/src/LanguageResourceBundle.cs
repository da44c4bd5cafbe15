using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The language resources (abbreviations, variables, ordinal followers, segmentation rules, …) that a
	/// translation memory keeps for one language.
	/// </summary>
	public class LanguageResourceBundle
	{
		public LanguageResourceBundle(CultureCode language)
		{
			Language = language;
		}

		public CultureCode Language { get; }

		/// <summary>A bundle of the same language, for another memory to take.</summary>
		public LanguageResourceBundle Clone()
		{
			return new LanguageResourceBundle(Language);
		}
	}
}
