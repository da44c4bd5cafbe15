/*
 * Walks a BCM markup tree and collects its readable text into one buffer. Text markup adds its
 * text and placeholder tags add their definition's tag content. Tag pairs, segments, paragraphs
 * and the comment, locked, feedback and terminology containers only recurse into their children.
 * Text keeps accumulating across calls until ClearText runs, so a shared instance must be cleared
 * between uses.
 */
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html.Annotation
{
	public class BcmElementVisitorService : BcmVisitor
	{
		private readonly StringBuilder _textBuilder;

		public string Text
		{
			get { return _textBuilder.ToString(); }
		}

		public BcmElementVisitorService()
		{
			_textBuilder = new StringBuilder();
		}

		public void ClearText()
		{
			_textBuilder.Clear();
		}

		/// <summary>
		/// Structure tags add nothing to the text.
		/// </summary>
		public override void VisitStructure(StructureTag structureTag)
		{
		}

		public override void VisitTagPair(TagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public override void VisitPlaceholderTag(PlaceholderTag tag)
		{
			_textBuilder.Append(tag.Definition.TagContent);
		}

		public override void VisitText(TextMarkup text)
		{
			_textBuilder.Append(text.Text);
		}

		public override void VisitSegment(Segment segment)
		{
			VisitChildren(segment);
		}

		public override void VisitCommentContainer(CommentContainer commentContainer)
		{
			VisitChildren(commentContainer);
		}

		public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
		{
			VisitChildren(lockedContentContainer);
		}

		/// <summary>
		/// Only inserted revisions contribute; a revision of any other type is skipped together
		/// with its children.
		/// </summary>
		public override void VisitRevisionContainer(RevisionContainer revisionContainer)
		{
			if (revisionContainer.RevisionType == RevisionType.Inserted)
			{
				VisitChildren(revisionContainer);
			}
		}

		public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
		{
			VisitChildren(feedbackContainer);
		}

		public override void VisitParagraph(Paragraph paragraph)
		{
			VisitChildren(paragraph);
		}

		public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
		{
			VisitChildren(terminologyAnnotation);
		}

		/// <summary>
		/// Sends each child back through AcceptVisitor so that the matching Visit override handles
		/// it.
		/// </summary>
		protected void VisitChildren(MarkupDataContainer container)
		{
			foreach (var item in container)
			{
				item.AcceptVisitor(this);
			}
		}
	}
}
