/*
 * Walks a paragraph's markup and records every tag whose properties yield a tag type, labelling
 * each with the segment it sits in. Source and target keep separate last-seen segment ids. A tag
 * outside any segment is labelled with that id and the next number, and a tag before any segment
 * is labelled "1". Tags under deleted revisions are skipped. Text, locked content, location
 * markers and other markers are not entered, while tag pairs, comment markers and other revisions
 * are descended into.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Processors
{
    /// <summary>
    /// Visitor for tag verification.
    /// Finds and returns all the relevant tags from bilingual paragraphs.
    /// </summary>
    internal class TagVerificationVisitor : IMarkupDataVisitor
    {
        private readonly List<AbstractTagExtended> _tags;
        private string _segmentId;
        private string _previousSourceSegmentId;
        private string _previousTargetSegmentId;
        private bool _isSource;

        /// <summary>
        /// The side is chosen by _isSource, which GetRelevantTags sets from the paragraph before
        /// visiting.
        /// </summary>
        private string PreviousSegmentId
        {
            get => _isSource ? _previousSourceSegmentId : _previousTargetSegmentId;
            set
            {
                if (_isSource)
                {
                    _previousSourceSegmentId = value;
                }
                else
                {
                    _previousTargetSegmentId = value;
                }
            }
        }

        public TagVerificationVisitor()
        {
            _tags = new List<AbstractTagExtended>();
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            AddToTagListIfRelevant(tagPair);
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            AddToTagListIfRelevant(tag);
        }

        public void VisitText(IText text)
        {
        }

        public void VisitSegment(ISegment segment)
        {
            // Set before the children are visited, so tags inside the segment take its id.
            _segmentId = segment.Properties.Id.Id;
            // Updated on entering a segment and left unchanged on leaving, so tags after this
            // segment refer back to it.
            PreviousSegmentId = _segmentId;
            VisitChildren(segment);
            // Emptied after the children, so later tags are treated as lying between segments.
            _segmentId = string.Empty;
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            switch (revisionMarker.Properties.RevisionType)
            {
                case RevisionType.Delete:
                case RevisionType.FeedbackDeleted:
                    // Ignore tags that are marked deleted.
                    break;
                default:
                    VisitChildren(revisionMarker);
                    break;
            }
        }

        public List<AbstractTagExtended> GetRelevantTags(IParagraph paragraph)
        {
            _isSource = paragraph.IsSource;
            VisitChildren(paragraph);
            // Returns a copy and then clears the list, so the result does not change and the next
            // call starts empty.
            var returnable = _tags.ToList();
            _tags.Clear();
            return returnable;
        }

        private void AddToTagListIfRelevant(IAbstractTag tag)
        {
            var tagType = tag.TagProperties.GetTagType();
            // Tags whose type comes back null or empty are not tracked at all.
            if (string.IsNullOrEmpty(tagType))
            {
                return;
            }

            var extendedTag = GetAbstractTagExtended(tag, tagType);
            _tags.Add(extendedTag);
        }

        private AbstractTagExtended GetAbstractTagExtended(IAbstractTag tag, string tagType)
        {
            // The checks run in order. With no segment yet seen on this side, "1" is used. Inside
            // a segment, _segmentId is used. Otherwise the tag lies after a segment.
            if (string.IsNullOrEmpty(PreviousSegmentId))
            {
                return new AbstractTagExtended(tag, tagType, "1");
            }

            if (!string.IsNullOrEmpty(_segmentId))
            {
                return new AbstractTagExtended(tag, tagType, _segmentId);
            }

            // The previous id must be numeric, or int.Parse throws FormatException; for example,
            // previous id "7" gives the range "7" to "8".
            var nextSegmentId = int.Parse(PreviousSegmentId, CultureInfo.InvariantCulture) + 1;
            return new AbstractTagExtended(tag, tagType, PreviousSegmentId, nextSegmentId.ToString(CultureInfo.InvariantCulture));
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var child in container)
            {
                // Each child calls back the matching Visit method on this visitor.
                child.AcceptVisitor(this);
            }
        }
    }
}
