/*
 * Writes a hyperlink tag pair back as markup: its stored start tag, then the content inside it
 * through the publisher, then its stored end tag. When the pair has a translated tooltip, the
 * start tag is parsed and written again with w:tooltip set to that text; otherwise the stored
 * start tag goes out unchanged.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    /// <summary>
    /// Writes a hyperlink (w:hyperlink) around its translated text, with its tooltip translated
    /// when it was offered for translation. Its translated address goes into the relationship it
    /// names (see ReplaceHyperlinkTargetConsumer).
    /// </summary>
    internal class HyperlinkTagPairFoundConsumer
    {
        private const string TooltipAttribute = "w:tooltip";

        private readonly Func<TextWriter> _writerFactory;
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly HyperlinkTagWriterService _hyperlinkTagWriterService;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        public HyperlinkTagPairFoundConsumer(Func<TextWriter> writerFactory, MarkupDataEventsPublisherService publisher,
            HyperlinkTagWriterService hyperlinkTagWriterService, ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _writerFactory = writerFactory;
            _publisher = publisher;
            _hyperlinkTagWriterService = hyperlinkTagWriterService;
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        public virtual void Consume(ITagPair tagPair)
        {
            // The writer is fetched from the factory for each write, so the end tag goes to
            // whichever writer the factory returns after the inner content has been published.
            _writerFactory().Write(StartTag(tagPair));
            _publisher.PublishEventsFrom(tagPair);
            _writerFactory().Write(tagPair.EndTagProperties.TagContent);
        }

        private string StartTag(ITagPair tagPair)
        {
            var startTag = tagPair.StartTagProperties.TagContent;
            var translatedTooltip = _hyperlinkTagWriterService.GetTranslatedPart(tagPair, "Tooltip", true);
            // Null means there is no translated tooltip, and the stored start tag is returned as
            // it is, without parsing.
            if (translatedTooltip == null)
            {
                return startTag;
            }

            // Only the first entity of the start tag is taken; its re-serialized text replaces the
            // stored start tag.
            Entity hyperlink = _parseStringToEntitiesService.GetFirstEntity(startTag);
            hyperlink.AddOrSetAttribute(TooltipAttribute, translatedTooltip);
            return hyperlink.ToString();
        }
    }
}
