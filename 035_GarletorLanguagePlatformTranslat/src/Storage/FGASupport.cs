namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Whether a memory keeps fine-grained alignment data. Stored as a number; keep the values.
	/// </summary>
	internal enum FGASupport
	{
		Legacy = 0,
		Off = 1,
		Automatic = 2,
		Manual = 3
	}
}
