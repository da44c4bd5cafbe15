using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// A localizable part of a tag's content, kept in a paragraph unit of its own.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SubContent
    {
        [JsonProperty("sourceTagContentOffset")]
        public int SourceTagContentOffset { get; set; }

        [JsonProperty("length")]
        public int Length { get; set; }

        [JsonProperty("paragraphUnitId")]
        public string ParagraphUnitId { get; set; }

        public SubContent Clone() => (SubContent)MemberwiseClone();
    }
}
