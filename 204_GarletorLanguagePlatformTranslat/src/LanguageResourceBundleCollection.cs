using System.Collections.ObjectModel;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory's language resource bundles, one a language.
	/// </summary>
	public class LanguageResourceBundleCollection : Collection<LanguageResourceBundle>
	{
	}
}
