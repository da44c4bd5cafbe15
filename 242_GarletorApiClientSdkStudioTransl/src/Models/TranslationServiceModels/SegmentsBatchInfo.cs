
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// What a batch holds: its counts, the file it belongs to and whether it is the file's last one.
    /// </summary>
    public class SegmentsBatchInfo
    {
        public int CharacterCount { get; set; }

        public int WordCount { get; set; }

        public int SegmentCount { get; set; }

        public string FileId { get; set; }

        public bool IsLastBatch { get; set; }
    }
}
