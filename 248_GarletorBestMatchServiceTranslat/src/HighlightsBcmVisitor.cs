/*
 * Collects concordance highlight ranges from BCM content. The visitor descends through segments,
 * tag pairs and comment, feedback, locked, terminology and revision containers, skips paragraphs,
 * placeholder tags and structure tags, and reads the "Highlights" metadata of each text node it
 * reaches.
 */
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Core.Bcm.BcmModel.Common;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider
{
	internal class HighlightsBcmVisitor : BcmVisitor
	{
		/// <summary>
		/// Stays null if no visited text carries highlights metadata.
		/// </summary>
		public List<int[]> Highlights;

		public override void VisitCommentContainer(CommentContainer commentContainer)
		{
			VisitChildren(commentContainer);
		}

		public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
		{
			VisitChildren(feedbackContainer);
		}

		public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
		{
			VisitChildren(lockedContentContainer);
		}

		public override void VisitParagraph(Paragraph paragraph)
		{
		}

		public override void VisitPlaceholderTag(PlaceholderTag tag)
		{
		}

		/// <summary>
		/// Only revisions of type Accept or NoType are descended into; content under any other
		/// revision type adds no highlights.
		/// </summary>
		public override void VisitRevisionContainer(RevisionContainer revisionContainer)
		{
			if (revisionContainer.RevisionType == RevisionType.Accept || revisionContainer.RevisionType == RevisionType.NoType)
			{
				VisitChildren(revisionContainer);
			}
		}

		public override void VisitSegment(Segment segment)
		{
			VisitChildren(segment);
		}

		public override void VisitStructure(StructureTag structureTag)
		{
		}

		public override void VisitTagPair(TagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
		{
			VisitChildren(terminologyAnnotation);
		}

		/// <summary>
		/// The metadata value is parsed as a JSON list of integer arrays, such as [[3,7]]; each
		/// matching text replaces the whole list, so the last one visited wins.
		/// </summary>
		public override void VisitText(TextMarkup text)
		{
			if (text.Metadata.TryGetValue("Highlights", out var value))
			{
				Highlights = JsonConvert.DeserializeObject<List<int[]>>(value);
			}
		}

		public void VisitChildren(MarkupDataContainer container)
		{
			foreach (MarkupData child in container.Children)
			{
				child.AcceptVisitor(this);
			}
		}
	}
}
