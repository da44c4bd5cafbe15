/*
 * Wizard data for an import: the files and settings the user sets, plus results that can only be
 * read.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public interface IImportWizardData : IWizardData
    {
        string[] ImportFiles { get; set; }
        ImportSettings ImportSettings { get; set; }
        /// <summary>
        /// ImportStatistics has only a getter, one array entry per statistics object, so callers
        /// cannot replace it.
        /// </summary>
        ImportStatistics[] ImportStatistics { get; }
        ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; }
    }
}
