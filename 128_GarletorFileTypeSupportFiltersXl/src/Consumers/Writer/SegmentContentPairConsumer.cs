/*
 * Writes a segment pair back into the current unit. It builds the segment from the pair and hands
 * it to the unit builder. It then visits the source segment's content with both the unit container
 * and the cloned tag pairs switched to the source side. It does the same for the target side only
 * when the built segment has a target.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
	/// <summary>
	/// Writes a segment pair as a segment of the unit: its source from the source segment, its
	/// target, when it has one, from the target segment.
	/// </summary>
	internal class SegmentContentPairConsumer : Consumer<ContentPairMessage<SegmentContentPair>>
	{
		private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
		private readonly IXliffElementBuilder _xliffElementBuilder;
		private readonly IUnitBuilderContext _unitBuilderContext;
		private readonly IClonedTagPairsContext _clonedTagPairsContext;

		public SegmentContentPairConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher, IXliffElementBuilder xliffElementBuilder, IUnitBuilderContext unitBuilderContext, IClonedTagPairsContext clonedTagPairsContext)
		{
			_markupDataEventsPublisher = markupDataEventsPublisher;
			_xliffElementBuilder = xliffElementBuilder;
			_unitBuilderContext = unitBuilderContext;
			_clonedTagPairsContext = clonedTagPairsContext;
		}

		protected override void Consume(ContentPairMessage<SegmentContentPair> message)
		{
			var contentPair = message.ContentPair;
			var segment = _xliffElementBuilder.BuildSegment(contentPair);
			// The segment must be prepared before switching containers, so the switches below
			// point into this segment.
			_unitBuilderContext.PrepareSegment(segment);

			// The container and the cloned tag pairs are switched together. Visiting children with
			// only one of them switched would mix source and target state.
			_unitBuilderContext.SwitchToSourceContainer();
			_clonedTagPairsContext.SwitchToSourceTagPairs();
			_markupDataEventsPublisher.VisitChildren(contentPair.SourceSegment);

			// Whether a target is written is decided by the segment the builder made, not by the
			// pair's target segment. Without a target, the target segment's content is never
			// visited.
			if (segment.Target == null)
			{
				return;
			}

			_unitBuilderContext.SwitchToTargetContainer();
			_clonedTagPairsContext.SwitchToTargetTagPairs();
			_markupDataEventsPublisher.VisitChildren(contentPair.TargetSegment);
		}
	}
}
