/*
 * Tracks Word comment markers in paragraph-unit targets while they are written back, giving each
 * comment a sequential numeric id and working out where its start and end must go.
 * InitializeComments records each paragraph's markers once. ScanParagraph then counts how many
 * markers share each comment and decides per marker whether it can be written, must be postponed
 * or must close early. The GetCommentsToWrite methods emit start and end data from those counts.
 * Tag pairs whose "IsPlainText" metadata is "True" count as incompatible content: comments
 * crossing them are closed at, or reopened after, that tag pair. ResetComments clears everything
 * between batches except paragraphs not yet scanned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    // ReSharper disable once InconsistentNaming
    internal class CommentsMergingContext
    {
        /// <summary>
        /// Next id to hand out. Every path that creates comment data increments it, and
        /// ResetComments does not reset it, so ids keep rising across batches.
        /// </summary>
        private int _currentCommentId;
        /// <summary>
        /// One entry per distinct comment reference in the current batch, holding its id and how
        /// many markers still carry it.
        /// </summary>
        private readonly List<CommentWithOccurrences> _comments; 
        /// <summary>
        /// Keyed by paragraph unit id. Only paragraphs whose target holds at least one comment
        /// marker get an entry.
        /// </summary>
        private Dictionary<string, CollectedMarkers> _paragraphCommentMarkers = new Dictionary<string, CollectedMarkers>();
        /// <summary>
        /// Comments that must end at a plain-text tag pair instead of at their own last marker.
        /// Only one entry is kept per comment, matched by first comment.
        /// </summary>
        private readonly List<MarkerWithCloser> _markersClosedByIncompatibleContent;
        /// <summary>
        /// Markers that must start after a plain-text tag pair. Each entry's Closer field holds
        /// that opening tag pair.
        /// </summary>
        private readonly List<MarkerWithOpener> _markersReOpenedByIncompatibleContent;
        private readonly List<CommentsWithMarkerPair> _complexFieldCommentMarkers;
        /// <summary>
        /// A factory, invoked each time a date is needed, not a stored provider instance.
        /// </summary>
        private readonly Func<ICommentDateProvider> _commentDateProvider;
        private readonly DateTimeProcessorService _dateTimeProcessorService;
        private readonly CommentTagWritingValidationService _commentWritingHelperService;

        public CommentsMergingContext(CommentTagWritingValidationService commentWritingHelperService, Func<ICommentDateProvider> commentDateProvider, DateTimeProcessorService dateTimeProcessorService)
        {
            _currentCommentId = 0;
            _comments = new List<CommentWithOccurrences>();
            _complexFieldCommentMarkers = new List<CommentsWithMarkerPair>();
            _markersClosedByIncompatibleContent = new List<MarkerWithCloser>();
            _markersReOpenedByIncompatibleContent = new List<MarkerWithOpener>();
            _commentDateProvider = commentDateProvider;
            _dateTimeProcessorService = dateTimeProcessorService;
            _commentWritingHelperService = commentWritingHelperService;
        }

        /// <summary>
        /// The Where query is bound to the old dictionary when it is built, so enumerating it after
        /// the field is reassigned still reads the old entries. Only paragraphs that ScanParagraph
        /// has not processed carry over into the next batch.
        /// </summary>
        public void ResetComments()
        {
            var preBatchData = _paragraphCommentMarkers.Where(e => !e.Value.WereProcessed);
            _paragraphCommentMarkers = new Dictionary<string, CollectedMarkers>();
            foreach (var pair in preBatchData)
            {
                _paragraphCommentMarkers.Add(pair.Key, pair.Value);
            }
            _markersClosedByIncompatibleContent.Clear();
            _complexFieldCommentMarkers.Clear();
            _markersReOpenedByIncompatibleContent.Clear();
            _comments.Clear();
        }



        /// <summary>
        /// For example, "12" makes the next id 13. A null leaves the counter unchanged, and a
        /// non-numeric string makes int.Parse throw.
        /// </summary>
        public void SetCurrentId(string commentId)
        {
            if (commentId == null)
            {
                return;
            }

            _currentCommentId = int.Parse(commentId) + 1;
        }

        /// <summary>
        /// An already registered paragraph is skipped, so an entry kept by ResetComments keeps its
        /// WereProcessed state. Only the target side is scanned.
        /// </summary>
        public void InitializeComments(IParagraphUnit paragraphUnit)
        {
            var id = paragraphUnit.Properties.ParagraphUnitId.Id;
            if (_paragraphCommentMarkers.ContainsKey(id))
            {
                return;
            }

            var markers = paragraphUnit.Target.AllSubItems.OfType<ICommentMarker>().ToList();
            if (markers.Count == 0)
            {
                return;
            }
            var container = new CollectedMarkers { WereProcessed = false, Markers = markers };
            _paragraphCommentMarkers.Add(id, container);
        }

        /// <summary>
        /// This resolves to MarkerWithCloser.Equals(ICommentMarker), a reference comparison on the
        /// marker.
        /// </summary>
        public bool WasForceClosed(ICommentMarker marker)
        {
            return _markersClosedByIncompatibleContent.Any(m => m.Equals(marker) && m.WasClosed);
        }

        /// <summary>
        /// Matches by tag id. The query is deferred, so WasClosed values set before enumeration
        /// affect what it yields.
        /// </summary>
        public IEnumerable<MarkerWithCloser> GetMarkersToWriteEndFor(ITagPair closer)
        {
            var id = closer.StartTagProperties.TagId.Id;
            return _markersClosedByIncompatibleContent.Where(m => m.Closer.StartTagProperties.TagId.Id == id && !m.WasClosed);
        }

        /// <summary>
        /// Same filter as GetMarkersToWriteEndFor, but over the reopen list, where Closer is the
        /// tag pair after which the comment must restart.
        /// </summary>
        public IEnumerable<MarkerWithCloser> GetMarkersToWriteStartFor(ITagPair starter)
        {
            var id = starter.StartTagProperties.TagId.Id;
            return _markersReOpenedByIncompatibleContent.Where(m => m.Closer.StartTagProperties.TagId.Id == id && !m.WasClosed);
        }

        /// <summary>
        /// Produces a comment only for revision markers whose feedback properties carry non-empty
        /// comment text, and only where the parent allows comments. A true result consumes one id.
        /// </summary>
        public bool ShouldWriteCommentForRevisionMarker(IRevisionMarker revisionMarker, out CommentData comment)
        {
            if (!_commentWritingHelperService.CanWriteCommentInsideCurrentParent(revisionMarker))
            {
                comment = null;
                return false;
            }

            var properties = revisionMarker.Properties;
            var feedbackProperties = properties as FeedbackProperties;
            if (feedbackProperties != null && feedbackProperties.FeedbackComment != null && !string.IsNullOrEmpty(feedbackProperties.FeedbackComment.Text))
            {
                var sourceComment = feedbackProperties.FeedbackComment;
                var date = _commentDateProvider().GetCommentDate(sourceComment);
                comment = new CommentData { Id = _currentCommentId, Text = sourceComment.Text, Date = date, Author = sourceComment.Author };
                _currentCommentId++;
                return true;
            }

            comment = null;
            return false;
        }

        /// <summary>
        /// Call this once per marker in document order. toCloseNow stays null unless ShiftComments
        /// ran, and postponeWriting is set only for writable markers that open into plain-text
        /// content.
        /// </summary>
        public void ScanParagraph(ICommentMarker marker, out bool canWriteMarker, out List<CommentData> toCloseNow, out bool postponeWriting)
        {
            // This is computed before the paragraph lookup, so a marker in an unregistered
            // paragraph still gets its writability.
            canWriteMarker = CanWriteMarker(marker);
            toCloseNow = null;
            postponeWriting = false;
            var paragraphId = marker.ParentParagraph.Parent.Properties.ParagraphUnitId.Id;
            CollectedMarkers valuesContainer;
            var anyContainer = _paragraphCommentMarkers.TryGetValue(paragraphId, out valuesContainer);
            if (!anyContainer)
            {
                return;
            }

            // Occurrences are counted only while _comments is empty. After one paragraph has been
            // counted, no other paragraph is counted until ResetComments clears the list. Counting
            // covers every marker in the paragraph, including ones that cannot be written.
            if (!valuesContainer.WereProcessed && !_comments.Any())
            {
                foreach (var m in valuesContainer.Markers)
                {
                    UpdateOccurrences(m);
                }

                valuesContainer.WereProcessed = true;
            }

            if (!canWriteMarker)
            {
                return;
            }

            // A marker that starts inside plain-text content is also recorded in the reopen list
            // by this check.
            if (StartsInIncompatibleContent(marker))
            {
                postponeWriting = true;
            }

            ShouldCloseComment(marker, valuesContainer.Markers, out toCloseNow);
        }

        // ReSharper disable once InconsistentNaming
        public List<CommentData> SetComplexFieldComments(List<ICommentMarker> markers)
        {
            // Each comment on a writable marker gets a fresh id, and the marker-to-comments pair
            // is remembered so that GetComplexFieldComments can return the same ids later. Markers
            // with no comments are not recorded.
            var result = new List<CommentData>();
            foreach (var marker in markers)
            {
                if (CanWriteMarker(marker))
                {
                    var commentsToAdd = new List<CommentData>();
                    foreach (var comment in marker.Comments.Comments)
                    {
                        var commentDate = comment.DateSpecified ? _commentDateProvider().GetCommentDate(comment) : _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(DateTime.Now);
                        commentsToAdd.Add(new CommentData { Id = _currentCommentId, Author = comment.Author, Text = comment.Text, Date = commentDate });
                        _currentCommentId++;
                    }

                    if (commentsToAdd.Count > 0)
                    {
                        _complexFieldCommentMarkers.Add(new CommentsWithMarkerPair { Marker = marker, Comments = commentsToAdd });
                        result.AddRange(commentsToAdd);
                    }
                }
            }

            return result;
        }

        // ReSharper disable once InconsistentNaming
        public List<CommentData> GetComplexFieldComments(List<ICommentMarker> markers)
        {
            // Looks up by reference equality on the marker, so it only finds markers passed
            // earlier to SetComplexFieldComments.
            var result = new List<CommentData>();
            foreach (var marker in markers)
            {
                if (CanWriteMarker(marker))
                {
                    var commentsMarker = _complexFieldCommentMarkers.FirstOrDefault(c => c.Marker == marker);
                    if (commentsMarker != null)
                    {
                        result.AddRange(commentsMarker.Comments);
                    }
                }
            }

            return result;
        }

        public List<CommentData> GetCommentsToWriteStartFor(ICommentMarker marker)
        {
            var comments = marker.Comments.Comments;
            var result = new List<CommentData>();
            foreach (var markerComment in comments)
            {
                // WasStartWritten makes each tracked comment report its start at most once, even
                // when it spans several markers.
                var comment = _comments.FirstOrDefault(c => c.Equals(markerComment) && !c.WasStartWritten);
                if (comment != null)
                {
                    comment.WasStartWritten = true;
                    var date = comment.Comment.DateSpecified ? _commentDateProvider().GetCommentDate(comment.Comment) : _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(DateTime.Now);
                    result.Add(new CommentData { Author = comment.Comment.Author, Id = comment.Id, Text = comment.Comment.Text, Date = date });
                }
            }

            return result;
        }

        /// <summary>
        /// Closes the marker's comments now and continues them under new ids. For example, an entry
        /// with id 5 and 3 remaining occurrences, with the counter at 9, returns id 5 for closing
        /// and is replaced by a copy with id 9 and 2 remaining.
        /// </summary>
        public List<CommentData> ShiftComments(ICommentMarker marker)
        {
            var markerComments = marker.Comments.Comments.ToList();
            var commentsToShift = _comments.Where(c => markerComments.Contains(c.Comment)).ToList();
            var result = new List<CommentData>();
            foreach (var comment in commentsToShift)
            {
                var copy = comment.Clone();
                // The decrement accounts for the current marker's occurrence, which closes under
                // the old id.
                copy.RemainingOccurrences -= 1;
                copy.Id = _currentCommentId;
                _currentCommentId++;
                _comments.Add(copy);
                _comments.Remove(comment);
                var date = GetDate(comment.Comment);
                // The returned data keeps the old id, because that is the comment being closed.
                result.Add(new CommentData { Author = comment.Comment.Author, Id = comment.Id, Text = comment.Comment.Text, Date = date });
            }

            return result;
        }

        /// <summary>
        /// Each call decrements the counter, so a comment spread over three markers goes 3, 2, 1, 0
        /// and ends only at the third. When canWriteComment is false, the count still drops but
        /// nothing is emitted.
        /// </summary>
        public List<CommentData> GetCommentsToWriteEndFor(ICommentMarker marker, bool canWriteComment)
        {
            var comments = marker.Comments.Comments;
            var result = new List<CommentData>();
            foreach (var markerComment in comments)
            {
                var comment = _comments.FirstOrDefault(c => c.Equals(markerComment));
                if (comment != null)
                {
                    comment.RemainingOccurrences--;
                    if (comment.RemainingOccurrences < 1)
                    {
                        if (canWriteComment)
                        {
                            var date = GetDate(comment.Comment);
                            result.Add(new CommentData { Author = comment.Comment.Author, Id = comment.Id, Text = comment.Comment.Text, Date = date });
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Walks down the first-child chain from the marker's first child. It returns true when it
        /// finds a plain-text tag pair, and records where the comment has to reopen.
        /// </summary>
        private bool StartsInIncompatibleContent(ICommentMarker marker)
        {
            if (marker.Count < 1)
            {
                return false;
            }

            ITagPair closer;
            if (HandleDownDirection(marker, out closer))
            {
                // For an auto-cloned tag pair, the last clone is used, so the reopen point follows
                // the final copy.
                var realCloser = closer.IsAutoCloned() ? closer.FindLastClone() : closer;
                _markersReOpenedByIncompatibleContent.Add(new MarkerWithOpener { Closer = realCloser, Marker = marker });
                return true;
            }

            return false;
        }

        private bool HandleDownDirection(ICommentMarker marker, out ITagPair stopper)
        {
            var first = marker.FirstOrDefault();
            stopper = null;
            var container = first as IAbstractMarkupDataContainer;

            if (container == null)
            {
                return false;
            }

            return LookAhead(new NodeWithDirection(container, Direction.Down), out stopper);
        }

        /// <summary>
        /// Checks run in order: restriction by a plain-text child, then user-comment permission,
        /// then the parent check.
        /// </summary>
        private bool CanWriteMarker(ICommentMarker marker)
        {
            if (IsRestrictedByChild(marker))
            {
                return false;
            }

            if (!_commentWritingHelperService.CanWriteUserComment(marker))
            {
                return false;
            }

            if (_commentWritingHelperService.CanWriteCommentInsideCurrentParent(marker))
            {
                return true;
            }

            // A warning is reported every time a marker fails only the parent check. Markers
            // checked more than once can report more than once.
            _commentWritingHelperService.ReportWarningMessage();
            return false;
        }

        /// <summary>
        /// True only when the marker's single-child chain, passing through single-child nested
        /// comment markers, ends at a plain-text tag pair. A non-container child or any other
        /// container ends the search with false.
        /// </summary>
        private bool IsRestrictedByChild(ICommentMarker marker)
        {
            if (marker.Count == 1)
            {
                var child = marker.First();
                while (child != null)
                {
                    var anyContainer = child as IAbstractMarkupDataContainer;
                    if (anyContainer == null)
                    {
                        break;
                    }

                    var nestedCommentMarker = anyContainer as ICommentMarker;
                    if (nestedCommentMarker != null && nestedCommentMarker.Count == 1)
                    {
                        child = nestedCommentMarker.FirstOrDefault();
                    }
                    else
                    {
                        ITagPair closer;
                        if (!IsTagPairStopper(anyContainer, out closer))
                        {
                            break;
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the last later marker in the paragraph that shares this marker's first comment.
        /// With no such marker, the comment closes at a trailing plain-text tag pair if there is
        /// one.
        /// </summary>
        private void ShouldCloseComment(ICommentMarker marker, List<ICommentMarker> markers, out List<CommentData> toCloseComments)
        {
            ICommentMarker next;
            var nextContainsMarker = FindLastRelatedMarker(markers, marker, out next);
            toCloseComments = null;
            ITagPair closer;
            if (!nextContainsMarker)
            {
                if (EndsInIncompatibleContent(marker, out closer))
                {
                    AddIncompatible(marker, closer);
                }

                return;
            }

            // The comment is forced to close at the stopper only when this marker ends in plain
            // text and its continuation cannot be written.
            if (EndsInIncompatibleContent(marker, out closer) && !CanWriteMarker(next))
            {
                AddIncompatible(marker, closer);
                return;
            }

            // If the continuation sits inside a plain-text tag pair, the comment closes at that
            // tag pair.
            if (HandleUpDirection(next, out closer))
            {
                AddIncompatible(marker, closer);
                return;
            }

            // An unwritable continuation that is not bounded by plain text makes the comment end
            // at this marker and restart under a new id.
            if (!CanWriteMarker(next))
            {
                toCloseComments = ShiftComments(marker);
            }
        }

        /// <summary>
        /// Returns false when the marker is last in the list or not in it at all.
        /// </summary>
        private bool FindLastRelatedMarker(List<ICommentMarker> markers, ICommentMarker marker, out ICommentMarker relatedMarker)
        {
            var currentIndex = markers.IndexOf(marker);
            relatedMarker = null;
            if (currentIndex == markers.Count - 1 || currentIndex == -1)
            {
                return false;
            }

            // The scan runs from the end backwards, so the furthest related marker wins.
            for (var i = markers.Count - 1; i > currentIndex; i--)
            {
                if (AreMarkersRelated(marker, markers[i]))
                {
                    relatedMarker = markers[i];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Markers are related when their first comments are the same reference. A marker without
        /// comments is related to nothing.
        /// </summary>
        private bool AreMarkersRelated(ICommentMarker marker, ICommentMarker nextMarker)
        {
            var markerComment = marker.Comments.Comments.FirstOrDefault();
            if (markerComment == null)
            {
                return false;
            }

            var nextComment = nextMarker.Comments.Comments.FirstOrDefault();
            if (nextComment == null)
            {
                return false;
            }
            
            return markerComment == nextComment;
        }

        private void AddIncompatible(ICommentMarker marker, ITagPair stopper)
        {
            // If a related marker already has a close point, the first recorded one is kept.
            if (_markersClosedByIncompatibleContent.Any(m => AreMarkersRelated(marker, m.Marker)))
            {
                return;
            }

            _markersClosedByIncompatibleContent.Add(new MarkerWithCloser { Closer = stopper, Marker = marker });
        }

        /// <summary>
        /// Only the last item is checked, descending through nested comment markers but through no
        /// other container.
        /// </summary>
        private bool EndsInIncompatibleContent(ICommentMarker marker, out ITagPair closer)
        {
            var item = marker.LastOrDefault();
            var nestedMarker = item as ICommentMarker;
            if (nestedMarker != null)
            {
                return EndsInIncompatibleContent(nestedMarker, out closer);
            }

            var container = item as IAbstractMarkupDataContainer;
            if (container != null)
            {
                return IsTagPairStopper(container, out closer);
            }

            closer = null;
            return false;
        }

        /// <summary>
        /// Starts at the continuation's parent and climbs toward the segment.
        /// </summary>
        private bool HandleUpDirection(ICommentMarker next, out ITagPair stopper)
        {
            var container = next.Parent;
            return LookAhead(new NodeWithDirection(container, Direction.Up), out stopper);
        }

        /// <summary>
        /// The starting node itself is tested before any move.
        /// </summary>
        private bool LookAhead(NodeWithDirection lookAhead, out ITagPair stopper)
        {
            stopper = null;
            var isStopper = false;
            bool hasMore;
            do
            {
                isStopper = IsTagPairStopper(lookAhead.Node, out stopper);
                if (isStopper)
                {
                    return true;
                }

                hasMore = Move(lookAhead);
            } while (hasMore);

            return false;
        }

        /// <summary>
        /// Downward moves follow first children that are containers. Upward moves climb through
        /// parents until a segment is reached, which is never tested.
        /// </summary>
        private bool Move(NodeWithDirection node)
        {
            if (node.Direction == Direction.Down)
            {
                var first = node.Node.FirstOrDefault();
                var container = first as IAbstractMarkupDataContainer;
                if (container != null)
                {
                    node.Node = container;
                    return true;
                }
            }
            else
            {
                if (node.Node is ISegment)
                {
                    return false;
                }
                var umSegmentSource = node.Node as IAbstractMarkupData;
                if (umSegmentSource != null)
                {
                    node.Node = umSegmentSource.Parent;
                    return true;
                }
            }

            return false;
        }

        private bool IsTagPairStopper(IAbstractMarkupDataContainer container, out ITagPair stopper)
        {
            var tagPair = container as ITagPair;
            // The comparison is an exact, case-sensitive match against "True".
            if (tagPair != null && tagPair.TagProperties.GetMetaData("IsPlainText") == bool.TrueString)
            {
                stopper = tagPair;
                return true;
            }

            stopper = null;
            return false;
        }

        /// <summary>
        /// The first sighting adds an entry with one occurrence and a new id. Each later marker
        /// carrying the same comment reference increments the count.
        /// </summary>
        private void UpdateOccurrences(ICommentMarker marker)
        {
            foreach (var comment in marker.Comments.Comments)
            {
                var existingComment = _comments.FirstOrDefault(c => c.Equals(comment));
                if (existingComment != null)
                {
                    existingComment.RemainingOccurrences++;
                }
                else
                {
                    _comments.Add(new CommentWithOccurrences(comment, _currentCommentId));
                    _currentCommentId++;
                }
            }
        }


        /// <summary>
        /// When no date is specified, the current local time is converted to the UTC
        /// representation.
        /// </summary>
        private string GetDate(IComment comment)
        {
            if (!comment.DateSpecified)
            {
                return _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(DateTime.Now);
            }

            return _commentDateProvider().GetCommentDate(comment);
        }
        

        /// <summary>
        /// Equality is by reference to the wrapped comment.
        /// </summary>
        private class CommentWithOccurrences : IEquatable<IComment>
        {
            public int RemainingOccurrences { get; set; }
            public IComment Comment { get; private set; }
            public int Id { get; set; }
            public bool WasStartWritten { get; set; }

            public CommentWithOccurrences(IComment comment, int id)
            {
                RemainingOccurrences = 1;
                Comment = comment;
                Id = id;
            }

            CommentWithOccurrences()
            {
            }

            public bool Equals(IComment comment)
            {
                return Comment == comment;
            }

            /// <summary>
            /// The clone leaves Id at 0 and resets WasStartWritten, so ShiftComments must assign an
            /// id and the new comment reports its start again.
            /// </summary>
            public CommentWithOccurrences Clone()
            {
                return new CommentWithOccurrences
                    {
                        RemainingOccurrences = RemainingOccurrences,
                        WasStartWritten = false,
                        Comment = Comment
                    };
            }
        }

        private class CollectedMarkers
        {
            public bool WereProcessed { get; set; }
            public List<ICommentMarker> Markers { get; set; }
        }

        /// <summary>
        /// Selects how Move walks: Down follows first children and Up follows parents.
        /// </summary>
        private enum Direction
        {
            Up = 1,
            Down = 0
        }

        /// <summary>
        /// Node is mutable because Move advances it in place during LookAhead.
        /// </summary>
        private class NodeWithDirection
        {
            public NodeWithDirection(IAbstractMarkupDataContainer container, Direction direction)
            {
                Node = container;
                Direction = direction;
            }

            public IAbstractMarkupDataContainer Node { get; set; }

            public Direction Direction { get; }
        }

        /// <summary>
        /// WasClosed is only read here, and entries with it set are filtered out of the
        /// GetMarkersToWrite queries.
        /// </summary>
        internal class MarkerWithCloser : IEquatable<ICommentMarker>
        {
            public ICommentMarker Marker { get; set; }

            public ITagPair Closer { get; set; }

            public bool WasClosed { get; set; }

            public bool Equals(ICommentMarker marker)
            {
                return Marker == marker;
            }
        }

        /// <summary>
        /// Reuses Closer to hold the tag pair after which the comment reopens.
        /// </summary>
        internal class MarkerWithOpener : MarkerWithCloser
        {
        }
    }
}
