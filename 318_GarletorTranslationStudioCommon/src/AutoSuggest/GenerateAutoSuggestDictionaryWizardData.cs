/*
 * Holds the choices a wizard gathers for building an auto-suggest dictionary from a translation
 * memory. These are the memory's path and opened facade, its source and target languages, a
 * filter, a cap on translation units and the output path. Most properties are plain stores.
 * Setting a new memory path clears the languages, filter, output path and facade, so those must be
 * assigned after the path, never before it.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public class GenerateAutoSuggestDictionaryWizardData : AbstractWizardData, IGenerateAutoSuggestDictionaryWizardData
    {
        private string _translationMemoryFilePath = null;
        private Core.Globalization.Language _sourceLanguage = null;
        private Core.Globalization.Language _targetLanguage = null;
        private FilterExpression _filter = null;
        /// <summary>
        /// Zero by default. The setter accepts any value, including negatives, without checking.
        /// </summary>
        private int _maximumTranslationUnitsToProcess = 0;
        private string _autoSuggestDictionaryFilePath = null;
        private ITranslationMemoryFacade _translationMemoryFacade = null;

        public string TranslationMemoryFilePath
        {
            get => _translationMemoryFilePath;
            set
            {
                // object.Equals compares the strings ordinally and handles null. Assigning the
                // same path again, or null when it is already null, therefore keeps the current
                // languages, filter and facade.
                if (Equals(_translationMemoryFilePath, value))
                {
                    return;
                }
                _translationMemoryFilePath = value;
                _sourceLanguage = null;
                _targetLanguage = null;
                _filter = null;
                _autoSuggestDictionaryFilePath = null;
                _translationMemoryFacade = null;
            }
        }

        public Core.Globalization.Language SourceLanguage
        {
            get => _sourceLanguage;
            set => _sourceLanguage = value;
        }

        public Core.Globalization.Language TargetLanguage
        {
            get => _targetLanguage;
            set => _targetLanguage = value;
        }

        public FilterExpression Filter
        {
            get => _filter;
            set => _filter = value;
        }

        public int MaximumTranslationUnitsToProcess
        {
            get => _maximumTranslationUnitsToProcess;
            set => _maximumTranslationUnitsToProcess = value;
        }

        public string AutoSuggestDictionaryFilePath
        {
            get => _autoSuggestDictionaryFilePath;
            set => _autoSuggestDictionaryFilePath = value;
        }

         public ITranslationMemoryFacade TranslationMemoryFacade
        {
            get => _translationMemoryFacade;
            set => _translationMemoryFacade = value;
        }

        public bool CanGenerateSharedAutoSuggestDictionaries
        {
            get => _canGenerateSharedAutoSuggestDictionaries;
            set => _canGenerateSharedAutoSuggestDictionaries = value;
        }

        /// <summary>
        /// True by default. Unlike most of the other choices, it is not cleared when the memory
        /// path changes.
        /// </summary>
        private bool _canGenerateSharedAutoSuggestDictionaries = true;
    }
}
