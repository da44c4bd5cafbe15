/*
 * Writes a tag pair that was parsed from an XLIFF marked span back out as a marked-span element in
 * the unit being built. It accepts only pairs whose XliffElement metadata is MarkedSpan and that
 * the cloned-pairs context does not report as cloned. Consume builds the element from the pair's
 * tag properties and makes it the unit builder's current container. It then copies the inherited
 * translate attribute and has the publisher visit the pair's children, so nested text and tags
 * land inside the span. The previous container is restored last.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Helpers;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class TagPairMarkedSpanConsumer : Consumer<AbstractMarkupDataMessage<ITagPair>>
    {
        private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
        private readonly IXliffElementBuilder _xliffElementBuilder;
        private readonly IUnitBuilderContext _unitBuilderContext;
        private readonly IClonedTagPairsContext _clonedTagPairsContext;
        private readonly IInheritedXliffAttributesService _inheritedXliffAttributeService;

        public TagPairMarkedSpanConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher,
            IXliffElementBuilder xliffElementBuilder, IUnitBuilderContext unitBuilderContext, 
            IClonedTagPairsContext clonedTagPairsContext, IInheritedXliffAttributesService inheritedXliffAttributeService)
        {
            _markupDataEventsPublisher = markupDataEventsPublisher;
            _xliffElementBuilder = xliffElementBuilder;
            _unitBuilderContext = unitBuilderContext;
            _clonedTagPairsContext = clonedTagPairsContext;
            _inheritedXliffAttributeService = inheritedXliffAttributeService;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<ITagPair> message)
        {
            var haveMarkedSpanElement = message.Element.TagProperties.GetMetaData("XliffElement") == "MarkedSpan";
            return haveMarkedSpanElement && !_clonedTagPairsContext.IsClonedTagPair(message.Element.TagProperties);
        }

        protected override void Consume(AbstractMarkupDataMessage<ITagPair> message)
        {
            var tagPair = message.Element;
			var markedSpan = _xliffElementBuilder.BuildMarkedSpan(tagPair.TagProperties);

            // Switching before visiting is what nests the children: items the visited children add
            // go into this span until RestorePreviousContainer. Skipping the restore would put
            // later content of the unit inside the span as well.
            _unitBuilderContext.AddAndSwitchCurrentContainer(markedSpan);
            _inheritedXliffAttributeService.UpdateTranslateAttribute(markedSpan, tagPair.TagProperties);
            _markupDataEventsPublisher.VisitChildren(tagPair);
            _unitBuilderContext.RestorePreviousContainer();
        }
    }
}
