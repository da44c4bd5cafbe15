using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
	//This class is used to split one marker to multiple segment markers.
	//For example we have segment1 + comment + segment2:
	//  <tu>
	//    <seg-defs><mrk type="seg" mid="1">...</mrk><mrk type="seg" mid="2">...</mrk></seg-defs>
	//    <trev:rev id="1" pid="2">
	//      <mrk mtype="seg" mid="1"/> <mrk type="comment" id="1">the comment</mrk> <mrk mtype="seg" mid="2"/>
	//    </trev:rev>
	//  </tu>
	//
	//After split, we'd like to split the comment markers to three comments, as below
	//This part under rev element will be
	//    <trev:rev id="1" pid="2">
	//   <mrk mtype="seg" mid="1"/><mrk type="comment" id="1">the comment</mrk> // these two elements are split
	//	 <mrk mtype="comment" id="1">the comment</mrk> // a new comment marker is inherited from id="1", and add a mid="2"
	//   <mrk mtype="seg" mid="2"/>
	//    </trev:rev>

	internal class CommentSplitter : IMarkupDataVisitor
	{
		/// <summary>
		/// Entry whose comment marker is being visited; nested comment markers push the outer entry
		/// onto the stack and restore it when they finish.
		/// </summary>
		private CommentEntry _currentCommentEntry;
		private readonly Stack<CommentEntry> _commentEntryStack = new Stack<CommentEntry>();
		/// <summary>
		/// Holds only comments that contain at least one segment marker, because other comments
		/// need no split.
		/// </summary>
		private readonly List<CommentEntry> _commentEntries = new List<CommentEntry>();

		/// <summary>
		/// Entries are collected in visit order, so an outer comment is added after the comments
		/// nested inside it.
		/// </summary>
		public void ProcessParagraph(IParagraph paragraph, IDocumentItemFactory itemFactory)
		{
			VisitChildren(paragraph);
			if (_commentEntries.Count > 0)
			{
				foreach (CommentEntry commentEntry in _commentEntries)
				{
					SplitComment(commentEntry, itemFactory);
					ParagraphDebug.Log(paragraph);
				}
			}
		}

		private void SplitComment(CommentEntry commentEntry, IDocumentItemFactory itemFactory)
		{
			object lastElement = commentEntry.CommentMarker;
			// Walks the segment markers from last to first, so moving items near the end leaves
			// the indexes of earlier markers unchanged.
			for (int i = commentEntry.SegmentMarks.Count - 1; i >= 0; i--)
			{
				SegmentReviewMarker segmentMark = commentEntry.SegmentMarks[i];
				if (i == 0)
				{
					SplitCommentZeroMarkIndex(commentEntry, itemFactory, lastElement, segmentMark);
					break;
				}

				// While lastElement is still the comment itself, no split has been made after the
				// current marker, so the tail of the comment is cut off first.
				if (lastElement == commentEntry.CommentMarker)
				{
					if (segmentMark.IsStart)
					{
						ICommentMarker commentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
						InsertCommentFromEnd(commentEntry.CommentMarker, segmentMark.PlaceholderTag, commentMarker);
						// Null means the piece after this start marker is already handled, so the
						// next marker must open a new range.
						lastElement = null;
					}
					else
					{
						lastElement = segmentMark;
					}
				}
				else if (segmentMark.IsStart)
				{
					lastElement = ProcessStartedSegment(commentEntry, itemFactory, lastElement, segmentMark);
				}
				else
				{
					lastElement = segmentMark;
				}
			}

			//remove the original commentmarker
			IAbstractMarkupDataContainer parent = commentEntry.CommentMarker.Parent;
			// The index is read before RemoveAt so the remaining children can go back into the
			// exact place the comment held.
			int parentIndex =commentEntry.CommentMarker.IndexInParent;
			parent.RemoveAt(commentEntry.CommentMarker.IndexInParent);
			// Moves the split pieces out of the removed marker into its parent, so each new
			// comment sits beside its segment markers instead of inside the original.
			commentEntry.CommentMarker.MoveItemsTo(parent, parentIndex, 0, commentEntry.CommentMarker.Count);
		}

		/// <summary>
		/// Wraps the items between this start marker and the later end marker in a new comment;
		/// with no end marker after it, nothing is inserted.
		/// </summary>
		private object ProcessStartedSegment(CommentEntry commentEntry, IDocumentItemFactory itemFactory, object lastElement, SegmentReviewMarker segmentMark)
		{
			SegmentReviewMarker lastSegmentReviewMarker = lastElement as SegmentReviewMarker;
			if (lastSegmentReviewMarker != null)
			{
				ICommentMarker commentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
				InsertComment(segmentMark.PlaceholderTag, lastSegmentReviewMarker.PlaceholderTag, commentMarker);
			}
			lastElement = null;
			return lastElement;
		}

		/// <summary>
		/// The first marker closes the walk: a start marker takes the content after it, while an
		/// end marker takes everything before it.
		/// </summary>
		private void SplitCommentZeroMarkIndex(CommentEntry commentEntry, IDocumentItemFactory itemFactory, object lastElement, SegmentReviewMarker segmentMark)
		{
			if (segmentMark.IsStart)
			{
				//If this is the first marker, it may be a <rev> element begin <mrk type="comment">. In this case, we need split the <mrk type="comment"> and <rev1>
				SegmentReviewMarker lastSegmentReviewMarker = lastElement as SegmentReviewMarker;
				if (lastSegmentReviewMarker == null)
				{
					ICommentMarker commentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
					InsertCommentFromEnd(commentEntry.CommentMarker, segmentMark.PlaceholderTag, commentMarker);
				}
				else
				{
					ICommentMarker commentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
					InsertComment(segmentMark.PlaceholderTag, lastSegmentReviewMarker.PlaceholderTag, commentMarker);
				}
			}
			else
			{
				//If this is the last review marker of the comment, it may be a </rev>. In this case, we need split the </mrk mtype="comment"> and </rev1>
				ICommentMarker commentMarker = itemFactory.CreateCommentMarker(commentEntry.CommentMarker.Comments);
				InsertCommentFromBegin(commentEntry.CommentMarker, segmentMark.PlaceholderTag, commentMarker);
			}
		}

		private void InsertCommentFromBegin(ICommentMarker parentComment, IPlaceholderTag segmentEndTag, ICommentMarker commentMarker)
		{
			// A zero index means the end tag is the first child, so there is nothing before it to
			// wrap.
			int startIndex = segmentEndTag.IndexInParent;
			if (startIndex > 0)
			{
				parentComment.MoveItemsTo(commentMarker, 0, startIndex);
				parentComment.Insert(0, commentMarker);
			}
		}
		private void InsertCommentFromEnd(ICommentMarker parentComment, IPlaceholderTag segmentStartTag, ICommentMarker commentMarker)
		{
			// Example: start tag at index 2 in a comment of 6 items gives startIndex 3 and length
			// 3, so the items at indexes 3 to 5 move.
			int startIndex = segmentStartTag.IndexInParent + 1;
			int length = parentComment.Count - startIndex;
			if (length > 0)
			{
				parentComment.MoveItemsTo(commentMarker, startIndex, length);
				parentComment.Add(commentMarker);
			}
		}

		private void InsertComment(IPlaceholderTag segmentStartMark, IPlaceholderTag segmentEndTag, ICommentMarker commentMarker)
		{
			IAbstractMarkupDataContainer parentComment = segmentStartMark.Parent;
			int startIndex = segmentStartMark.IndexInParent + 1;
			// The two tags must share one parent; a length of zero or less means they are adjacent
			// or out of order, so nothing moves.
			int length = segmentEndTag.IndexInParent - startIndex;
			if (length > 0)
			{
				parentComment.MoveItemsTo(commentMarker, startIndex, length);
				// Inserts at startIndex because the moved items have left that place, directly
				// after the start tag.
				parentComment.Insert(startIndex, commentMarker);
			}
		}

		#region IMarkupDataVisitor Members

		public void VisitTagPair(ITagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			SegmentReviewMarker segmentMarker = SegmentReviewMarkerUtil.ExtractSegmentMarker(tag);
			if (segmentMarker == null)
			{
				return;
			}
			if (_currentCommentEntry != null)
			{
				_currentCommentEntry.AddSegmentMark(segmentMarker);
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
			_currentCommentEntry = new CommentEntry { CommentMarker = commentMarker };
			VisitChildren(commentMarker);
			// Drops comments without segment markers here, so ProcessParagraph only splits
			// comments that cross segment boundaries.
			if (_currentCommentEntry.SegmentMarkCount > 0)
			{
				_commentEntries.Add(_currentCommentEntry);
			}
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

		#region Support functions

		private void VisitChildren(IAbstractMarkupDataContainer container)
		{
			foreach (IAbstractMarkupData data in container)
			{
				data.AcceptVisitor(this);
			}
		}

		#endregion
	}
}
