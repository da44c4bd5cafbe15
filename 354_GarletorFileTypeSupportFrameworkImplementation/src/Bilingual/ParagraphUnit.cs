using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// A unit of content with its source and target paragraphs; its segment pairs are the source segments with the
    /// target segments of the same id.
    /// </summary>
    public class ParagraphUnit : IParagraphUnit
    {
        private IParagraph _source;
        private IParagraph _target;

        public ParagraphUnit(IParagraphUnitProperties properties)
        {
            Properties = properties;
            Source = new Paragraph();
            Target = new Paragraph();
        }

        public IParagraphUnitProperties Properties { get; set; }

        public IParagraph Source
        {
            get => _source;
            set => _source = Adopt(_source, value);
        }

        public IParagraph Target
        {
            get => _target;
            set => _target = Adopt(_target, value);
        }

        public bool IsStructure => Properties != null && (Properties.LockType & LockTypeFlags.Structure) != 0;

        /// <summary>
        /// A pair for each source segment, in source order; the target is null when the target has no segment of the id.
        /// </summary>
        public IEnumerable<ISegmentPair> SegmentPairs
        {
            get
            {
                var targets = SegmentsById(_target);
                return Segments(_source).Select(source => (ISegmentPair)new SegmentPair(source, Find(targets, source.Properties?.Id))).ToList();
            }
        }

        public ISegmentPair GetSegmentPair(SegmentId id)
        {
            var source = GetSourceSegment(id);
            return source == null ? null : new SegmentPair(source, GetTargetSegment(id));
        }

        public ISegment GetSourceSegment(SegmentId id) => FindSegment(_source, id);

        public ISegment GetTargetSegment(SegmentId id) => FindSegment(_target, id);

        /// <summary>
        /// A deep copy, in which each target segment shares its properties with the source segment of its pair again.
        /// </summary>
        public object Clone()
        {
            var clone = new ParagraphUnit((IParagraphUnitProperties)Properties?.Clone())
            {
                Source = (IParagraph)_source?.Clone(),
                Target = (IParagraph)_target?.Clone()
            };
            var sources = SegmentsById(clone._source);
            foreach (var target in Segments(clone._target))
            {
                var source = Find(sources, target.Properties?.Id);
                if (source != null)
                {
                    target.Properties = source.Properties;
                }
            }
            return clone;
        }

        public override string ToString() => Properties?.ParagraphUnitId.ToString() ?? base.ToString();

        private IParagraph Adopt(IParagraph old, IParagraph paragraph)
        {
            if (old != null && ReferenceEquals(old.Parent, this))
            {
                old.Parent = null;
            }
            if (paragraph != null)
            {
                paragraph.Parent = this;
            }
            return paragraph;
        }

        private static IEnumerable<ISegment> Segments(IParagraph paragraph)
        {
            return paragraph == null ? Enumerable.Empty<ISegment>() : paragraph.AllSubItems.OfType<ISegment>();
        }

        /// <summary>
        /// The paragraph's segments by id, the first of each id, so that pairing looks each up once.
        /// </summary>
        private static Dictionary<SegmentId, ISegment> SegmentsById(IParagraph paragraph)
        {
            var segments = new Dictionary<SegmentId, ISegment>();
            foreach (var segment in Segments(paragraph))
            {
                if (segment.Properties != null && !segments.ContainsKey(segment.Properties.Id))
                {
                    segments.Add(segment.Properties.Id, segment);
                }
            }
            return segments;
        }

        private static ISegment Find(Dictionary<SegmentId, ISegment> segments, SegmentId? id)
        {
            return id != null && segments.TryGetValue(id.Value, out var segment) ? segment : null;
        }

        private static ISegment FindSegment(IParagraph paragraph, SegmentId? id)
        {
            return id == null ? null : Segments(paragraph).FirstOrDefault(segment => segment.Properties != null && segment.Properties.Id == id.Value);
        }
    }
}
