namespace Garletor.LanguagePlatform
{
	/// <summary>
	/// How a translation provider translates. It stands in the language platform's namespace, where both
	/// the translation memory's own provider (this part) and the translation memory API's providers (204)
	/// and their plug-ins find it.
	/// </summary>
	public enum TranslationMethod
	{
		Unknown,
		TranslationMemory,
		MachineTranslation,
		Mixed,
		Other,
		/// <summary>
		/// Machine translation for Asian languages.
		/// </summary>
		AsianLanguageMachineTranslation
	}
}
