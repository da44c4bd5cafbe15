/*
 * Turns pairs of segment review markers in a paragraph into real segments and records structural
 * problems. ProcessParagraph resets its per-paragraph state and walks the tree depth first. During
 * the walk, VisitPlaceholderTag stamps each marker with its nesting depth and pairs each start
 * with the next end. Only after the walk does CreateSegment wrap each pair's content in a new
 * segment, stored in the cache under the start marker's id. Markers inside a comment or revision,
 * unmatched markers and inserted content outside segments go to the caller's error list. An end
 * whose id differs from the open start throws instead.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
    internal partial class ReviewParagraphSegmentator : IMarkupDataVisitor
    {
        /// <summary>
        /// Start and end markers paired during the walk. Segments are built only after traversal,
        /// so the tree is not restructured while it is enumerated.
        /// </summary>
        private List<Pair<SegmentReviewMarker, SegmentReviewMarker>> _segmentsBoundary
            = new List<Pair<SegmentReviewMarker, SegmentReviewMarker>>();
        /// <summary>
        /// The start marker awaiting its end; null between segments.
        /// </summary>
        private SegmentReviewMarker _currentSegmentStartMarker;
        private SegmentsUpdateCache _segmentsUpdateCache;
        /// <summary>
        /// Set while inside a comment or revision, so a segment marker met there is reported as
        /// crossing a segment boundary.
        /// </summary>
        private bool _startedComment;
        private bool _startedRevision;
        private IRevisionMarker _currentRevision;
        /// <summary>
        /// Nesting depth of the container being visited; the paragraph's direct children are at
        /// depth 1.
        /// </summary>
        private int _depth;
        IDocumentItemFactory _itemFactory;
        List<string> _errors;
        string _filePath;
        /// <summary>
        /// Id of the marker behind the last recorded error. Further errors for the same id are
        /// suppressed, and its segment is not built.
        /// </summary>
        string _segmentWithLastError;

        public ReviewParagraphSegmentator(SegmentsUpdateCache segmentsUpdateCache)
        {
            _segmentsUpdateCache = segmentsUpdateCache;
            _startedComment = false;
            _startedRevision = false;
        }

        public void ProcessParagraph(
            IParagraph paragraph,
            IDocumentItemFactory itemFactory,
            List<string> errors,
            string filePath)
        {
            // All per-paragraph state is reset, so one instance can process many paragraphs.
            _currentSegmentStartMarker = null;
            _segmentWithLastError = null;
            _filePath = filePath;
            _errors = errors;
            _segmentsBoundary.Clear();
            _startedComment = _startedRevision = false;
            _itemFactory = itemFactory;
            _depth = 0;
            VisitChildren(paragraph);

            foreach (var pair in _segmentsBoundary)
            {
                // A null result means an error was reported and the content stays as it is.
                ISegment segment = CreateSegment(pair.First, pair.Second);
                if (segment != null)
                {
                    // Keyed by the start marker's id, while the segment itself takes the end
                    // marker's SegmentId.
                    _segmentsUpdateCache.Add(pair.First.Id, segment);
                }
            }
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            _depth++;
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
            _depth--;
        }

        private void ProcessSegmentStart(SegmentReviewMarker segmentReviewMarker)
        {
            if (_startedComment)
            {
                ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_CommentCrossSegment, segmentReviewMarker.Id));
            }
            if (_startedRevision)
            {
                ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_RevisionCrossSegment, segmentReviewMarker.Id));
            }
            if (_currentSegmentStartMarker == null)
            {
                _currentSegmentStartMarker = segmentReviewMarker;
            }
            else
            {
                // A second start before any end reports the earlier start and replaces it, so the
                // earlier start never becomes a segment.
                ReportError(_currentSegmentStartMarker, string.Format(StringResources.ImportError_StartWithoutEnd, _currentSegmentStartMarker.Id));
                _currentSegmentStartMarker = segmentReviewMarker;
            }
        }

        private void ProcessSegmentEnd(SegmentReviewMarker segmentReviewMarker)
        {
            if (_currentSegmentStartMarker == null)
            {
                ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_EndWithoutStart, segmentReviewMarker.Id));
                return;
            }
            if (_currentSegmentStartMarker.Id != segmentReviewMarker.Id)
            {
                string msg = string.Format(StringResources.ImportError_StartEndIdNotMatch, _currentSegmentStartMarker.Id, segmentReviewMarker.Id);
                // Unlike the other problems, a start and end with different ids stop processing
                // with an exception that names the file path.
                throw new AutomaticTaskException(string.Format("{0}: [{1}]", msg, _filePath));
            }
            if (_startedComment)
            {
                ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_CommentCrossSegment, segmentReviewMarker.Id));
            }
            if (_startedRevision)
            {
                ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_RevisionCrossSegment, segmentReviewMarker.Id));
            }
            // A pair is dropped when its start marker already caused a recorded error. For
            // example, a start inside a comment sets _segmentWithLastError to its id, and that id
            // then matches here.
            if (_currentSegmentStartMarker.Id != _segmentWithLastError)
            {
                _segmentsBoundary.Add(new Pair<SegmentReviewMarker, SegmentReviewMarker>(_currentSegmentStartMarker, segmentReviewMarker));
            }
            _currentSegmentStartMarker = null;
        }

        private ISegment CreateSegment(SegmentReviewMarker startReviewMarker, SegmentReviewMarker endReviewMarker)
        {
            if (SegmentReviewMarkerUtil.AreSegmentReviewMarkersMatch(startReviewMarker, endReviewMarker))
            {
                // Both markers must be at the same depth and under the same container, because
                // ReplaceRangeToSegment takes both indexes in the start tag's parent.
                if(startReviewMarker.Level != endReviewMarker.Level ||
                    startReviewMarker.PlaceholderTag.Parent != endReviewMarker.PlaceholderTag.Parent)
                {
                    ReportError(startReviewMarker, string.Format(StringResources.ImportError_StartEndLevelDifferent, startReviewMarker.Id));
                    return null;
                }

                ISegmentPairProperties segmentProperties = _itemFactory.CreateSegmentPairProperties();
                segmentProperties.Id = new SegmentId(endReviewMarker.SegmentId);
                ISegment segment = _itemFactory.CreateSegment(segmentProperties);
                ReplaceRangeToSegment(startReviewMarker.PlaceholderTag, endReviewMarker.PlaceholderTag, segment);
                return segment;
            }
            else
            {
                ReportError(startReviewMarker,
                    string.Format(StringResources.ImportError_StartEndIdNotMatch, startReviewMarker.Id, endReviewMarker.Id));
            }
            return null;
        }

        /// <summary>
        /// Wraps the items strictly between the two tags, after trimming nodes that IsSpaceNode
        /// accepts at both ends. Example: tags at 0 and 4 give start 1 and end 3. If items 1 and 3
        /// pass IsSpaceNode, start becomes 2 and end 2, so count is 1. A single remaining tag pair
        /// is entered, so the segment sits inside it around all its children.
        /// </summary>
        private void ReplaceRangeToSegment(
            IPlaceholderTag startTag,
            IPlaceholderTag endTag,
            ISegment segment)
        {
            IAbstractMarkupDataContainer parent = startTag.Parent;
            int start = startTag.IndexInParent + 1;
            int end = endTag.IndexInParent - 1;
            // The start < end condition stops trimming with one item left. Adjacent tags give end
            // = start - 1, so count is 0 and nothing is moved.
            while (IsSpaceNode(parent, start) && start < end)
            {
                start++;
            }
            while (IsSpaceNode(parent, end) && start < end)
            {
                end--;
            }
            int count = end - start + 1;
            if (count == 1)
            {
                ITagPair tagPair = parent[start] as ITagPair;
                if (tagPair != null)
                {
                    parent = tagPair;
                    start = 0;
                    count = tagPair.Count;
                }
            }
            if (count > 0)
            {
                parent.MoveItemsTo(segment, start, count);
                parent.Insert(start, segment);
            }
        }

        /// <summary>
        /// Suppresses an error only when its marker id equals the one behind the previous recorded
        /// error. Errors with a null marker are never suppressed and clear the remembered id. With
        /// no error list, nothing is recorded and no segment is dropped.
        /// </summary>
        private void ReportError(SegmentReviewMarker reviewMarker, string errorMessage)
        {
            if (!string.IsNullOrEmpty(_segmentWithLastError) &&
                reviewMarker != null &&
                reviewMarker.Id == _segmentWithLastError)
            {
                return;
            }
            if (_errors != null)
            {
                _errors.Add(errorMessage);
                _segmentWithLastError = reviewMarker == null ? null : reviewMarker.Id;
            }
        }


        #region IMarkupDataVisitor Members

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            // The flag is cleared on leaving, so it covers only markers beneath this comment.
            _startedComment = true;
            VisitChildren(commentMarker);
            _startedComment = false;
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            SegmentReviewMarker segmentReviewMarker = SegmentReviewMarkerUtil.ExtractSegmentMarker(tag);
            if (segmentReviewMarker == null)
            {
                // A non-marker placeholder inside an inserted revision counts as an inline
                // addition and is reported against the open segment, if any.
                if (_startedRevision &&
                    _currentRevision.Properties.RevisionType == RevisionType.Insert)
                {
                    ReportError(_currentSegmentStartMarker, StringResources.ImportError_InlineAddtion);
                }
            }
            else
            {
                // The depth is stamped at visit time because CreateSegment later compares the two
                // markers' levels.
                segmentReviewMarker.Level = _depth;

                if (segmentReviewMarker.IsStart)
                {
                    ProcessSegmentStart(segmentReviewMarker);
                }
                else
                {
                    ProcessSegmentEnd(segmentReviewMarker);
                }
            }
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // The current revision is kept so placeholders and text beneath it can check whether
            // it is an insertion.
            _startedRevision = true;
            _currentRevision = revisionMarker;
            VisitChildren(revisionMarker);
            _currentRevision = null;
            _startedRevision = false;
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitText(IText text)
        {
            // Inserted text while no segment is open is reported. A null marker keeps each such
            // error from being suppressed.
            if (_currentSegmentStartMarker == null  &&
                _currentRevision != null &&
                _currentRevision.Properties.RevisionType == RevisionType.Insert)
            {
                ReportError(null, StringResources.ImportError_NewSegment);
            }
        }

        #endregion
    }
}
