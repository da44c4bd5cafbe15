/*
 * Shared state passed between the export wizard pages. The translation memory language direction
 * is fixed at construction. The file path, filter and TMX flag are written by the settings page
 * through internal setters and read when the job request is built.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class TmExportSharedWizardData : ISharedWizardData
    {
        public TmExportSharedWizardData(ITranslationMemoryLanguageDirectionManagementObject tm)
        {
            TmLanguageDirection = tm;
        }

        public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; }

        public string ExportFilePath { get; internal set; }

        public FilterExpression FilterExpression { get; internal set; }

        public bool ExportToTmx { get; internal set; }
    }
}
