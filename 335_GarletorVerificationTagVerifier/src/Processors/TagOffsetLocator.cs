/*
 * Walks a segment depth first and adds the length of each piece of content it passes to a running
 * offset, until it reaches the requested item by reference. The offset it has reached at that
 * point is StartOffset. EndOffset adds the length of the item's own TextLocator text. FindItem
 * resets the shared state, so one instance can be reused. If the item is not found, ItemIsFound
 * stays false and StartOffset and EndOffset keep their values from the previous call.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using TextLocator = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.TextLocator;

namespace Garletor.Verification.TagVerifier.Processors
{
	/// <summary>
	/// Finds where an item lies in a segment's plain text as <see cref="TextLocator"/> builds it (text, locked
	/// content and tag markup; only inserted and unchanged revisions): StartOffset is the length of the text before
	/// the item, EndOffset the offset just after it.
	/// </summary>
	internal class TagOffsetLocator : IMarkupDataVisitor
	{
		/// <summary>
		/// State for the current FindItem call. _offset counts the characters passed so far.
		/// </summary>
		private IAbstractMarkupData _itemToFind;
		private int _offset;

		public bool ItemIsFound { get; private set; }

		public int StartOffset { get; private set; }

		public int EndOffset { get; private set; }

		public void FindItem(ISegment segment, IAbstractMarkupData item)
		{
			_itemToFind = item;
			_offset = 0;
			ItemIsFound = false;
			VisitChildren(segment);
		}

		private void VisitChildren(IAbstractMarkupDataContainer container)
		{
			foreach (var child in container)
			{
				// Once the item is found, every enclosing loop stops at its next child. _offset
				// can still grow by end tag lengths as the walk unwinds, but the offsets are
				// already recorded.
				if (ItemIsFound)
				{
					return;
				}
				// Matches by reference, not by equality. For example, with the text "Hi " followed
				// by a tag pair with the start tag "<b>" that holds the target, StartOffset is 3 +
				// 3 = 6.
				if (ReferenceEquals(child, _itemToFind))
				{
					var text = new TextLocator();
					child.AcceptVisitor(text);
					StartOffset = _offset;
					EndOffset = _offset + (text.PlainText ?? string.Empty).Length;
					ItemIsFound = true;
					return;
				}
				child.AcceptVisitor(this);
			}
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			// The start tag is counted before the children and the end tag after them. So an item
			// inside a pair includes the start tag in its offset, but not the end tag. Null tag
			// content counts as 0.
			_offset += (tagPair.StartTagProperties.TagContent ?? string.Empty).Length;
			VisitChildren(tagPair);
			_offset += (tagPair.EndTagProperties.TagContent ?? string.Empty).Length;
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			_offset += (tag.TagProperties.TagContent ?? string.Empty).Length;
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			_offset += lockedContent.Content.ToString().Length;
		}

		public void VisitText(IText text)
		{
			_offset += text.ToString().Length;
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
			// Revisions of any other type are skipped whole. They add nothing to the offset, and
			// items inside them are never found.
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
