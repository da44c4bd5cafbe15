/*
 * Reads the translation memory setup of a TMX file through a migration manager. It pairs that
 * setup with the file path in a TmxSource. The public constructor creates its own manager; the
 * internal one accepts an injected manager.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi.Upgrade;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers
{
    internal class TmxFileSniffer : ITmxFileSniffer
    {
        private readonly IBaseTranslationMemoryMigrationManager _migrationManager;

        public TmxFileSniffer()
        {
            _migrationManager = new BaseTranslationMemoryMigrationManager();
        }

        internal TmxFileSniffer(IBaseTranslationMemoryMigrationManager baseTranslationMemoryMigrationManager)
        {
            _migrationManager = baseTranslationMemoryMigrationManager;

        }
        public IFileBasedTmSource GetTmxSetup(string filePath)
        {
            // Rejects a null or empty path with ArgumentNullException before the manager is
            // called.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("tmxFilePath");
            }

         
            // Loads the file as a legacy translation memory; its setup, together with the original
            // path, forms the returned source.
            var translationMemory = _migrationManager.GetTmxLegacyTranslationMemory(filePath);
            return new TmxSource(filePath, translationMemory.GetSetup());

        }
    }
}
