/*
 * A markup container for tracked changes, holding the kind of change and, optionally, its author
 * and time.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Content inserted or deleted with track changes.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RevisionContainer : MarkupDataContainer
    {
        public RevisionContainer()
        {
        }

        public RevisionContainer(RevisionType revisionType)
        {
            RevisionType = revisionType;
        }

        /// <summary>
        /// MarkupDataConverter maps "revision" to this class when reading.
        /// </summary>
        public override string Type => "revision";

        [JsonProperty("revisionType")]
        public RevisionType RevisionType { get; set; }

        [JsonProperty("author")]
        public string Author { get; set; }

        /// <summary>
        /// With the model's serializer settings, the time is read and written as UTC and left out
        /// when null.
        /// </summary>
        [JsonProperty("timestamp")]
        public DateTime? Timestamp { get; set; }

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitRevisionContainer(this);

        public new RevisionContainer Clone() => (RevisionContainer)CloneItem();
    }
}
