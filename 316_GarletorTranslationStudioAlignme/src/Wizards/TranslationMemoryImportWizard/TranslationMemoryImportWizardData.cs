/*
 * Import wizard data that adds the import settings and an alignment-metadata flag to the shared
 * translation-memory state.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard
{
    public class TranslationMemoryImportWizardData : TranslationMemoryData
    {
        public bool UseAlignmentMetaData { get; set; }
        public ImportSettings ImportSettings { get; set; }
    }
}
