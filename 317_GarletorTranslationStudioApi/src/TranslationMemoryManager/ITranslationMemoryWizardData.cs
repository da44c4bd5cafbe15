using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public interface ITranslationMemoryWizardData : IWizardData
    {
        string Name { get; set; }
        string Description { get; set; }
        string Copyright { get; set; }

        /// <summary>
        /// Settable, so the wizard can lock the language choice.
        /// </summary>
        bool CanChangeLanguages { get; set; }

        ILanguageDirection[] AvailableLanguageDirections { get; set; }

        FuzzyIndexes FuzzyIndexes { get; set; }

        bool CreateCharacterBasedIndices { get; set; }

        bool SupportFineGrainedAlignment { get; set; }

        /// <summary>
        /// Service and TranslationMemory have only getters, so the wizard's user cannot replace
        /// them.
        /// </summary>
        ITranslationMemoryManagementService Service { get; }

        ITranslationMemoryManagementObject TranslationMemory { get; }

        IList<FieldDefinition> Fields { get; }

        BuiltinRecognizers Recognizers { get; set; }

        /// <summary>
        /// Nullable, so null means that no word count flags were chosen, which is not the same as a
        /// zero value.
        /// </summary>
        WordCountFlags? WordCountFlags { get; set; }

        ILanguageResourcesTemplate LanguageResourcesTemplate { get; set; }

        /// <summary>
        /// Written out with its full namespace, so the type is the one from TranslationMemoryApi.
        /// </summary>
        Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory TemplateTranslationMemory { get; set; }
    }
}
