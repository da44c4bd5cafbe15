namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Provides options that may be selected by the user when some kind of
	/// error occurs during an import or export operation.
	/// </summary>
	public enum ImportExportResponse
	{
		/// <summary>
		/// Continue the operation after the error. This response may be
		/// useful if you wish to continue importing or exporting as many
		/// entries as possible, even in the presence of errors.
		/// </summary>
		Continue = 0,

		/// <summary>
		/// Stop the operation.
		/// </summary>
		Cancel = 1
	}
}
