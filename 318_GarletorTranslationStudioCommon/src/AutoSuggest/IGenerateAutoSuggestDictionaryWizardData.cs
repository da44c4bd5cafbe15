/*
 * Contract for the auto-suggest dictionary wizard's shared data, which wizard pages read and write
 * through Site.Data.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public interface IGenerateAutoSuggestDictionaryWizardData : IWizardData
    {
        /// <summary>
        /// In the shown implementation, setting a different path clears the languages, filter,
        /// output path and facade.
        /// </summary>
        string TranslationMemoryFilePath { get; set; }
        Language SourceLanguage { get; set; }
        Language TargetLanguage { get; set; }
        FilterExpression Filter { get; set; }
        int MaximumTranslationUnitsToProcess { get; set; }
        string AutoSuggestDictionaryFilePath { get; set; }
        ITranslationMemoryFacade TranslationMemoryFacade { get; set; }
        bool CanGenerateSharedAutoSuggestDictionaries { get; set; }
    }
}
