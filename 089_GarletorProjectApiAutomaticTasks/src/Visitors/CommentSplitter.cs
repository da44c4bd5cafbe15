/*
 * Splits each comment marker in a paragraph that holds segment review markers, so that no comment
 * spans a segment boundary. ProcessParagraph first walks the whole tree, and VisitCommentMarker
 * records each comment that has at least one such marker, along with the markers found beneath it.
 * Only after the walk does SplitComments edit the tree. For each recorded comment, SplitComment
 * wraps every run of content between markers in a fresh comment carrying the same comments. It
 * then removes the original comment and moves its remaining children into its place.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
    internal class CommentSplitter : IMarkupDataVisitor
    {
        /// <summary>
        /// The comment whose children are being visited. Segment markers found while it is set are
        /// attached to it, and markers outside any comment are ignored.
        /// </summary>
        private CommentEntry _currentCommentEntry;
        /// <summary>
        /// Holds outer comments while a nested comment is visited, so each marker is attached only
        /// to its innermost enclosing comment.
        /// </summary>
        private Stack<CommentEntry> _commentEntryStack = new Stack<CommentEntry>();
        /// <summary>
        /// Comments with at least one segment marker, in the order their visits finished, so a
        /// nested comment is listed before the comment that encloses it.
        /// </summary>
        private List<CommentEntry> _commentEntries = new List<CommentEntry>();

        public CommentSplitter()
        {
        }

        public void ProcessParagraph(
            IParagraph paragraph,
            IDocumentItemFactory itemFactory)
        {
            // The tree is scanned in full before any edit, so splitting never changes a container
            // while it is being enumerated.
            VisitChildren(paragraph);
            if (_commentEntries.Count > 0)
            {
                SplitComments(paragraph, itemFactory);
            }
        }

        private void SplitComments(
            IParagraph paragraph,
            IDocumentItemFactory itemFactory)
        {
            foreach (CommentEntry commentEntry in _commentEntries)
            {
                SplitComment(commentEntry, itemFactory);
                ParagraphDebug.Log(paragraph);
            }
        }

        /// <summary>
        /// Walks the markers from last to first, so edits near the end of the comment never shift
        /// the indexes of markers still to be handled. precedingMark starts as the comment itself,
        /// meaning nothing after the current marker has been handled yet. Example: children [A,
        /// END1, START2, B, END2, START3, C] first wrap C after START3, then remember END2, then
        /// wrap B between START2 and END2, then wrap A before END1. Unwrapping the original then
        /// leaves [Comment(A), END1, START2, Comment(B), END2, START3, Comment(C)] in the parent.
        /// </summary>
        private void SplitComment(CommentEntry commentEntry, IDocumentItemFactory itemFactory)
        {
            object precedingMark = commentEntry.CommentMarker;
            for (int i = commentEntry.SegmentMarks.Count - 1; i >= 0; i--)
            {
                SegmentReviewMarker segmentReviewMarker = commentEntry.SegmentMarks[i];
                // The first marker also handles the comment's leading content. An end marker wraps
                // everything before it. A start marker wraps up to the remembered end marker or,
                // lacking one, to the comment's end.
                if (i == 0)
                {
                    if (segmentReviewMarker.IsStart)
                    {
                        SegmentReviewMarker precedingSegmentMarker = precedingMark as SegmentReviewMarker;
                        if (precedingSegmentMarker != null)
                        {
                            ICommentMarker newCommentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
                            InsertComment(segmentReviewMarker.PlaceholderTag, precedingSegmentMarker.PlaceholderTag, newCommentMarker);
                        }
                        else
                        {
                            ICommentMarker newCommentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
                            InsertCommentFromEnd(commentEntry.CommentMarker, segmentReviewMarker.PlaceholderTag, newCommentMarker);
                        }
                    }
                    else
                    {
                        ICommentMarker newCommentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
                        InsertCommentFromBegin(commentEntry.CommentMarker, segmentReviewMarker.PlaceholderTag, newCommentMarker);
                    }
                }
                else
                {
                    // precedingMark still being the comment itself means no marker after this one
                    // has been handled, so a start marker here owns the tail of the comment.
                    if (precedingMark == commentEntry.CommentMarker)
                    {
                        if (segmentReviewMarker.IsStart)
                        {
                            ICommentMarker newCommentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
                            InsertCommentFromEnd(commentEntry.CommentMarker, segmentReviewMarker.PlaceholderTag, newCommentMarker);
                            precedingMark = null;
                        }
                        else
                        {
                            // An end marker is only remembered; its content is wrapped when the
                            // matching earlier start marker is reached.
                            precedingMark = segmentReviewMarker;
                        }
                    }
                    else
                    {
                        if (segmentReviewMarker.IsStart)
                        {
                            SegmentReviewMarker precedingSegmentMarker = precedingMark as SegmentReviewMarker;
                            if (precedingSegmentMarker != null)
                            {
                                ICommentMarker newCommentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
                                InsertComment(segmentReviewMarker.PlaceholderTag, precedingSegmentMarker.PlaceholderTag, newCommentMarker);
                            }
                            // Cleared after a start marker, so content before it is not wrapped
                            // until another end marker is seen.
                            precedingMark = null;
                        }
                        else
                        {
                            precedingMark = segmentReviewMarker;
                        }
                    }
                }
            }
            // The index is read before removal. The original comment's children, which now include
            // the new comments and the segment markers, go back to that position, so the comment
            // disappears without reordering content.
            IAbstractMarkupDataContainer parentContainer = commentEntry.CommentMarker.Parent;
            int insertPos = commentEntry.CommentMarker.IndexInParent;
            parentContainer.RemoveAt(commentEntry.CommentMarker.IndexInParent);

            (commentEntry.CommentMarker as IAbstractMarkupDataContainer).MoveItemsTo(parentContainer, insertPos, 0, commentEntry.CommentMarker.Count);
        }

        /// <summary>
        /// The end tag's index is used as the number of leading items to move, which requires the
        /// tag to be a direct child of parentComment. Nothing is wrapped when the comment starts
        /// with the end tag.
        /// </summary>
        private void InsertCommentFromBegin(
            ICommentMarker parentComment,
            IPlaceholderTag segmentEndTag,
            ICommentMarker commentMarker)
        {
            int moveCount = segmentEndTag.IndexInParent;
            if (moveCount > 0)
            {
                parentComment.MoveItemsTo(commentMarker, 0, moveCount);
                parentComment.Insert(0, commentMarker);
            }
        }

        /// <summary>
        /// Moves every item after the start tag into the new comment and appends it. Example: Count
        /// 7 with the tag at 5 gives start 6 and moveCount 1. A start tag as the last child gives
        /// 0, and nothing is inserted.
        /// </summary>
        private void InsertCommentFromEnd(
            ICommentMarker parentComment,
            IPlaceholderTag segmentStartTag,
            ICommentMarker commentMarker)
        {
            int start = segmentStartTag.IndexInParent + 1;
            int moveCount = parentComment.Count - start;
            if (moveCount > 0)
            {
                parentComment.MoveItemsTo(commentMarker, start, moveCount);
                parentComment.Add(commentMarker);
            }
        }

        /// <summary>
        /// Wraps the items strictly between the two tags, which must share segmentStartMark's
        /// parent. Example: start at 2 and end at 4 give startPos 3 and moveCount 1; adjacent tags
        /// wrap nothing.
        /// </summary>
        private void InsertComment(IPlaceholderTag segmentStartMark, IPlaceholderTag segmentEndTag, ICommentMarker commentMarker)
        {
            IAbstractMarkupDataContainer parent = segmentStartMark.Parent;
            int startPos = segmentStartMark.IndexInParent + 1;
            int moveCount = segmentEndTag.IndexInParent - startPos;
            if (moveCount > 0)
            {
                parent.MoveItemsTo(commentMarker, startPos, moveCount);
                parent.Insert(startPos, commentMarker);
            }
        }

        #region IMarkupDataVisitor Members

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // Placeholders that are not segment review markers are skipped.
            SegmentReviewMarker segmentReviewMarker = SegmentReviewMarkerUtil.ExtractSegmentMarker(tag);
            if (segmentReviewMarker== null)
            {
                return;
            }
            if (_currentCommentEntry != null)
            {
                _currentCommentEntry.AddSegmentMark(segmentReviewMarker);
            }
        }

        public void VisitText(IText text)
        {
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            if (_currentCommentEntry != null)
            {
                _commentEntryStack.Push(_currentCommentEntry);
            }

            // A comment is kept only if a segment marker appeared beneath it outside any nested
            // comment, since nested comments collect their own markers.
            _currentCommentEntry = new CommentEntry { CommentMarker = commentMarker };
            VisitChildren(commentMarker);
            if (_currentCommentEntry.SegmentMarkCount > 0)
            {
                _commentEntries.Add(_currentCommentEntry);
            }
            // Restoring the outer entry lets markers that follow the nested comment still be
            // attributed to the outer one.
            _currentCommentEntry = null;
            if (_commentEntryStack.Count > 0)
            {
                _currentCommentEntry = _commentEntryStack.Pop();
            }
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitChildren(revisionMarker);
        }

        #endregion

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }
    }
}
