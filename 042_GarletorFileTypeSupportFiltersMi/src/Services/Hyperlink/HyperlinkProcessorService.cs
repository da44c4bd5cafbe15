/*
 * HyperlinkProcessorService turns a w:hyperlink into a tag pair and makes that pair the parser's
 * current container, so the hyperlink's text is read into it. The start tag holds the whole
 * opening element and the end tag holds the closing markup, so the writer can rebuild the
 * hyperlink. When the run is visible, the address and tooltip become sub-paragraphs through
 * HyperlinkParagraphInfrastructureService, and their ids are stored on the pair. EndHyperlink
 * finds the pair again by the "TagType" mark that StartHyperlink sets, so the two methods depend
 * on that shared value.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// A hyperlink (w:hyperlink) becomes a tag pair around its text, which keeps its markup for
    /// the writer; its address and tooltip go for translation as sub-paragraphs when they have
    /// text to translate.
    /// </summary>
    internal class HyperlinkProcessorService
    {
        /// <summary>
        /// EndHyperlink compares the start tag's "TagType" metadata with this value to tell the
        /// hyperlink's pair from other containers.
        /// </summary>
        public const string HyperlinkTagType = "Hyperlink";
        public const string HyperlinkEndTag = "</w:hyperlink>";

        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly HyperlinkParagraphInfrastructureService _hyperlinkParagraphInfrastructureService;
        private readonly TextVisibilityService _textVisibilityService;

        public HyperlinkProcessorService(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService,
            HyperlinkParagraphInfrastructureService hyperlinkParagraphInfrastructureService, TextVisibilityService textVisibilityService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _hyperlinkParagraphInfrastructureService = hyperlinkParagraphInfrastructureService;
            _textVisibilityService = textVisibilityService;
        }

        public virtual ITagPair StartHyperlink(Entity hyperlink, string address, string tooltip)
        {
            // hyperlink.ToString() gives the whole opening element, so the start tag keeps every
            // attribute of the hyperlink for the writer.
            var startTag = _garletorFrameworkService.CreateStartTagProperties(hyperlink.ToString());
            var endTag = _garletorFrameworkService.CreateEndTagProperties(HyperlinkEndTag);
            startTag.DisplayText = "hyperlink";
            endTag.DisplayText = "hyperlink";
            startTag.SetMetaData("TagType", HyperlinkTagType);
            // The address is null when there is neither an r:id nor a w:anchor, and then no
            // HyperlinkAddress metadata is set.
            if (!string.IsNullOrEmpty(address))
            {
                startTag.SetMetaData("HyperlinkAddress", address);
            }

            var tagPair = _garletorFrameworkService.CreateTagPair(startTag, endTag);
            // In a hidden run the pair is still made and entered, but neither the address nor the
            // tooltip is offered for translation.
            if (!_textVisibilityService.IsCurrentRunHidden())
            {
                // This returns null when the address has nothing to translate or hyperlinks are
                // not extracted. AttachToCurrentParagraph then does nothing, and the pair gets no
                // address link.
                var addressParagraph = _hyperlinkParagraphInfrastructureService.CreateAddressParagraph(address);
                var relationshipId = hyperlink.GetAttributeValue("r:id");
                // An anchor address ("#name") has no r:id, so its paragraph gets no Id and there
                // is no relationship to write it into.
                if (addressParagraph != null && !string.IsNullOrEmpty(relationshipId))
                {
                    // The writer puts the translated address into the relationship with this id.
                    addressParagraph.SetDefaultContextMetadata("Id", relationshipId);
                }

                _hyperlinkParagraphInfrastructureService.AttachToCurrentParagraph(addressParagraph, tagPair, "Address");
                _hyperlinkParagraphInfrastructureService.AttachToCurrentParagraph(
                    _hyperlinkParagraphInfrastructureService.CreateHyperlinkPartParagraph(tooltip, "Tooltip", tooltip), tagPair, "Tooltip");
            }

            // Text read until EndHyperlink goes into this pair.
            _docxParserContext.AddContainerAndSetAsCurrentContainer(tagPair);
            return tagPair;
        }

        /// <summary>
        /// Leaves the hyperlink's tag pair and what is still open inside it.
        /// </summary>
        public virtual void EndHyperlink()
        {
            // The loop exits containers that are still open inside the hyperlink until it has
            // exited the hyperlink pair itself. For example, with a pair opened inside the
            // hyperlink still current, it exits that pair, then the hyperlink pair, and stops. If
            // no hyperlink pair is open, it runs until ContainersCount is 0.
            while (_docxParserContext.ContainersCount > 0)
            {
                // The container is tested before it is exited, because afterwards CurrentContainer
                // is its parent.
                var isHyperlink = _docxParserContext.CurrentContainer is ITagPair tagPair &&
                                  tagPair.StartTagProperties.GetMetaData("TagType") == HyperlinkTagType;
                _docxParserContext.ExitCurrentContainer();
                if (isHyperlink)
                {
                    return;
                }
            }
        }
    }
}
