/*
 * Shared migration model holding the chosen cloud creation mode, the selected local sources and
 * the settings for the cloud memories to create.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model
{
    public class TranslationMemoryMigration : ITranslationMemoryMigration
    {
        public CloudTmCreationMode CloudTmCreationMode { get; set; }

        /// <summary>
        /// The get-only lists start empty, so callers add to them but cannot replace them.
        /// </summary>
        public List<IFileBasedTmSource> FileBasedTmSourceFiles { get; } 
            = new List<IFileBasedTmSource>();

        public List<ICloudTmSettings> CloudTmConfiguration { get; }
            = new List<ICloudTmSettings>();
    }
}
