/*
 * Rebuilds segments in a paragraph from placeholder tags that mark segment starts and ends. A
 * depth-first walk pairs each start marker with the next end marker, tags each marker with its
 * nesting depth, and flags comments, revisions, inserted text and inline additions that cross or
 * fall outside a segment. Only after the walk does each recorded pair get wrapped into a new
 * segment, which is stored in the shared cache under the start marker's id. Most problems are
 * added to the caller's error list, but a start and end with different ids throws.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
	internal partial class ReviewParagraphSegmentator : IMarkupDataVisitor
	{
		private SegmentReviewMarker _currentSegmentStartMarker;
		private readonly SegmentsUpdateCache _segmentsUpdateCache;
		private bool _startedComment;
		private bool _startedRevision;
		private IRevisionMarker _currentRevision;
		/// <summary>
		/// Raised on entry to every container, so children of the paragraph itself sit at depth 1;
		/// markers compare this value to check they share a level.
		/// </summary>
		private int _depth;
		private IDocumentItemFactory _itemFactory;
		private List<string> _errors;
		private string _filePath;
		private readonly List<Pair<SegmentReviewMarker, SegmentReviewMarker>> _segmentsBoundary = new List<Pair<SegmentReviewMarker, SegmentReviewMarker>>();
		/// <summary>
		/// Id of the marker from the most recent error; it suppresses repeat reports for that
		/// segment and keeps it out of the boundary list.
		/// </summary>
		private string _segmentWithLastError;

		public ReviewParagraphSegmentator(SegmentsUpdateCache segmentsUpdateCache)
		{
			_segmentsUpdateCache = segmentsUpdateCache;
			_startedComment = false;
			_startedRevision = false;
		}

		/// <summary>
		/// All per-paragraph state is reset here, so one instance can process many paragraphs in
		/// turn.
		/// </summary>
		public void ProcessParagraph(IParagraph paragraph, IDocumentItemFactory itemFactory, List<string> errors, string filePath)
		{
			_currentSegmentStartMarker = null;
			_segmentWithLastError = null;
			_filePath = filePath;
			_errors = errors;
			_segmentsBoundary.Clear();
			_startedComment = _startedRevision = false;
			_itemFactory = itemFactory;
			_depth = 0;

			//We need split the paragraph from start
			VisitChildren(paragraph);

			// The tree is restructured only after the walk has finished; a pair that fails
			// validation yields null and is left out of the cache.
			foreach(var tags in _segmentsBoundary)
			{
				ISegment segment = CreateSegment(tags.First, tags.Second);

				if(segment!= null)
				{
					_segmentsUpdateCache.Add(tags.First.Id, segment);
				}
			}
		}

		private void VisitChildren(IAbstractMarkupDataContainer container)
		{
			++_depth;
			foreach (IAbstractMarkupData data in container)
			{
				data.AcceptVisitor(this);
			}

			--_depth;
		}

		#region State Transition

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
			// A second start before any end reports the earlier start, and the new start replaces
			// it, so the earlier range is never turned into a segment.
			if (_currentSegmentStartMarker == null)
			{
				_currentSegmentStartMarker = segmentReviewMarker;
			}
			else
			{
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
			else
			{
				// Unlike the other checks, mismatched ids stop processing with an exception that
				// names the file.
				if (_currentSegmentStartMarker.Id!=segmentReviewMarker.Id)
				{
					string error = string.Format(StringResources.ImportError_StartEndIdNotMatch, _currentSegmentStartMarker.Id, segmentReviewMarker.Id);
					throw new AutomaticTaskException($"{error}: [{_filePath}]");
				}
			}
			if (_startedComment)
			{
				ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_CommentCrossSegment, segmentReviewMarker.Id));
			}
			if (_startedRevision)
			{
				ReportError(segmentReviewMarker, string.Format(StringResources.ImportError_RevisionCrossSegment, segmentReviewMarker.Id));
			}
			// A segment is skipped when the most recent error was reported for its start id.
			if (_currentSegmentStartMarker.Id != _segmentWithLastError)
			{
				_segmentsBoundary.Add(new Pair<SegmentReviewMarker, SegmentReviewMarker>(_currentSegmentStartMarker, segmentReviewMarker));
			}

			_currentSegmentStartMarker = null;
		}

		private ISegment CreateSegment(SegmentReviewMarker startReviewMarker, SegmentReviewMarker endReviewMarker)
		{
			// Start and end must match, lie at the same depth and share one parent container;
			// otherwise an error is reported and no segment is made.
			if (!SegmentReviewMarkerUtil.AreSegmentReviewMarkersMatch(startReviewMarker, endReviewMarker))
			{
				ReportError(startReviewMarker, string.Format(StringResources.ImportError_StartEndIdNotMatch, startReviewMarker.Id, endReviewMarker.Id));
			}
			else if (startReviewMarker.Level != endReviewMarker.Level || startReviewMarker.PlaceholderTag.Parent != endReviewMarker.PlaceholderTag.Parent)
			{
				ReportError(startReviewMarker, string.Format(StringResources.ImportError_StartEndLevelDifferent, startReviewMarker.Id));
			}
			else
			{
				ISegmentPairProperties properties = _itemFactory.CreateSegmentPairProperties();
				// The new segment takes its id from the end marker's SegmentId.
				properties.Id = new SegmentId(endReviewMarker.SegmentId);
				ISegment segment = _itemFactory.CreateSegment(properties);
				ReplaceRangeToSegment(startReviewMarker.PlaceholderTag, endReviewMarker.PlaceholderTag, segment);
				return segment;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Example: parent holds [start, space, tag pair, space, end] at indexes 0 to 4; the range
		/// starts as 1 to 3, the space trimming narrows it to 2 to 2, count is 1, and because that
		/// node is a tag pair the segment wraps the pair's contents rather than the pair itself.
		/// Adjacent start and end markers give count 0, so nothing is moved.
		/// </summary>
		private void ReplaceRangeToSegment(IPlaceholderTag startTag, IPlaceholderTag endTag, ISegment segment)
		{
			IAbstractMarkupDataContainer parent = startTag.Parent;
			int startIndex = startTag.IndexInParent+1;
			int endIndex = endTag.IndexInParent -1;

			//remove the spaces before and after the segments
			while(IsSpaceNode(parent, startIndex) && startIndex<endIndex)
			{
				startIndex++;
			}
			while (IsSpaceNode(parent, endIndex) && startIndex < endIndex)
			{
				endIndex--;
			}

			int count = endIndex - startIndex + 1;

			//If there is only one tag, we move it into segment
			if (count == 1)
			{
				ITagPair tagPair = parent[startIndex] as ITagPair;
				if(tagPair!=null)
				{
					parent = tagPair;
					startIndex = 0;
					count = tagPair.Count;
				}
			}
			if (count > 0)
			{
				parent.MoveItemsTo(segment, startIndex, count);
				parent.Insert(startIndex, segment);
			}
		}

		/// <summary>
		/// The last error id is recorded only when an error list exists; a null marker clears it,
		/// so the next report is never suppressed.
		/// </summary>
		private void ReportError(SegmentReviewMarker reviewMarker, string errorMessage)
		{
			//If the report is for the same segment, we will only log once
			if(!string.IsNullOrEmpty(_segmentWithLastError) && reviewMarker != null && reviewMarker.Id==_segmentWithLastError)
			{
				return;
			}
			if (_errors != null)
			{
				_errors.Add(errorMessage);
				_segmentWithLastError = reviewMarker?.Id;
			}
		}

		#region IMarkupDataVisitor Members

		public void VisitCommentMarker(ICommentMarker commentMarker)
		{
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
				//This means it's not a segment tag
				if (_startedRevision && _currentRevision.Properties.RevisionType == RevisionType.Insert)
				{
					ReportError(_currentSegmentStartMarker, StringResources.ImportError_InlineAddtion);
				}

				return;
			}

			// The depth stored here is what CreateSegment later compares between start and end.
			segmentReviewMarker.Level = _depth;

			if(segmentReviewMarker.IsStart)
			{
				ProcessSegmentStart(segmentReviewMarker);
			}
			else
			{
				ProcessSegmentEnd(segmentReviewMarker);
			}

		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			_startedRevision = true;
			_currentRevision = revisionMarker;
			VisitChildren(revisionMarker);
			_currentRevision = null;
			_startedRevision = false;
		}

		public void VisitSegment(ISegment segment)
		{
			//We shouldn't run into this node, but better to good handle this scenario.
			VisitChildren(segment);
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public void VisitText(IText text)
		{
			//report an error if there is inserted text outside a segment.
			if (_currentSegmentStartMarker == null && _currentRevision!=null && _currentRevision.Properties.RevisionType == RevisionType.Insert)
			{
				ReportError(null, StringResources.ImportError_NewSegment);
			}
		}

		#endregion
	}
}
