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

		/// <summary>The code of the bundle's language (its culture name).</summary>
		public string LanguageCode => Language.Name;

		/// <summary>
		/// Whether the bundle holds resources of its own for its language. A bundle keeps only its language here
		/// (its resources wait with the language resource editors), so none is customized and a settings window
		/// drops it as empty.
		/// </summary>
		public bool IsCustomized()
		{
			return false;
		}

		/// <summary>A bundle of the same language, for another memory to take.</summary>
		public LanguageResourceBundle Clone()
		{
			return new LanguageResourceBundle(Language);
		}
	}
}
