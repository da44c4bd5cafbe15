namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How a translation provider translates.
	/// </summary>
	public enum TranslationMethod
	{
		Unknown,
		TranslationMemory,
		MachineTranslation,
		Mixed,
		Other
	}
}
