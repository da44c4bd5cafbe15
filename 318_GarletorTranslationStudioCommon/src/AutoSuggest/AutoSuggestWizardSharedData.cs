/*
 * Holds the values that the auto-suggest dictionary wizard collects, handed as one object to its
 * pages. Setting a different translation memory path clears every value derived from the old
 * memory. The processing limit and the shared-dictionary flag keep their values.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public class AutoSuggestWizardSharedData : ISharedWizardData
    {
        private string _translationMemoryFilePath;

        public string TranslationMemoryFilePath
        {
            get { return _translationMemoryFilePath; }
            set
            {
                // Equals copes with null on either side. Setting the same path again keeps the
                // languages, filter, output path and facade.
                if (!Equals(_translationMemoryFilePath, value))
                {
                    _translationMemoryFilePath = value;

                    SourceLanguage = null;
                    TargetLanguage = null;
                    Filter = null;
                    AutoSuggestDictionaryFilePath = null;
                    TranslationMemoryFacade = null;
                }
            }
        }

        public Language SourceLanguage { get; set; }

        public Language TargetLanguage { get; set; }

        public FilterExpression Filter { get; set; }

        public int MaximumTranslationUnitsToProcess { get; set; }

        public string AutoSuggestDictionaryFilePath { get; set; }

        public bool CanGenerateSharedAutoSuggestDictionaries { get; set; } = true;

        public ITranslationMemoryFacade TranslationMemoryFacade { get; set; }
    }
}
