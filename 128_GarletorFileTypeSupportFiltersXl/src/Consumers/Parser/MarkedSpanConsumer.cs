/*
 * Converts every XLIFF marked span not typed "comment" into a framework tag pair labelled as an
 * mrk element and hands it to the container processor. Consume builds the pair's start tag
 * content, end tag and display texts, and copies the span's attributes onto the pair's tag
 * properties. It then records any matching custom id index and picks the content or locked
 * container path from the span's Translate flag and the builder context's locked state.
 */
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class MarkedSpanConsumer : Consumer<XliffElementMessage<MarkedSpan>>
    {
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly ICustomIdParserContext _customIdParserContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IXliffElementAttributesService _xliffElementAttributesService;
        private readonly ITagContentBuilderService _tagContentBuilderService;
        private readonly IXliffContainerProcessorService _xliffContainerProcessorService;

        public MarkedSpanConsumer(
            IParagraphUnitBuilderContext paragraphUnitBuilderContext,
            ICustomIdParserContext customIdParserContext,
            IGarletorFrameworkService garletorFrameworkService,
            IXliffElementAttributesService xliffElementAttributesService,
            ITagContentBuilderService tagContentBuilderService,
            IXliffContainerProcessorService xliffContainerProcessorService)
        {
            _customIdParserContext = customIdParserContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
            _xliffElementAttributesService = xliffElementAttributesService;
            _tagContentBuilderService = tagContentBuilderService;
            _xliffContainerProcessorService = xliffContainerProcessorService;
        }

        protected override bool CanConsume(XliffElementMessage<MarkedSpan> message)
        {
            // A null Type also passes here, so untyped spans are handled as tags rather than
            // comments.
            return message.XliffElement.Type != "comment";
        }

        protected override void Consume(XliffElementMessage<MarkedSpan> message)
        {
            var markedSpan = message.XliffElement;

            var tagPair = BuildTagPair(markedSpan);
            SetMetaDataOnElements(markedSpan, tagPair);

            // Same routing as for comment spans: translatable spans, and any span already inside
            // locked content, are processed as content.
            if (markedSpan.Translate || _paragraphUnitBuilderContext.IsInLockedContent)
            {
                _xliffContainerProcessorService.ProcessContentContainer(tagPair, markedSpan);
                return;
            }

            // Set only on the locked path and before ProcessLockedContainer, so the start tag of
            // an untranslatable span is hinted to stay with the surrounding text when segmenting.
            tagPair.StartTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            _xliffContainerProcessorService.ProcessLockedContainer(tagPair, markedSpan);
        }

        private void SetMetaDataOnElements(MarkedSpan markedSpan, ITagPair tagPair)
        {
            // Attributes go on the pair's TagProperties, while the start and end properties get
            // their display text separately.
            _xliffElementAttributesService.SetMarkedSpanAttributesToMetaDataContainer(markedSpan, tagPair.TagProperties);
            SetCustomIdMetaData(markedSpan);
        }

        private ITagPair BuildTagPair(MarkedSpan markedSpan)
        {
            var startTag = _tagContentBuilderService.BuildMarkedSpanTagContent(markedSpan);
            // The end tag content is the plain mrk end tag, and the display text for both ends is
            // set right after.
            var tagPair = _garletorFrameworkService.CreateTagPair(startTag, BuildEndTag());
            SetTagPairDisplayText(tagPair, markedSpan);

            return tagPair;
        }

        private void SetTagPairDisplayText(ITagPair tagPair, MarkedSpan markedSpan)
        {
            // Example: Type null or "generic" shows the simple start tag built from "mrk" and the
            // span id, plus the plain mrk end tag. Type "term" shows "term" on both the start and
            // the end tag.
            var isNotTypedMarkedSpan = markedSpan.Type == null || markedSpan.Type == "generic";
            tagPair.StartTagProperties.DisplayText = isNotTypedMarkedSpan ? _tagContentBuilderService.BuildSimpleStartTag("mrk", markedSpan.Id) : markedSpan.Type;
            tagPair.EndTagProperties.DisplayText = isNotTypedMarkedSpan ? BuildEndTag() : markedSpan.Type;
        }

        private string BuildEndTag()
        {
            // Shared by the end tag content and the untyped end display text, so both render the
            // same string.
            return _tagContentBuilderService.BuildSimpleEndTag("mrk");
        }

        private void SetCustomIdMetaData(IIdentifiable identifiable)
        {
            // Ids such as "garletor-mrk-3" record 3 as the last custom marked span index; a
            // remainder that is not an integer is skipped.
            if (identifiable.Id.Contains("garletor-mrk-"))
            {
                var identifiableId = identifiable.Id.Replace("garletor-mrk-", string.Empty);
                if (int.TryParse(identifiableId, out var lastCustomMarkedSpanIndex))
                {
                    _customIdParserContext.UpdateLastCustomIdForXliffElement("LastCustomMarkedSpanIndex", lastCustomMarkedSpanIndex);
                }
            }
        }
    }
}
