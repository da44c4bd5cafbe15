using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation provider other than a translation memory that recognizes placeables (numbers, dates,
	/// measurements, …) with language resources and recognizers of its own.
	/// </summary>
	public interface ISupportPlaceables
	{
		LanguageResourceBundleCollection LanguageResourceBundles { get; }

		BuiltinRecognizers Recognizers { get; }
	}
}
