using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using MatchedItem = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.MatchedItem;

namespace Garletor.Verification.TagVerifier.Processors
{
	/// <summary>
	/// Collects the tags of a segment in document order: tag pairs, placeholders and locked content, inside tag pairs
	/// and markers too. As in the segment's plain text (TextLocator), only inserted and unchanged revisions count, and locked content is one item (its inside is not searched).
	/// Each tag is also kept as a <see cref="MatchedItem"/> whose vector is its position path: the index of the tag
	/// and of each container above it in the segment, so two vectors order their tags as the document does.
	/// </summary>
	internal class TagLocator : IMarkupDataVisitor
	{
		private readonly List<int> _path = new List<int>();

		public List<IAbstractMarkupData> MarkupDataList { get; } = new List<IAbstractMarkupData>();

		public List<MatchedItem> TagList { get; } = new List<MatchedItem>();

		public void IterateSegment(ISegment segment)
		{
			VisitChildren(segment);
		}

		private void VisitChildren(IAbstractMarkupDataContainer container)
		{
			for (int i = 0; i < container.Count; i++)
			{
				_path.Add(i);
				container[i].AcceptVisitor(this);
				_path.RemoveAt(_path.Count - 1);
			}
		}

		private void AddTag(IAbstractMarkupData tag)
		{
			MarkupDataList.Add(tag);
			TagList.Add(new MatchedItem(tag) { Vector = new List<int>(_path) });
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			AddTag(tagPair);
			VisitChildren(tagPair);
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			AddTag(tag);
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			AddTag(lockedContent);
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
			VisitChildren(commentMarker);
		}

		public void VisitOtherMarker(IOtherMarker marker)
		{
			VisitChildren(marker);
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			switch (revisionMarker.Properties.RevisionType)
			{
				case RevisionType.Insert:
				case RevisionType.Unchanged:
					VisitChildren(revisionMarker);
					break;
			}
		}
	}
}
