/*
 * Batch translation request: a batch definition, the language pair, a Bcm Fragment as context and
 * a Bcm Document as content.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels.TranslationService
{
    public class BatchTranslateRequest
    {
        public BatchTranslateDefinition BatchTranslateDefinition { get; set; }

        public LanguagePair LanguagePair { get; set; }

        public Fragment Context { get; set; }

        public Document Content { get; set; }
    }
}
