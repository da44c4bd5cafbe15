namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The <see cref="IServerBasedTranslationMemory"/> status.
	/// </summary>
	public enum TranslationMemoryStatus
	{
		/// <summary>
		/// A value representing an available <see cref="IServerBasedTranslationMemory"/>.
		/// </summary>
		Available,

		/// <summary>
		/// A value representing a read only <see cref="IServerBasedTranslationMemory"/>.
		/// </summary>
		ReadOnly,

		/// <summary>
		/// A value representing an offline <see cref="IServerBasedTranslationMemory"/>.
		/// </summary>
		OffLine
	}
}
