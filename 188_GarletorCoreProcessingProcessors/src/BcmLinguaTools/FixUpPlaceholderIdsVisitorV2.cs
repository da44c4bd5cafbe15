/*
 * Copies placeholder definition ids from placeholders of a source TagContainerV2 onto the
 * placeholders of a visited segment. Each tag pair in the segment is looked up with
 * FindRelatedTagPair. A hit pushes the source pair and a scan index of zero onto two parallel
 * stacks, and both are popped once that pair's children have been visited. Placeholders are
 * matched only against the direct children of the innermost matched source pair, in order.
 * Placeholders outside any matched pair are left unchanged.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools
{
	/// <summary>
	/// This visitor iterates over a segment and copies the placeholder definition ids from the matched
	/// segment to the input segment in order to have an identical set of placeholders for the input and the matched segments.
	/// </summary>
	public class FixUpPlaceholderIdsVisitorV2 : BcmVisitor
	{
		private readonly TagContainerV2 _source;
		/// <summary>
		/// Target tag pairs matched so far. FindRelatedTagPair searches this list only when its own
		/// pool has no match.
		/// </summary>
		private readonly List<TagPair> _alreadyFoundTags = new List<TagPair>();
		private readonly Stack<TagPair> _correspondingTagPairsStack = new Stack<TagPair>();
		/// <summary>
		/// Kept in step with the pair stack: for each matched pair, this is the child position
		/// where the next placeholder search starts.
		/// </summary>
		private readonly Stack<int> _currentSourceIndexStack = new Stack<int>();

		public FixUpPlaceholderIdsVisitorV2(TagContainerV2 source)
		{
			_source = source;
		}
		
		public override void VisitCommentContainer(CommentContainer commentContainer)
		{
			VisitChildren(commentContainer);
		}

		public void VisitLockedContent(LockedContentContainer lockedContent)
		{
			VisitChildren(lockedContent);
		}

		public override void VisitPlaceholderTag(PlaceholderTag tag)
		{
			if (_correspondingTagPairsStack.Count == 0) return;

			var foundTag = false;
			PlaceholderTag phTag = null;

			var correspondingTag = _correspondingTagPairsStack.Peek();
			var currentSourceIndex = _currentSourceIndexStack.Pop();

			// Matching is by tag content only and in order; if nothing matches, the index stays
			// where it was for later placeholders in this pair.
			var initialSourceIndex = currentSourceIndex;
			while (currentSourceIndex < correspondingTag.Count)
			{
				// The index moves past the matched child, so repeated placeholders pair up in
				// turn. With source children [A, text, A] and two target A placeholders, the
				// matches are at positions 0 and 2, and the index ends at 3.
				phTag = correspondingTag[currentSourceIndex++] as PlaceholderTag;
				if (phTag != null
				    && phTag.Definition.TagContent.Equals(tag.Definition.TagContent))
				{
					foundTag = true;
					break;
				}
			}

			// Pushing back replaces the popped entry, so the stack keeps exactly one index per
			// matched pair.
			_currentSourceIndexStack.Push(foundTag ? currentSourceIndex : initialSourceIndex);

			if (foundTag)
			{
				CopyTagProperties(tag, phTag);
			}
		}

		private static void CopyTagProperties(PlaceholderTag targetTag, PlaceholderTag sourceTag)
		{
			targetTag.PlaceholderTagDefinitionId = sourceTag.PlaceholderTagDefinitionId;
		}

		public override void VisitRevisionContainer(RevisionContainer revisionContainer)
		{
			VisitChildren(revisionContainer);
		}

		public override void VisitSegment(Segment segment)
		{
			VisitChildren(segment);
		}

		public override void VisitTagPair(TagPair tagPair)
		{
			var foundTagPair = false;

			TagPair foundCorrespondingTag = _source.FindRelatedTagPair(tagPair, _alreadyFoundTags, out var isnew);
			if (foundCorrespondingTag != null)
			{
				_alreadyFoundTags.Add(tagPair);
				_correspondingTagPairsStack.Push(foundCorrespondingTag);
				_currentSourceIndexStack.Push(0);
				foundTagPair = true;
			}

			// Children are visited even when no source pair was found, so placeholders nested
			// there scan the enclosing matched pair instead. The stacks are popped only if this
			// call pushed onto them.
			VisitChildren(tagPair);

			if (!foundTagPair) return;

			_correspondingTagPairsStack.Pop();
			_currentSourceIndexStack.Pop();
		}

		public override void VisitText(TextMarkup text)
		{
		}

		private void VisitChildren(MarkupDataContainer container)
		{
			foreach (var markupData in container)
			{
				markupData.AcceptVisitor(this);
			}
		}

		public override void VisitStructure(StructureTag structureTag)
		{
		}

		public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
		{
			VisitChildren(lockedContentContainer);
		}

		public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
		{
		}

		public override void VisitParagraph(Paragraph paragraph)
		{
		}

		public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
		{
		}
	}
}
