
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// The translation engine a batch is translated with, its settings and what the batch holds.
    /// </summary>
    public class BatchTranslateDefinition
    {
        public string TranslationEngineId { get; set; }

        public BatchTranslateSettings BatchTranslateSettings { get; set; }

        public SegmentsBatchInfo SegmentsBatchInfo { get; set; }
    }
}
