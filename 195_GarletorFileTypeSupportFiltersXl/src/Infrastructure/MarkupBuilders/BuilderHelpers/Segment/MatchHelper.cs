/*
 * Pads a target paragraph with single-space text where the source has content between consecutive
 * segments but the target does not, and only when the target has fewer non-comment items than the
 * source. Target segments are walked in order and each is located by id in a flattened,
 * comment-free source list. The gap before it is then compared on both sides, and the gap after
 * the last segment is checked the same way.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Segment
{
	internal class MatchHelper
	{
		readonly IDocumentItemFactory _itemFactory;
		readonly IPropertiesFactory _propertiesFactory;

		public MatchHelper(IDocumentItemFactory itemFactory, IPropertiesFactory propertiesFactory)
		{
			_itemFactory = itemFactory;

			_propertiesFactory = propertiesFactory;
		}

		internal void MatchParagraphElements(ContainersContext containerContext)
		{
			var previousSegmentPosition = -1;
			var previousSegmentInTargetPosition = -1;

			var targetParagraph = containerContext.CurrentParagraphUnit.Target.AllSubItems.ToList();
			targetParagraph.RemoveAll(element => element is CommentMarker);

			var sourceParagraph = containerContext.CurrentParagraphUnit.Source.AllSubItems.ToList();
			sourceParagraph.RemoveAll(element => element is CommentMarker);

			// Targets with as many items as the source are left untouched; comment markers count
			// on neither side.
			if (targetParagraph.Count >= sourceParagraph.Count)
				return;

			for (int targetIndex = 0; targetIndex < containerContext.CurrentParagraphUnit.Target.Count; targetIndex++)
			{
				if (containerContext.CurrentParagraphUnit.Target[targetIndex] is ISegment segment)
				{
					// Gives -1 when no source segment has this id; no source gap is then found
					// unless the previous segment sits inside a tag pair.
					var sourceSegmentIndex = GetSourceSegmentIndex(segment.Properties.Id.Id, containerContext.CurrentParagraphUnit.Source);
					var isElementBetweenCurrentSegmentAndPrevious = HasElementsBetweenSegments(previousSegmentPosition, sourceSegmentIndex, sourceParagraph);
					var isElementBetweenCurrentSegmentInTargetAndPrevious =
						HasElementsBetweenSegments(previousSegmentInTargetPosition, targetIndex, containerContext.CurrentParagraphUnit.Target.ToList());

					if (isElementBetweenCurrentSegmentAndPrevious && !isElementBetweenCurrentSegmentInTargetAndPrevious)
					{
						containerContext.CurrentParagraphUnit.Target.Insert(targetIndex, CreateWhitespaceTextElement());
						// The insert shifts the segment one place right: for a segment at 2, the
						// space goes to 2, the segment moves to 3, and targetIndex follows it to
						// 3.
						targetIndex++;
					}

					previousSegmentInTargetPosition = targetIndex;
					previousSegmentPosition = sourceSegmentIndex;
				}
			}

			// The trailing gap runs from the previous segment to the last item, and a last item
			// that is not a segment counts as content.
			var lastSourceIndex = sourceParagraph.Count - 1;
			var lastTargetIndex = containerContext.CurrentParagraphUnit.Target.Count - 1;
			var hasElementsBetweenCurrentSegmentAndPrevious = HasElementsBetweenSegments(
				previousSegmentPosition, lastSourceIndex, sourceParagraph);
			var hasElementsBetweenCurrentSegmentInTargetAndPrevious = HasElementsBetweenSegments(
				previousSegmentInTargetPosition, lastTargetIndex, containerContext.CurrentParagraphUnit.Target.ToList());

			if (hasElementsBetweenCurrentSegmentAndPrevious && !hasElementsBetweenCurrentSegmentInTargetAndPrevious)
				containerContext.CurrentParagraphUnit.Target.Add(CreateWhitespaceTextElement());
		}

		bool HasElementsBetweenSegments(int previousSegmentPosition, int currentSegmentIndex, List<IAbstractMarkupData> paragraph)
		{
			ISegment previousSegment = null;
			var initialIndex = previousSegmentPosition + 1;
			// When the end item is itself a segment it is excluded from the range; any other item
			// at that index is counted as content between.
			// A negative end index means there is no end item, so nothing lies between.
			var endingIndex = currentSegmentIndex < 0 ? 0 : (paragraph[currentSegmentIndex] is ISegment ? currentSegmentIndex : currentSegmentIndex + 1);

			if (previousSegmentPosition != -1)
				previousSegment = paragraph[previousSegmentPosition] as ISegment;

			// Content after a segment nested in a tag pair is always treated as a gap.
			if (previousSegment?.Parent is ITagPair)
				return true;

			// Source lists are flattened, so items inside the previous segment fall in the range
			// and are skipped: with [SegA, textInA, space, SegB] and bounds 0 and 3, textInA is
			// skipped and the space returns true. With no previous segment, any item in range
			// counts.
			for (int i = initialIndex; i < endingIndex; i++)
			{
				if (previousSegment != null)
				{
					if (!previousSegment.AllSubItems.ToList().Contains(paragraph[i]))
						return true;
				}
				else
					return true;
			}

			return false;
		}

		int GetSourceSegmentIndex(string segmentId, IParagraph source)
		{
			var sourceChildren = source.AllSubItems.ToList();
			sourceChildren.RemoveAll(element => element is CommentMarker);
			var sourceChildrenCount = sourceChildren.Count;

			// Uses the same flattened, comment-free view as sourceParagraph so the index lines up
			// with it; the first segment with a matching id wins.
			for (int i = 0; i < sourceChildrenCount; i++)
			{
				if (sourceChildren[i] is ISegment segment && segment.Properties.Id.Id == segmentId)
					return i;
			}

			return -1;
		}

		IText CreateWhitespaceTextElement()
		{
			return _itemFactory.CreateText(_propertiesFactory.CreateTextProperties(" "));
		}
	}
}
