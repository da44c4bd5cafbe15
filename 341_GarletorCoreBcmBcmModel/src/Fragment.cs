using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A piece of a document (a segment pair) with the skeleton its tags refer to.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Fragment : MetadataContainer
    {
        [JsonProperty("documentId")]
        public string DocumentId { get; set; }

        /// <summary>
        /// The position of the fragment in the document.
        /// </summary>
        [JsonProperty("index")]
        public int Index { get; set; }

        [JsonProperty("sourceLanguageCode")]
        public string SourceLanguageCode { get; set; }

        [JsonProperty("targetLanguageCode")]
        public string TargetLanguageCode { get; set; }

        [JsonProperty("sourceContent")]
        public Segment SourceContent { get; set; }

        [JsonProperty("targetContent")]
        public Segment TargetContent { get; set; }

        [JsonProperty("skeleton")]
        public FileSkeleton Skeleton { get; set; }
    }
}
