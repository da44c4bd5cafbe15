/*
 * Builds a TmxSource from a TMX file's path and from the setup of the legacy memory that the
 * migration manager reads from that file.
 */
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders
{
	/// <summary>
	/// Reads the setup of a TMX file through the migration manager.
	/// </summary>
	public class TmxFileBasedTmProvider : IFileBasedTmProvider
	{
		/// <summary>
		/// Reads TMX files into legacy memories; only their setup is used here.
		/// </summary>
		private readonly ITranslationMemoryMigrationManager _migrationManager;

		public TmxFileBasedTmProvider(ITranslationMemoryMigrationManager migrationManager)
		{
			_migrationManager = migrationManager;
		}

		public IFileBasedTmSource GetFileBasedTmSource(string filePath)
		{
			// Only Setup is kept from the legacy memory. Exceptions from reading pass to the
			// caller, and AddFilesResult.Add turns them into an invalid-file flag.
			return new TmxSource(filePath, _migrationManager.GetTmxLegacyTranslationMemory(filePath).Setup);
		}
	}
}
