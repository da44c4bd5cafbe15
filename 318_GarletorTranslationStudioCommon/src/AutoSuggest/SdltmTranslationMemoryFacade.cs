/*
 * Exposes a file-based translation memory through ITranslationMemoryFacade. The constructor only
 * stores the path and the provider service. The memory is opened and unlocked on the first read of
 * any property that needs it, using the provider service's credential store, and that instance is
 * reused afterwards. The language properties are worked out again on every read from the memory's
 * language direction.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public class SdltmTranslationMemoryFacade : ITranslationMemoryFacade
    {
        private FileBasedTranslationMemory _translationMemory;
        private readonly ITranslationProviderService _translationProviderService;

        public SdltmTranslationMemoryFacade(string translationMemoryFilePath, ITranslationProviderService translationProviderService)
        {
            TranslationMemoryFilePath = translationMemoryFilePath;
            _translationProviderService = translationProviderService;
        }

        public string TranslationMemoryFilePath { get; }

        public Language SourceLanguage
        {
            get
            {
                var cultureCode = TranslationMemory.LanguageDirection.SourceLanguage;
                // The culture code is turned into a language by the registry's async lookup, which
                // WrapAsyncCode runs synchronously. The target language below follows the same
                // steps.
                return Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode<LanguageBase>(() => Garletor.Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetLanguageAsync((string)cultureCode)));
            }
        }

        public Language TargetLanguage
        {
            get
            {
                var cultureCode = TranslationMemory.LanguageDirection.TargetLanguage;
                return Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode<LanguageBase>(() => Garletor.Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetLanguageAsync((string)cultureCode)));
            }
        }

        /// <summary>
        /// Both lists hold the memory's source language and then its target language, so either
        /// direction can be chosen. Each read builds a new list and repeats both lookups.
        /// </summary>
        public IList<Language> AvailableSourceLanguages => new List<Language>{ SourceLanguage, TargetLanguage };

        public IList<Language> AvailableTargetLanguages => new List<Language> { SourceLanguage, TargetLanguage };

        public int TranslationUnitCount => TranslationMemory.LanguageDirection.GetTranslationUnitCount();

        public FieldDefinitionCollection Fields => TranslationMemory.FieldDefinitions;

        public FileBasedTranslationMemory TranslationMemory
        {
            get
            {
                // Because opening happens here, errors from opening or unlocking show up at the
                // first property read, not in the constructor.
                if (_translationMemory == null)
                {
                    _translationMemory = TranslationMemoryUtil.OpenAndUnlock(
                        TranslationMemoryFilePath,
                        _translationProviderService.TranslationProviderCredentialStore,
                        "tm.readtu");
                }

                return _translationMemory;
            }
        }
    }
}
