/*
 * Lazily loads the language processing rules for one language resource template from the BFF
 * service. It exposes them, converted by LanguageResourceConverter, as recognizers and language
 * resource bundles. The first read of either property under the shared lock fetches the rules
 * model, blocking on the async call, and then fills both converted results; later reads return the
 * cached values. The raw model is cached separately, so a repeated conversion reuses it without
 * another request.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.BestMatchService.TranslationProvider
{
    public class LanguageProcessingRulesProvider
    {
        private readonly object _lockObject = new object();
        private readonly LanguageResourceConverter _languageResourceConverter;

        /// <summary>
        /// Null means not loaded yet; both properties test only this field, so it also serves as
        /// the loaded flag for _recognizers. Being internal, it can be read or set elsewhere in the
        /// assembly without taking the lock.
        /// </summary>
        internal LanguageResourceBundleCollection _lazyLanguageResourceBundles;

        private LanguageProcessingRulesModel _languageProcessingRulesModel;
        private readonly string _languageResourceTemplateId;
        private readonly ITranslationBFFService _translationResourcesBFFService;
        private BuiltinRecognizers _recognizers;

        public LanguageProcessingRulesProvider(
            LanguageResourceConverter languageResourceConverter,
            ITranslationBFFService translationResourcesBFFService,
            string languageResourceTemplateId)
        {
            _languageResourceConverter = languageResourceConverter;
            _translationResourcesBFFService = translationResourcesBFFService;
            _languageResourceTemplateId = languageResourceTemplateId;
        }

        public BuiltinRecognizers Recognizers
        {
            get
            {
                // Uses the same lock and the same null check as LanguageResourceBundles, so
                // whichever property is read first loads both values.
                lock (_lockObject)
                {
                    if (_lazyLanguageResourceBundles == null)
                    {
                        GetLanguageProcessingRules();
                    }
                    return _recognizers;
                }
            }
        }

        public LanguageResourceBundleCollection LanguageResourceBundles
        {
            get
            {
                lock (_lockObject)
                {
                    if (_lazyLanguageResourceBundles == null)
                    {
                        GetLanguageProcessingRules();
                    }
                    return _lazyLanguageResourceBundles;
                }
            }
        }

        //Get LanguageProcessingRules from API (if needed) Then call conversion to LanguageResourceBundleCollection and BuiltinRecognizers
        private void GetLanguageProcessingRules()
        {
            var languageProcessingRulesModel = GetLanguageProcessingRulesModel();
            // If either conversion throws, _lazyLanguageResourceBundles stays null and the next
            // property read tries again, reusing the cached model.
            _recognizers = _languageResourceConverter.GetRecognizers(languageProcessingRulesModel);
            _lazyLanguageResourceBundles = _languageResourceConverter.GetLanguageResourceBundles(languageProcessingRulesModel);
        }

        private LanguageProcessingRulesModel GetLanguageProcessingRulesModel()
        {
            if (_languageProcessingRulesModel == null)
            {
                // .Result blocks the calling thread until the request completes; a failed request
                // throws here, wrapped in an AggregateException, and leaves the model null so a
                // later call retries.
                _languageProcessingRulesModel = _translationResourcesBFFService.GetLanguageProcessingRules(_languageResourceTemplateId).Result;
            }

            return _languageProcessingRulesModel;
        }
    }
}
