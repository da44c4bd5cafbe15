using Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    /// <summary>
    /// Encapsulates all relevant data to work on a batch translation job
    /// </summary>
    public class BatchTranslationData
    {
        /// <summary>
        /// Gets or sets the TranslationUnits substituted by request condition
        /// </summary>
        public TranslationUnit[] TranslationUnits { get; set; }

        /// <summary>
        /// Gets or sets the final output results for the translation units
        /// </summary>
        public SearchResults[] SearchResults { get; set; }

        /// <summary>
        /// Gets or sets the applied translation mask for the translation method
        /// </summary>
        public bool[] Mask { get; set; }

        /// <summary>
        /// Gets or sets the source data of the provided translation units
        /// </summary>
        public SourceSegmentCountData SourceSegmentCountData { get; set; }

        /// <summary>
        /// Gets or sets the search settings received as input parameter
        /// </summary>
        public SearchSettings Settings { get; set; }

        /// <summary>
        /// Gets or sets the user profile
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the source and target languages
        /// </summary>
        public LanguagePair LanguageDirection { get; set; }

        /// <summary>
        /// Gets or sets the batch request model sent to batch MT
        /// </summary>
        public BatchTranslateRequest BatchTranslateRequest { get; set; }

        /// <summary>
        /// Gets or sets the batch operation response id received after a request was sent to batch MT
        /// </summary>
        public string BatchOperationId { get; set; }

        /// <summary>
        /// Gets or sets the result returned by batch by polling the provided status endpoint
        /// </summary>
        public BatchTranslateResult BatchTranslateResult { get; set; }

        /// <summary>
        /// Gets a value indicating whether the processing is for the last batch
        /// </summary>
        public bool IsLastBatch { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the batch translation methods uses Machine Translate or not
        /// (Machine Translate may not be present in the specialized project translation methods)
        /// </summary>
        public bool UseMachineTranslate { get; set; }
    }
}
