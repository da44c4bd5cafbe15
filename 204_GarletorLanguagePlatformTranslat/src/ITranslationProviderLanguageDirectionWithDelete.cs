using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A language direction of a provider that is not a translation memory but can delete the
	/// units it returned.
	/// </summary>
	public interface ITranslationProviderLanguageDirectionWithDelete : ITranslationProviderLanguageDirection
	{
		bool DeleteTranslationUnit(TranslationUnit translationUnit);

		/// <summary>
		/// Returns the number of units deleted.
		/// </summary>
		int DeleteTranslationUnits(TranslationUnit[] translationUnits);
	}
}
