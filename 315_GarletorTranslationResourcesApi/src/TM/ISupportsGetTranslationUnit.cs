namespace Garletor.TranslationResourcesApi.TM
{
	using Garletor.Core.Globalization;
	using Garletor.LanguagePlatform.TranslationMemory;

	/// <summary>
	/// Support for getting TranslationUnits via an ID
	/// </summary>
	public interface ISupportsGetTranslationUnit
	{
		/// <summary>
		/// Gets one unit by its resource ID, for the given language pair.
		/// </summary>
		TranslationUnit GetTranslationUnit(string translationResourceId, CultureCode sourceLanguage, CultureCode targetLanguage);
	}
}
