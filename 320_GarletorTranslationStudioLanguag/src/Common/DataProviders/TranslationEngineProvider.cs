/*
 * Fetches translation engines from a translation back-end service, scoped to a source language,
 * target languages, a location, an access query and permissions. Each engine is converted into the
 * project wizard's TranslationEngine model. Language codes are resolved through the language
 * registry into LanguageWrapper objects carrying an English name, a culture name and a flag image.
 * A code the registry does not support is logged as a warning and becomes null. The resources of
 * each engine are regrouped by type in a fixed order: LLM, TM, MT, TB. Engines keep the order the
 * service returned them in.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using Languages = Garletor.ApiClientSdk.StudioTranslationBFF.Models.Languages;
using Resource = Garletor.ApiClientSdk.StudioTranslationBFF.Models.Resource;
using ResourceType = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums.ResourceType;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class TranslationEngineProvider : ITranslationEngineProvider
    {
        public TranslationEngineProvider(ITranslationBFFService studioBFFService,
            ILogger logger)
        {
            _translationResourcesBFFService = studioBFFService;
            _logger = logger;
        }

        public async Task<ObservableCollection<TranslationEngine>> GetTranslationEnginesAsync(string sourceLanguage,
            List<string> targetLanguages, string locationId, string accessQuery,
            List<string> permissions)
        {
            // The filter arguments are forwarded unchanged; no further filtering happens on the
            // client side.
            var allScopedEngines = await _translationResourcesBFFService.GetTranslationEngines(sourceLanguage,
                targetLanguages, locationId, accessQuery, permissions);
            // Conversion is synchronous and resolves every language code of every engine and
            // resource.
            return ConstructLcTranslationEngines(allScopedEngines);
        }

        private ObservableCollection<TranslationEngine> ConstructLcTranslationEngines(
            List<TranslationEngineResponseModel> allTranslationEngines)
        {
            var allLcScopedEngines = new ObservableCollection<TranslationEngine>();
            foreach (var sdkEngine in allTranslationEngines)
            {
                var lcTranslationEngine = new TranslationEngine
                {
                    Id = sdkEngine.Id,
                    Name = sdkEngine.Name,
                    Location = sdkEngine.Location,
                    LanguageProcessingRuleId = sdkEngine.LanguageProcessingRuleId,
                    LanguageProcessingRuleName = sdkEngine.LanguageProcessingRuleName,
                    Languages = ConvertLanguages(sdkEngine.Languages),
                    Resources = ConvertResources(sdkEngine.Resources)
                };
                allLcScopedEngines.Add(lcTranslationEngine);
            }

            return allLcScopedEngines;
        }

        private ICollection<TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair.Languages> ConvertLanguages(ICollection<Languages> languages)
        {
            // Each source language and each of its targets is converted separately. An unsupported
            // code leaves a null entry rather than being dropped, so list lengths match the
            // service data; for example, targets fr-FR plus an unsupported code give two entries,
            // the second null.
            return languages.Select(sdkL => new TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair.Languages
            {
                SourceLanguage = ConvertLanguage(sdkL.SourceLanguage),
                TargetLanguages = sdkL.TargetLanguages.Select(isoCode => ConvertLanguage(isoCode)).ToList()
            }).ToList();
        }

        private ICollection<TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.Resource>
            ConvertResources(ICollection<Resource> resources)
        {
            var convertedResources = new Collection<TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.Resource>();
            // Filtering in this sequence reorders resources by type while keeping order within a
            // type. For example, service order [TM a, MT b, LLM c, TM d] becomes [LLM c, TM a, TM
            // d, MT b]. A resource whose type is none of the four is not copied, so
            // ConvertToResourceType never returns Unknown for resources converted here.
            var llms = resources.Where(r => r.Type == ResourceType.LLM).ToList();
            ConvertResources(convertedResources, llms);

            var tms = resources.Where(r => r.Type == ResourceType.TM).ToList();
            ConvertResources(convertedResources, tms);

            var mts = resources.Where(r => r.Type == ResourceType.MT).ToList();
            ConvertResources(convertedResources, mts);

            var tbs = resources.Where(r => r.Type == ResourceType.TB).ToList();
            ConvertResources(convertedResources, tbs);

            return convertedResources;
        }

        /// <summary>
        /// Appends to the shared collection passed in, so successive calls build one list in call
        /// order.
        /// </summary>
        private void ConvertResources(
            Collection<TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.Resource>
                convertedResources,
            List<Resource> resourcesToConvert)
        {
            foreach (var sdkResource in resourcesToConvert)
            {
                var lcResource = new TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.Resource
                {
                    Id = sdkResource.Id, 
                    Penalty = sdkResource.Penalty, 
                    Name = sdkResource.Name,
                    CanConcordance = sdkResource.CanConcordance, 
                    CanTranslate = sdkResource.CanTranslate, 
                    CanUpdate = sdkResource.CanUpdate,
                    HasDetails = sdkResource.HasDetails, 
                    SourceLanguage = ConvertLanguage(sdkResource.SourceLanguage),
                    TargetLanguage = ConvertLanguage(sdkResource.TargetLanguage),
                    Type = ConvertToResourceType(sdkResource.Type)
                };

                // When AllTargetLanguages is null, SetLanguagesCollections is not called, and
                // TargetLanguage is then the only target information copied from the service
                // model.
                if (sdkResource.AllTargetLanguages != null)
                {
                    var targetLanguages =
                        sdkResource.AllTargetLanguages.Select(isoCode => ConvertLanguage(isoCode)).ToList();
                    lcResource.SetLanguagesCollections(targetLanguages);
                }

                convertedResources.Add(lcResource);
            }
        }

        private LanguageWrapper ConvertLanguage(string isoCode)
        {
            try
            {
                // The registry lookup is asynchronous. It is wrapped so this method can return
                // synchronously, because it is called inside LINQ projections and object
                // initializers.
                var language = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() =>
                    LanguageRegistryApi.Instance.CultureMetadataManager.GetLanguageAsync(isoCode)));
                // Id keeps the code exactly as passed in, and the flag image is looked up by that
                // same code.
                return new LanguageWrapper
                {
                    Id = isoCode, Name = language.EnglishName, CultureName = language.CultureInfo.Name,
                    Image = new FlagResources(isoCode).Image
                };
            }
            catch (UnsupportedLanguageException)
            {
                // Only UnsupportedLanguageException is caught; any other exception from the lookup
                // escapes the whole engine conversion. After the warning, control falls through to
                // return null.
                _logger.Log(LogLevel.Warning, "Attempted to convert string '" + isoCode + "' to a culture; expected an ISO language code.");
            }

            return null;
        }

        private TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.ResourceType ConvertToResourceType(
            ResourceType type)
        {
            // Maps each service enum value to the wizard enum value of the same name; any other
            // value maps to Unknown.
            switch (type)
            {
                case ResourceType.TM:
                    return LCProjectWizard.TranslationResources.Model.ResourceType.TM;
                case ResourceType.TB:
                    return TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.ResourceType.TB;
                case ResourceType.MT:
                    return TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.ResourceType.MT;
                case ResourceType.LLM:
                    return TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.ResourceType.LLM;
                default:
                    return TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.ResourceType.Unknown;
            }
        }

        private readonly ITranslationBFFService _translationResourcesBFFService;
        private readonly ILogger _logger;
    }
}
