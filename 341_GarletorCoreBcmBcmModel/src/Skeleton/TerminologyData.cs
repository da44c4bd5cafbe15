/*
 * Holds, under a skeleton id, the terms found for a piece of content; Clone copies each term into
 * a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// The terms found for a piece of content.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TerminologyData : SkeletonItem
    {
        public TerminologyData()
        {
        }

        public TerminologyData(int id) : base(id)
        {
        }

        [JsonProperty("terms")]
        public List<Term> Terms { get; set; } = new List<Term>();

        public TerminologyData Clone()
        {
            var clone = (TerminologyData)CloneItem();
            clone.Terms = Terms?.Select(term => term.Clone()).ToList();
            return clone;
        }

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            // Joins id and text with a control character so that id "a" with text "bc" and id "ab"
            // with text "c" differ; order matters, scores and metadata are ignored, and a null
            // list counts as empty.
            return other is TerminologyData data && (data.Terms ?? new List<Term>()).Select(t => t.Id + "\u0001" + t.Text)
                .SequenceEqual((Terms ?? new List<Term>()).Select(t => t.Id + "\u0001" + t.Text));
        }
    }
}
