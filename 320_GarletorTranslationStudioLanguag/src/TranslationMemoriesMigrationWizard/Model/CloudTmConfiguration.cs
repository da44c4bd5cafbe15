/*
 * Settings for one cloud translation memory to create: its descriptive text, location, field
 * template, language resource rules, import options and attached local sources.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model
{
    public class CloudTmConfiguration : ICloudTmSettings
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Copyright { get; set; }

        public string Location { get; set; }

        public string FieldTemplate { get; set; }

        public string LanguageResourceRules { get; set; }

        public CloudTmImportSettings ImportSettings { get; set; }

        public List<IFileBasedTmSource> FileBasedTmSources { get; set; }
    }
}
