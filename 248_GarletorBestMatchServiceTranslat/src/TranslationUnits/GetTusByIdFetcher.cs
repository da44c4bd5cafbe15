/*
 * Fetches translation units by their resource ids. The ids are split into one memory id and a list
 * of unit ids, the service returns a BCM document for that memory and language pair, and the
 * injected converter turns the document back into TranslationUnit objects.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationResourcesApi.TM.Common;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    public class GetTusByIdFetcher : IGetTusByIdFetcher
    {
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly IBCMConverter _bcmConverter;
        
        public GetTusByIdFetcher(IJoinableTaskFactory joinableTaskFactory, IBCMConverter bcmConverter)
        {
            _joinableTaskFactory = joinableTaskFactory;
            _bcmConverter = bcmConverter;
        }
        
        public TranslationUnit[] GetTranslationUnits(string[] translationResourceIds, CultureCode sourceLanguage, CultureCode targetLanguage, ITranslationBFFService translationBffService)
        {
            // Null or empty input returns null, not an empty array, so callers must check for
            // null.
            if (translationResourceIds == null || translationResourceIds.Length == 0)
            {
                return null;
            }

            // All unit ids go out under the one tmId returned with them; an empty tmId or no unit
            // ids returns null before any service call.
            var (tmId, tuIds) = TranslationResourceIdUtil.GetTranslationUnitIds(translationResourceIds);

            if (string.IsNullOrEmpty(tmId) || tuIds == null || tuIds.Count == 0)
            {
                return null;
            }
            
            // Run blocks until the async fetch completes, and a null result or missing Content
            // also ends in null.
            var translationUnitResult = _joinableTaskFactory.Run(async () => 
                await translationBffService.GetTusV2Async(tmId, sourceLanguage, targetLanguage, tuIds).ConfigureAwait(false));

            var bcmDocument = translationUnitResult?.Content;
            if (bcmDocument == null)
            {
                return null;
            }
            
            return _bcmConverter.ConvertDocumentToTranslationUnits(bcmDocument, false);
        }
    }
}
