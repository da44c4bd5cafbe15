using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// One language resource of a bundle, as an editor edits it: the resource's type, the bundle that holds it and the
	/// bundle's language.
	/// </summary>
	public class LanguageResourceEntry
	{
		public LanguageResourceEntry(LanguageResourceType languageResourceType, LanguageResourceBundle languageResourceBundle)
		{
			LanguageResourceType = languageResourceType;
			LanguageResourceBundle = languageResourceBundle;
			Language = new Language(languageResourceBundle.LanguageCode);
		}

		public LanguageResourceType LanguageResourceType { get; }

		public LanguageResourceBundle LanguageResourceBundle { get; }

		public Language Language { get; }
	}
}
