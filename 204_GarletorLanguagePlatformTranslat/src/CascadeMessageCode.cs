namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// What a <see cref="CascadeMessage"/> reports about its cascade entry.
	/// </summary>
	public enum CascadeMessageCode
	{
		TranslationProviderThrewException,
		TranslationProviderDoesNotSupportConcordanceSearch,
		TranslationProviderDoesNotSupportDocumentSearch,
		TranslationProviderDoesNotSupportTranslation,
		TranslationProviderDoesNotSupportSourceConcordanceSearch,
		TranslationProviderDoesNotSupportTargetConcordanceSearch,
		TranslationProviderDoesNotSupportSearchForTranslationUnits,
		TranslationProviderIsReadOnly,
		TranslationProviderDoesNotSupportUpdate,
		TranslationProviderRequiersUpgrade,
		/// <summary>
		/// The file of a file-based translation memory is not where the entry says.
		/// </summary>
		TmMissingStorageFile,
	}
}
