/*
 * Describes one comment held in a file skeleton: its text, author, an optional date and a
 * severity, written to and read from JSON only through the marked properties. Clone copies the
 * item and its metadata through CloneItem.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// A comment: its text, author, date and severity.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CommentDefinition : SkeletonItem
    {
        public CommentDefinition()
        {
        }

        public CommentDefinition(int id) : base(id)
        {
        }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("author")]
        public string Author { get; set; }

        [JsonProperty("date")]
        public DateTime? Date { get; set; }

        [JsonProperty("commentSeverity")]
        public CommentSeverity CommentSeverity { get; set; }

        public CommentDefinition Clone() => (CommentDefinition)CloneItem();

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            // Compares every stored field and the metadata but never the id, so
            // SkeletonCollection.GetOrAdd hands back an existing comment with the same content
            // instead of adding another; two null dates count as equal.
            return other is CommentDefinition definition && definition.Text == Text && definition.Author == Author
                && definition.Date == Date && definition.CommentSeverity == CommentSeverity && MetadataEquals(definition);
        }
    }
}
