namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// What a caller may do with a translation memory, lowest first.
	/// </summary>
	public enum Permission
	{
		None = 0,
		ReadOnly = 1,
		ReadWrite = 2,
		Maintenance = 3,
		Administrator = 4
	}
}
