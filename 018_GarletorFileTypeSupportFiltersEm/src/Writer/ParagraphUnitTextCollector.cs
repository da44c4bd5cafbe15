/*
 * Builds the plain text of a paragraph as a markup visitor. Collect walks the tree depth-first and
 * appends each text node in order. It descends into tag pairs, segments, comment and other
 * markers, locked content, and revisions other than deletions. Placeholders and location markers
 * add nothing.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Email.Writer
{
	internal class ParagraphUnitTextCollector : IMarkupDataVisitor
	{
		private readonly StringBuilder _builder;

		public ParagraphUnitTextCollector()
		{
			_builder = new StringBuilder();
		}

		public string Collect(IParagraph paragraph)
		{
			// Clearing before and after lets one instance be reused and keeps no collected text
			// between calls.
			_builder.Clear();

			VisitChildren(paragraph);

			var result = _builder.ToString();

			_builder.Clear();

			return result;
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			//nothing to do here
		}

		public void VisitText(IText text)
		{
			_builder.Append(text.Properties.Text);
		}

		public void VisitSegment(ISegment segment)
		{
			VisitChildren(segment);
		}

		public void VisitLocationMarker(ILocationMarker location)
		{
			//nothing to do here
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
			// Deleted and feedback-deleted revisions are skipped, so text "ab" inside a Delete
			// revision contributes nothing to the result.
			if (revisionMarker.Properties.RevisionType != RevisionType.Delete &&
				revisionMarker.Properties.RevisionType != RevisionType.FeedbackDeleted)
			{
				VisitChildren(revisionMarker);
			}
		}

		private void VisitChildren(IAbstractMarkupDataContainer container)
		{
			foreach (var child in container)
			{
				child.AcceptVisitor(this);
			}
		}
	}
}
