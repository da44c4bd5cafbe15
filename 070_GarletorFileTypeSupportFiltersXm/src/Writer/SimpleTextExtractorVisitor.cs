/*
 * Flattens a paragraph's markup tree into one plain string by double dispatch. Each child's
 * AcceptVisitor calls back the matching Visit method, which either appends text or walks that
 * child's own children. Text and placeholder tag content are kept. Location markers add nothing,
 * and a deleted revision is skipped together with everything under it.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class SimpleTextExtractorVisitor : IMarkupDataVisitor
	{
		private StringBuilder _textBuilder;
		
		public void VisitTagPair(ITagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			_textBuilder.Append(tag.Properties.TagContent);
		}

		public void VisitText(IText text)
		{
			_textBuilder.Append(text);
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

		public void VisitLockedContent(ILockedContent lockedContent)
		{
			VisitChildren(lockedContent.Content);
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			if (revisionMarker.IsDelete())
			{
				return;
			}

			VisitChildren(revisionMarker);
		}

		private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
		{
			foreach(var child in container)
			{
				child.AcceptVisitor(this);
			}
		}

		public string ExtractText(IAbstractMarkupDataContainer paragraph)
		{
			// Each call starts a new builder, so text from an earlier paragraph never leaks into
			// this result. Every Visit method appends to this builder.
			_textBuilder = new StringBuilder();
			VisitChildren(paragraph);
			return _textBuilder.ToString();
		}
	}
}
