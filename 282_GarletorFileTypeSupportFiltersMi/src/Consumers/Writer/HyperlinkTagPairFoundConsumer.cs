/*
 * Rewrites a hyperlink tag pair as a w:hyperlink element in three steps: the start tag with
 * attributes taken from the pair's metadata, the link text with its formatting from the writer
 * service, and the end tag. A pair without HFILE metadata writes nothing at all. When the
 * extract-hyperlinks setting is on, the w:tooltip attribute is not copied from metadata. Instead
 * it is filled with text from the tooltip paragraph units recorded for the HFILE file, matched
 * through the pair's sub-segment references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class HyperlinkTagPairFoundConsumer
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly HyperlinkWriterProcessingContext _hyperlinkWriterProcessingContext;
        private readonly HyperlinkTagPairWriterService _hyperlinkTagPairWriterService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public HyperlinkTagPairFoundConsumer(Func<TextWriter> writerFactory, HyperlinkWriterProcessingContext hyperlinkWriterProcessingContext, HyperlinkTagPairWriterService hyperlinkTagPairWriterService,
            ParagraphTextConversionService paragraphTextConversionService)
        {
            _writerFactory = writerFactory;
            _hyperlinkWriterProcessingContext = hyperlinkWriterProcessingContext;
            _hyperlinkTagPairWriterService = hyperlinkTagPairWriterService;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual void Consume(ITagPair tagPair)
        {
            var tagProperties = tagPair.TagProperties;
            // The as cast gives null unless MetaData is actually a Dictionary<string, string>, so
            // the code expects that concrete type.
            var metadata = tagProperties.MetaData as Dictionary<string, string>;
            // Without HFILE the whole pair is dropped, including its text. The HFILE value is also
            // the key used to look up tooltip units.
            if (!metadata.ContainsKey("HFILE"))
            {
                return;
            }

            WriteHyperlinkStartTag(tagPair, metadata);
            _hyperlinkTagPairWriterService.WriteHyperlinkTextWithFormatting(tagPair, metadata);
            WriteHyperlinkEndTag();
        }

        private void WriteHyperlinkStartTag(ITagPair hyperlinkTagPair, IDictionary<string, string> metadata)
        {
            var hyperlinkStartTag = new XmlTagBuilder();
            hyperlinkStartTag.StartTag("w:hyperlink");
            var filename = metadata["HFILE"];
            // Only keys listed in HyperlinkAttributes become attributes. They are added in the
            // dictionary's enumeration order.
            foreach (var keyValue in metadata.Where(meta=>HyperlinkConstants.HyperlinkAttributes.Contains(meta.Key)))
            {
                if (MetadataIsTooltipAndExtractHyperlinksOptionIsEnabled(keyValue.Key))
                {
                    var tooltipSubParagraphUnits = _hyperlinkWriterProcessingContext.GetTooltipParagraphUnitsForFile(filename);
                    // If no tooltip units are recorded for the file, no tooltip attribute is
                    // written at all; the original metadata value is not used as a fallback.
                    if (tooltipSubParagraphUnits.Any())
                    {
                        var tooltipParagraphUnit = GetTooltipParagraphUnit(hyperlinkTagPair, tooltipSubParagraphUnits);
                        // The tooltip text is converted to its entity-escaped form so it can sit
                        // inside an XML attribute value.
                        var escapedValue = _paragraphTextConversionService.BackwardEntityConversionInAttributes(tooltipParagraphUnit);
                        hyperlinkStartTag.AddAttribute(keyValue.Key, escapedValue);
                    }
                }
                else
                {
                    hyperlinkStartTag.AddAttribute(keyValue.Key, keyValue.Value);
                }
            }
            _writerFactory().Write(hyperlinkStartTag.Build());
        }

        /// <summary>
        /// Scans every sub-segment reference and overwrites the result on each match. The last
        /// matching reference therefore wins, and the result is null when none match. The found
        /// unit is cast to the concrete ParagraphUnit type.
        /// </summary>
        private ParagraphUnit GetTooltipParagraphUnit(ITagPair hyperlinkTagPair, List<IParagraphUnit> tooltipSubParagraphUnits)
        {
            var subSegments = hyperlinkTagPair.SubSegments;
            ParagraphUnit tooltipParagraphUnit = null;
            foreach (var subSegmentReference in subSegments.Where(subSegmentReference =>
              tooltipSubParagraphUnits.Any(tp => tp.Properties.ParagraphUnitId.Id == subSegmentReference.ParagraphUnitId.Id)))
            {
                tooltipParagraphUnit=(ParagraphUnit) tooltipSubParagraphUnits.FirstOrDefault(tp => tp.Properties.ParagraphUnitId.Id == subSegmentReference.ParagraphUnitId.Id);
            }
            return tooltipParagraphUnit;
        }

        /// <summary>
        /// The setting is read again for each attribute. The method returns true only for the
        /// w:tooltip key while extraction is enabled.
        /// </summary>
        private bool MetadataIsTooltipAndExtractHyperlinksOptionIsEnabled(string metaKey)
        {
            var extractHyperlinksSetting = _hyperlinkTagPairWriterService.GetExtractHyperlinksSetting();
            return metaKey == "w:tooltip" && extractHyperlinksSetting;
        }

        private void WriteHyperlinkEndTag()
        {
            var hyperlinkEndTag = new XmlTagBuilder();
            hyperlinkEndTag.EndTag("w:hyperlink");
            _writerFactory().Write(hyperlinkEndTag.Build());
        }
    }
}
