using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A language resources template: the language resource bundles, recognizers and word count settings a
	/// translation memory created from it takes.
	/// </summary>
	public interface ILanguageResourcesTemplate
	{
		string Name { get; set; }

		string Description { get; set; }

		LanguageResourceBundleCollection LanguageResourceBundles { get; }

		BuiltinRecognizers Recognizers { get; set; }

		/// <summary>
		/// Null when the template sets no word count flags.
		/// </summary>
		WordCountFlags? WordCountFlags { get; set; }
	}
}
