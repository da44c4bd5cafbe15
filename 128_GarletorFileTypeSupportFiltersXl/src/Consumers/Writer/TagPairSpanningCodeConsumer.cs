/*
 * Writes a tag pair parsed from an XLIFF spanning code back out as a spanning-code element. Pairs
 * are accepted only when their XliffElement metadata is SpanningCode and the cloned-pairs context
 * does not flag their properties as cloned. Consume builds the element from the tag properties and
 * makes it the unit builder's current container. It then updates the element's directionality from
 * inherited attributes and visits the pair's children so their output is placed inside it. The
 * earlier container is restored last.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Helpers;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class TagPairSpanningCodeConsumer : Consumer<AbstractMarkupDataMessage<ITagPair>>
    {
        private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
        private readonly IXliffElementBuilder _xliffElementBuilder;
        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IClonedTagPairsContext _clonedTagPairsContext;
        private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

        public TagPairSpanningCodeConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher,
            IXliffElementBuilder xliffElementBuilder, IUnitBuilderContext unitBuilderContext,
            IClonedTagPairsContext clonedTagPairsContext, IInheritedXliffAttributesService inheritedXliffAttributesService)
        {
            _markupDataEventsPublisher = markupDataEventsPublisher;
            _xliffElementBuilder = xliffElementBuilder;
            _clonedTagPairsContext = clonedTagPairsContext;
            _unitBuilderContext = unitBuilderContext;
            _inheritedXliffAttributesService = inheritedXliffAttributesService;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<ITagPair> message)
        {
            var haveSpanningCodeElement = message.Element.TagProperties.GetMetaData("XliffElement") == "SpanningCode";
            return haveSpanningCodeElement && !_clonedTagPairsContext.IsClonedTagPair(message.Element.TagProperties);
        }

        protected override void Consume(AbstractMarkupDataMessage<ITagPair> message)
        {
            var tagPair = message.Element;
            var spanningCode = _xliffElementBuilder.BuildSpanningCode(tagPair.TagProperties);
            // The switch has to come before VisitChildren and be matched by
            // RestorePreviousContainer. Otherwise the children would land in the outer container,
            // or content after the pair would keep going into this element.
            _unitBuilderContext.AddAndSwitchCurrentContainer(spanningCode);
            _inheritedXliffAttributesService.UpdateDirectionalityAttribute(spanningCode, tagPair.TagProperties);
            _markupDataEventsPublisher.VisitChildren(tagPair);
            _unitBuilderContext.RestorePreviousContainer();
        }
    }
}
