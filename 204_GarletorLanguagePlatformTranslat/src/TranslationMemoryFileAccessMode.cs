namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The level of access a password opens a file-based translation memory with; each level allows what
	/// the one before it does.
	/// </summary>
	public enum TranslationMemoryFileAccessMode
	{
		ReadOnly = 1,

		ReadWrite = 2,

		Maintenance = 3,

		Administrator = 4
	}
}
