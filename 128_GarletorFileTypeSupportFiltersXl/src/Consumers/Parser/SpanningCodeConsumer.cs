/*
 * Converts an XLIFF spanning code into a framework tag pair labelled as a pc element and sends it
 * down the content-container path, with no Translate or locked-state check. The start and end
 * display texts are resolved independently. Each prefers the element's own display text, then the
 * text of its referenced data entry from the navigable context, then a generic pc tag. The pair's
 * tag properties then receive the element's attributes.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class SpanningCodeConsumer : Consumer<XliffElementMessage<SpanningCode>>
    {
        private readonly ISelectNavigableContext _selectNavigableContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IXliffElementAttributesService _xliffElementAttributesService;
        private readonly ITagContentBuilderService _tagContentBuilderService;
        private readonly IXliffContainerProcessorService _xliffContainerProcessorService;

        public SpanningCodeConsumer(
            ISelectNavigableContext selectNavigableContext,
            IGarletorFrameworkService garletorFrameworkService,
            IXliffElementAttributesService xliffElementAttributesService,
            ITagContentBuilderService tagContentBuilderService,
            IXliffContainerProcessorService xliffContainerProcessorService)
        {
            _selectNavigableContext = selectNavigableContext;
            _garletorFrameworkService = garletorFrameworkService;
            _xliffElementAttributesService = xliffElementAttributesService;
            _tagContentBuilderService = tagContentBuilderService;
            _xliffContainerProcessorService = xliffContainerProcessorService;
        }

        protected override void Consume(XliffElementMessage<SpanningCode> message)
        {
            var spanningCode = message.XliffElement;
            var tagPair = BuildTagPair(spanningCode);

            // Attributes are copied once the pair and its display texts are complete and before
            // container processing.
            _xliffElementAttributesService.SetSpanningCodeAttributesToMetaDataContainer(spanningCode, tagPair.TagProperties);
            _xliffContainerProcessorService.ProcessContentContainer(tagPair, spanningCode);
        }

        private ITagPair BuildTagPair(SpanningCode spanningCode)
        {
            var startTag = _tagContentBuilderService.BuildSpanningCodeTagPairContent(spanningCode);
            var tagPair = _garletorFrameworkService.CreateTagPair(startTag, BuildEndTag());

            SetStartDisplayText(spanningCode, tagPair);
            SetEndDisplayText(spanningCode, tagPair);

            return tagPair;
        }

        private void SetStartDisplayText(SpanningCode spanningCode, ITagPair tagPair)
        {
            // The start side passes the element Id so the generic fallback can include it, whereas
            // the end side has no id.
            var startTagPairText = GetStartTagPairDisplayText(spanningCode.DisplayTextStart, spanningCode.DataReferenceStart, spanningCode.Id);
            tagPair.StartTagProperties.DisplayText = startTagPairText;
        }

        private string GetStartTagPairDisplayText(string displayText, string dataReference, string id)
        {
            // Empty strings count as absent, so an empty display text falls through to the data
            // reference. Example: DisplayTextStart "" with DataReferenceStart "d1" shows the text
            // GetDataText returns for "d1". With neither set, the simple pc start tag built with
            // the id is shown.
            if (!string.IsNullOrEmpty(displayText))
            {
                return displayText;
            }

            if (!string.IsNullOrEmpty(dataReference))
            {
                return _selectNavigableContext.GetDataText(dataReference);
            }

            return _tagContentBuilderService.BuildSimpleStartTag("pc", id);
        }

        private void SetEndDisplayText(SpanningCode spanningCode, ITagPair tagPair)
        {
            var endTagPairText = GetEndTagPairDisplayText(spanningCode.DisplayTextEnd, spanningCode.DataReferenceEnd);
            tagPair.EndTagProperties.DisplayText = endTagPairText;
        }

        /// <summary>
        /// Follows the same order as the start side, but its last fallback is the plain pc end tag
        /// that is also used as the end tag content.
        /// </summary>
        private string GetEndTagPairDisplayText(string displayText, string dataReference)
        {
            if (!string.IsNullOrEmpty(displayText))
            {
                return displayText;
            }

            if (!string.IsNullOrEmpty(dataReference))
            {
                return _selectNavigableContext.GetDataText(dataReference);
            }

            return BuildEndTag();
        }

        private string BuildEndTag()
        {
            return _tagContentBuilderService.BuildSimpleEndTag("pc");
        }
    }
}
