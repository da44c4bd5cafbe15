namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

	/// <summary>
	/// Provides methods for converting legacy TM's to new TM's.
	/// </summary>
	public interface ITranslationMemoryMigrationManager
	{
		/// <summary>
		/// Gets the translation memory object from file.
		/// </summary>
		/// <param name="tmxFilePath">The TM file path.</param>
		/// <returns>A <see cref="ITmxLegacyTranslationMemory"/> instance.</returns>
		ITmxLegacyTranslationMemory GetTmxLegacyTranslationMemory(string tmxFilePath);

		/// <summary>
		/// Creates a file based translation memory creator.
		/// </summary>
		/// <returns>A <see cref="IFileBasedTranslationMemoryCreator"/> instance.</returns>
		IFileBasedTranslationMemoryCreator CreateFileBasedTranslationMemoryCreator();
	}
}
