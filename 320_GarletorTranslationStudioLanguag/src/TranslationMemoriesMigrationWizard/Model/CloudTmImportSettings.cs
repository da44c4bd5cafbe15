/*
 * Import options for a cloud translation memory: recognizers, the update mode when target segments
 * differ, plain-text import of units, and word count flags.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model
{
    public class CloudTmImportSettings
    {
        public BuiltinRecognizers Recognizers { get; set; }

        public TuUpdateMode TargetSegmentsDiffer { get; set; }

        public bool ImportTusAsPlainText { get; set; }

        public WordCountFlags WordCountFlags { get; set; }
    }
}
