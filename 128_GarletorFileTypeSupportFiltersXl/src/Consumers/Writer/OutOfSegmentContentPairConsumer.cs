/*
 * Writes content that lies outside segments by walking its source markup and then its target
 * markup through the markup-data publisher. Before that, the unit builder is prepared for
 * ignorable content. Before each walk, both the unit builder and the cloned-tag-pairs context are
 * switched to the matching side, so the elements raised during that walk land in the source or the
 * target container. Each pair of switches must stay directly before its own walk.
 */
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class OutOfSegmentContentPairConsumer : Consumer<ContentPairMessage<OutOfSegmentContentPair>>
    {
        private readonly IMarkupDataEventsPublisher _markupDataVisitor;

        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IClonedTagPairsContext _clonedTagPairsContext;

        public OutOfSegmentContentPairConsumer(
            IMarkupDataEventsPublisher markupDataVisitor,
            IUnitBuilderContext unitBuilderContext,
            IClonedTagPairsContext clonedTagPairsContext)
        {
            _markupDataVisitor = markupDataVisitor;
            _unitBuilderContext = unitBuilderContext;
            _clonedTagPairsContext = clonedTagPairsContext;
        }

        protected override void Consume(ContentPairMessage<OutOfSegmentContentPair> message)
        {
            // This runs once, before either container switch, so both the source walk and the
            // target walk add into the same prepared ignorable content.
            _unitBuilderContext.PrepareIgnorable();

            var contentPair = message.ContentPair;

            _unitBuilderContext.SwitchToSourceContainer();
            _clonedTagPairsContext.SwitchToSourceTagPairs();
            // ReSharper disable once PossibleNullReferenceException
            _markupDataVisitor.VisitChildren(contentPair.SourceContent);

            // The target switches must follow the source walk; if they ran earlier, source
            // elements would be written into the target container.
            _unitBuilderContext.SwitchToTargetContainer();
            _clonedTagPairsContext.SwitchToTargetTagPairs();
            // ReSharper disable once PossibleNullReferenceException
            _markupDataVisitor.VisitChildren(contentPair.TargetContent);
        }
    }
}
