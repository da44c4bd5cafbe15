/*
 * Walks one paragraph and collects the tags whose properties give a tag type. Each tag is recorded
 * with the segment that holds it. A tag outside any segment is recorded with the previous segment
 * id and the next one. GetRelevantTags sets which side is being walked, visits the paragraph, and
 * returns a copy of the collected list. The previous segment id is kept separately for source and
 * target and is never reset, so it carries over between calls. Content of deleted revisions is
 * skipped.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Processors
{
	internal class TagVerificationVisitor : ITagVerificationVisitor, IMarkupDataVisitor
	{
		private readonly List<AbstractTagExtended> _tags;

		private string _segmentId;
		private string _previousSourceSegmentId;
		private string _previousTargetSegmentId;

		private bool _isSource;

		/// <summary>
		/// Reads or writes the previous segment id of the side set by the last GetRelevantTags
		/// call.
		/// </summary>
		private string PreviousSegmentId
		{
			get { return _isSource ? _previousSourceSegmentId : _previousTargetSegmentId; }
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
			_segmentId = segment.Properties.Id.Id;
			// The segment becomes the latest one seen on this side, and it is used to locate later
			// tags that sit outside segments.
			PreviousSegmentId = _segmentId;
			VisitChildren(segment);

			// Clearing the id after the children marks any following tags as lying outside a
			// segment.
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
			// Deleted content is not visited, so tags inside deletions are never collected.
			switch (revisionMarker.Properties.RevisionType)
			{
				case RevisionType.Delete:
				case RevisionType.FeedbackDeleted:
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

			// The copy is returned and the shared list is cleared, so the next call starts empty.
			var result = _tags.ToList();

			_tags.Clear();

			return result;
		}

		private void AddToTagListIfRelevant(IAbstractTag tag)
		{
			var tagType = tag.TagProperties.GetTagType();

			if (string.IsNullOrEmpty(tagType))
			{
				return;
			}

			var extendedTag = GetAbstractTagExtended(tag, tagType);

			_tags.Add(extendedTag);
		}

		private AbstractTagExtended GetAbstractTagExtended(IAbstractTag tag, string tagType)
		{
			// If no segment has been seen yet on this side, the tag is assigned to segment "1".
			if (string.IsNullOrEmpty(PreviousSegmentId))
			{
				return new AbstractTagExtended(tag, tagType, "1");
			}

			if (!string.IsNullOrEmpty(_segmentId))
			{
				return new AbstractTagExtended(tag, tagType, _segmentId);
			}

			// The id must be an integer, otherwise int.Parse throws. For example, a previous id
			// "4" gives "4" and "5".
			var newPreviousSegmentId = int.Parse(PreviousSegmentId, CultureInfo.InvariantCulture) + 1;

			return new AbstractTagExtended(tag, tagType, PreviousSegmentId,
			                               newPreviousSegmentId.ToString(CultureInfo.InvariantCulture));
		}

		public void VisitChildren(IEnumerable<IAbstractMarkupData> container)
		{
			foreach (IAbstractMarkupData item in container)
				item.AcceptVisitor(this);
		}
	}
}
