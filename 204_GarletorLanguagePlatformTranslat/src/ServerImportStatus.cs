namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Where an import stands that <see cref="TranslationMemoryImporter"/> runs: a translation memory server
	/// imports in its own time, so its callers poll until the import is neither submitted nor in progress.
	/// </summary>
	public enum ServerImportStatus
	{
		NotSubmitted,
		Submitted,
		InProgress,
		Completed,
		Cancelled,
		Failed
	}
}
