/*
 * Flattens a segment's markup tree into one string by visiting nodes depth-first and appending
 * text, tag content and locked content to PlainText in document order, recursing into containers
 * through VisitChildren.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier
{
	internal class TextLocator : IMarkupDataVisitor
	{
		public string PlainText { get; set; }

		/// <summary>
		/// PlainText is not cleared here, so repeated calls append to the earlier result.
		/// </summary>
		public void Iterate(ISegment segment)
		{
			VisitChildren(segment);
		}

		void VisitChildren(IAbstractMarkupDataContainer container)
		{
			foreach (var child in container)
			{
				child.AcceptVisitor(this);
			}
		}

		public void VisitCommentMarker(ICommentMarker commentMarker)
		{
			VisitChildren(commentMarker);
		}

		public void VisitLocationMarker(ILocationMarker location)
		{
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			PlainText = PlainText + lockedContent.Content;
		}

		public void VisitOtherMarker(IOtherMarker marker)
		{
			VisitChildren(marker);
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			PlainText += tag.TagProperties.TagContent;
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			// Other revision types have no case, so their content is left out.
			switch (revisionMarker.Properties.RevisionType)
			{
				case RevisionType.Insert:
				case RevisionType.Unchanged:
					VisitChildren(revisionMarker);
					break;
			}
		}

		public void VisitSegment(ISegment segment)
		{
			VisitChildren(segment);
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			// Start and end tag content wrap the children's output, keeping the pair's order.
			PlainText += tagPair.StartTagProperties.TagContent;
			VisitChildren(tagPair);
			PlainText += tagPair.EndTagProperties.TagContent;
		}

		public void VisitText(IText text)
		{
			// C# concatenation appends the object's ToString result.
			PlainText += text;
		}

	}
}
