using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    /// <summary>
    /// Provides access to the wizard data collection.
    /// </summary>
    public interface IExportWizardData : IWizardData
    {
        /// <summary>
        /// Gets the language direction of the TM being exported.
        /// </summary>
        ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; }


        /// <summary>
        /// Gets or sets the path of the TMX export file.
        /// </summary>
        string ExportFilePath { get; set; }


        /// <summary>
        /// Filter Expression for tm exported.
        /// </summary>
        FilterExpression FilterExpression { get; set; }

        /// <summary>
        /// Gets or sets if the export happens for drarovex 2007.
        /// </summary>
        bool ExportToDrarovex2007 { get; set; }
    }
}
