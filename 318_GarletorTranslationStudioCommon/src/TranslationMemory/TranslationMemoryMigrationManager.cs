/*
 * Factory for file-based TM creators and legacy TMX memory wrappers; each call builds a new
 * instance and passes the TMX path straight to the wrapper.
 */
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public class TranslationMemoryMigrationManager : ITranslationMemoryMigrationManager
	{
		public IFileBasedTranslationMemoryCreator CreateFileBasedTranslationMemoryCreator() => new FileBasedTranslationMemoryCreator();

		public ITmxLegacyTranslationMemory GetTmxLegacyTranslationMemory(string tmxFilePath) => new TmxLegacyTranslationMemory(tmxFilePath);

	}
}
