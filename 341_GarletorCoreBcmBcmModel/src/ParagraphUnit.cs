/*
 * Pairs a source and a target paragraph and records its file, context ids and comment definition
 * ids. Assigning either paragraph points that paragraph back to this unit, which is how markup
 * items reach the unit and, through it, the file and skeleton. SegmentPairs matches source
 * segments to target segments by number, and Clone makes a deep copy that belongs to no file.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A unit of content with its source and target paragraphs.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ParagraphUnit : MetadataContainer
    {
        private Paragraph _source;
        private Paragraph _target;

        public ParagraphUnit()
        {
            // Uses the setters so that both paragraphs point back to this unit; the other
            // constructor does the same and puts empty paragraphs in place of nulls.
            Source = new Paragraph();
            Target = new Paragraph();
        }

        public ParagraphUnit(string id, Paragraph source, Paragraph target)
        {
            Id = id;
            Source = source ?? new Paragraph();
            Target = target ?? new Paragraph();
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("source")]
        public Paragraph Source
        {
            get => _source;
            set
            {
                // A paragraph that is swapped out keeps its reference to this unit.
                _source = value;
                if (value != null)
                {
                    value.ParentParagraphUnitOfParagraph = this;
                }
            }
        }

        [JsonProperty("target")]
        public Paragraph Target
        {
            get => _target;
            set
            {
                _target = value;
                if (value != null)
                {
                    value.ParentParagraphUnitOfParagraph = this;
                }
            }
        }

        [JsonProperty("isStructure")]
        public bool IsStructure { get; set; }

        [JsonProperty("isLocked")]
        public bool IsLocked { get; set; }

        /// <summary>
        /// The id of the structure context definition of the unit, or null.
        /// </summary>
        [JsonProperty("structureContextId", NullValueHandling = NullValueHandling.Ignore)]
        public int? StructureContextId { get; set; }

        /// <summary>
        /// The ids of the context definitions of the unit.
        /// </summary>
        [JsonProperty("contextList", NullValueHandling = NullValueHandling.Ignore)]
        public List<int> ContextList { get; set; } = new List<int>();

        [JsonProperty("commentDefinitionIds", NullValueHandling = NullValueHandling.Ignore)]
        public List<int> CommentDefinitionIds { get; set; } = new List<int>();

        /// <summary>
        /// The file the unit is in.
        /// </summary>
        public File ParentFile { get; set; }

        public string ParentFileId => ParentFile?.Id;

        /// <summary>
        /// The segment pairs: each source segment with the target segment of the same number (or null).
        /// </summary>
        public IEnumerable<SegmentPair> SegmentPairs
        {
            get
            {
                // The body runs lazily on each enumeration, so the pairs reflect the paragraphs at
                // that moment. Targets without a number can never be matched. When numbers repeat,
                // only the first target in depth-first order is kept; for example, targets
                // numbered 1, 2, 2 map 1 and 2 to the first two.
                var targets = Target == null
                    ? new Dictionary<string, Segment>()
                    : Target.AllSubItems.OfType<Segment>().Where(s => s.SegmentNumber != null).GroupBy(s => s.SegmentNumber).ToDictionary(g => g.Key, g => g.First());
                // With no source paragraph nothing is yielded, even when target segments exist.
                if (Source == null)
                {
                    yield break;
                }
                foreach (var source in Source.AllSubItems.OfType<Segment>())
                {
                    // A null number is looked up as the empty string, because Dictionary rejects
                    // null keys; a source that finds no match is paired with null.
                    targets.TryGetValue(source.SegmentNumber ?? string.Empty, out var target);
                    yield return new SegmentPair(source, target);
                }
            }
        }

        public ParagraphUnit Clone()
        {
            // MemberwiseClone copies the id and flags; the lines below replace the references that
            // would otherwise be shared with the original.
            var clone = (ParagraphUnit)MemberwiseClone();
            clone.CopyMetadataFrom(this);
            clone.ParentFile = null;
            // Assigning through the setters points the cloned paragraphs at the clone rather than
            // the original.
            clone.Source = Source?.Clone();
            clone.Target = Target?.Clone();
            // Fresh lists, so editing the clone's ids leaves the original's ids unchanged.
            clone.ContextList = ContextList?.ToList();
            clone.CommentDefinitionIds = CommentDefinitionIds?.ToList();
            return clone;
        }
    }
}
