/*
 * Wizard data for aligning two documents. It adds the source and target file paths to the shared
 * translation-memory state and carries the open-alignment settings passed in at construction,
 * which cannot be replaced afterwards from outside.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.AlignmentEditor.Wizards;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard
{
    class AlignmentDocumentsWizardData : TranslationMemoryData
    {
        public string SourceFilePath { get; set; }
        public string TargetFilePath { get; set; }

        #region Optional wizard settings

        public IOpenAlignmentSettings OpenSettings { get; private set; }

        #endregion

        public AlignmentDocumentsWizardData(IOpenAlignmentSettings openSettings)
        {
            OpenSettings = openSettings;
        }
    }
}
