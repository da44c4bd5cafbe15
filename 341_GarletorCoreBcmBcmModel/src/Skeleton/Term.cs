/*
 * A single term with a string id, its text, a score and metadata, serialized only through the
 * marked properties. Clone copies the fields and then the metadata through CopyMetadataFrom.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// A term of a termbase.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Term : MetadataContainer
    {
        public Term()
        {
        }

        /// <summary>
        /// The id is a string here, unlike the int ids of skeleton items.
        /// </summary>
        public Term(string id)
        {
            Id = id;
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("score")]
        public int Score { get; set; }

        public Term Clone()
        {
            var clone = (Term)MemberwiseClone();
            clone.CopyMetadataFrom(this);
            return clone;
        }
    }
}
