/*
 * Uses one shared LiteSegmentVisitor to collect element lists and tag mappings for an original and
 * an updated segment, which are the inputs the comparer service diffs. Each list is read from the
 * visitor right after the visit that produced it, before the next visit.
 */
using MideLix.BcmLite;
using System.Collections.Generic;
using System.Linq;
using OpenAI.Provider.Model;


namespace OpenAI.Provider.Services
{
    public class LiteSegmentStateBuilder
    {
        private readonly LiteSegmentVisitor _segmentVisitor;
        private List<LiteTagMapping> _tagMappings;
        private List<Element> _originalElements = new List<Element>();
        private List<Element> _updatedElements = new List<Element>();

        public LiteSegmentStateBuilder(LiteSegmentVisitor segmentVisitor)
        {
            _segmentVisitor = segmentVisitor;
            _tagMappings = new List<LiteTagMapping>();
        }

        public List<LiteTagMapping> TagMappings { get => _tagMappings; }

        public List<Element> OriginalElements { get => _originalElements; }

        public List<Element> UpdatedElements { get => _updatedElements; }

        public void BuildSegmentState(Segment originalSegment, Segment updatedSegment)
        {
            _segmentVisitor.VisitSegment(originalSegment);
            _tagMappings = _segmentVisitor.TagMappings;
            _originalElements = _segmentVisitor.Elements;
            _segmentVisitor.VisitSegment(updatedSegment);
            _updatedElements = _segmentVisitor.Elements;
        }

        public Segment UpdateSegment(Segment sourceSegment, Segment targetSegment, string translation)
        {
            _segmentVisitor.VisitSegment(sourceSegment);
            _tagMappings = _segmentVisitor.TagMappings;

            _segmentVisitor.VisitSegment(targetSegment);
            var tagMappings = _segmentVisitor.TagMappings;
            _originalElements = _segmentVisitor.Elements;

            // Target mappings are added only when no source mapping has the same Id, so the source
            // wins on duplicates. For example, source ids 1 and 2 with target ids 2 and 3 give 1,
            // 2, 3, with 2 taken from the source.
            foreach (var tagMapping in tagMappings.Select(tagMapping => new { tagMapping, item = _tagMappings.FirstOrDefault(a => a.Id == tagMapping.Id) }).Where(@t => @t.item == null).Select(@t => @t.tagMapping))
            {
                _tagMappings.Add(tagMapping);
            }

            // The translation is applied to the target with the merged mappings. The result is
            // visited again, so UpdatedElements describes the new segment while OriginalElements
            // holds the target's elements.
            var updatedSegment = _segmentVisitor.UpdateSegment(targetSegment, translation, _tagMappings);

            _segmentVisitor.VisitSegment(updatedSegment);
            _updatedElements = _segmentVisitor.Elements;

            return updatedSegment;
        }
    }
}
