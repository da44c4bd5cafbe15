/*
 * Writes translated hyperlink parts back onto the current shape. A paragraph unit qualifies when
 * its default context names a hyperlink, and that name selects the shape's hyperlink. A second
 * metadata entry decides whether the extracted text becomes the address, sub-address or
 * description. Addresses that had extra info are split again at the first question mark.
 */
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class HyperlinkParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        public HyperlinkParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _writerContext = writerContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        protected override bool CanConsume(ParagraphUnitFound message)
        {
            return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.HyperlinkNameMetadataKey);
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var pu = message.ParagraphUnit;
            var hyperlinkName = pu.GetDefaultContextMetadata(MetadataConstants.HyperlinkNameMetadataKey);
            var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(pu);
            UpdateHyperlinkProperties(pu, hyperlinkName, text);
        }

        private void UpdateHyperlinkProperties(IParagraphUnit currentParagraphUnit, string hyperlinkName, string targetText)
        {
            // The hyperlink is looked up before the property metadata is checked, so the search
            // over the shape's hyperlinks runs even when nothing is then written.
            var hyperlink = GetHyperlinkName(hyperlinkName);
            var metadata = currentParagraphUnit.GetDefaultContextMetadata(MetadataConstants.HyperlinkPropertyNameMetadataKey);
            // Without a property name there is nothing to update; unknown names also fall through
            // the switch with no change.
            if (string.IsNullOrEmpty(metadata))
            {
                return;
            }

            switch (metadata)
            {
                case "HyperlinkAddress":
                    UpdateHyperlinkAddress(hyperlink, targetText);
                    break;
                case "HyperlinkSubAddress":
                    hyperlink.SubAddress.Value = targetText;
                    break;
                case "HyperlinkDescription":
                    hyperlink.Description.Value = targetText;
                    break;
            }
        }

        private void UpdateHyperlinkAddress(Aspose.Diagram.Hyperlink hyperlink, string targetText)
        {
            // Only a hyperlink whose ExtraInfo was non-empty has its translated address split;
            // otherwise the whole text becomes the address and ExtraInfo stays as it was.
            var containsExtraInfoValue = !string.IsNullOrEmpty(hyperlink.ExtraInfo.Value);
            if (containsExtraInfoValue)
            {
                UpdateHyperlinkAddressWithExtraInfoPresent(hyperlink, targetText);
                return;
            }

            hyperlink.Address.Value = targetText;
        }

        private void UpdateHyperlinkAddressWithExtraInfoPresent(Aspose.Diagram.Hyperlink hyperlink, string targetText)
        {
            // The text is split at the first '?': "page.htm?a=1&b=2" gives Address "page.htm" and
            // ExtraInfo "a=1&b=2". With no '?' the whole text is the address and ExtraInfo is
            // cleared.
            var splitIndex = targetText.IndexOf("?", System.StringComparison.Ordinal);
            if (splitIndex == -1)
            {
                hyperlink.Address.Value = targetText;
                hyperlink.ExtraInfo.Value = string.Empty;
                return;
            }

            hyperlink.Address.Value = targetText.Substring(0, splitIndex);
            hyperlink.ExtraInfo.Value = targetText.Substring(splitIndex + 1);
        }

        private Aspose.Diagram.Hyperlink GetHyperlinkName(string hyperlinkName)
        {
            // Matching is by exact Name. The first hyperlink with that name is returned, or null
            // when no hyperlink on the current shape has it.
            foreach (Aspose.Diagram.Hyperlink hyperlink in _writerContext.CurrentShape.Hyperlinks)
            {
                if (hyperlink.Name != hyperlinkName)
                {
                    continue;
                }

                return hyperlink;
            }

            return null;
        }
    }
}
