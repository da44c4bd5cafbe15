/*
 * Writes a formatting tag pair by pushing a formatting group onto the writer context, publishing
 * the pair's inner content, and then popping that group. The new group copies the current top
 * group when the pair is a quick tag or a group already exists. It then adds the pair's known
 * formatting metadata, leaving out w:lang and text direction. In diagram paragraphs that metadata
 * is first converted to DrawingML by the mapping service; elsewhere the raw values are used.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    using FormattingConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.WordFormattingConstants;

    internal class ContentFormattingTagPairConsumer
    {
        private readonly DocxWriterContext _context;
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly WordFormattingMappingService _wordFormattingMappingService; 

        public ContentFormattingTagPairConsumer(DocxWriterContext context, MarkupDataEventsPublisherService publisher, WordFormattingMappingService wordFormattingMappingService)
        {
            _context = context;
            _publisher = publisher;
            _wordFormattingMappingService = wordFormattingMappingService;
        }

        /// <summary>
        /// The order matters: the group is pushed before PublishEventsFrom so the content written
        /// inside the pair picks up its formatting, and it is popped afterwards so later siblings
        /// do not inherit it.
        /// </summary>
        public virtual void Consume(ITagPair tagPair)
        {
            CreateContentFormattingDictionary(tagPair);
            _publisher.PublishEventsFrom(tagPair);
            _context.PopFormattingGroup();
        }

        private void CreateContentFormattingDictionary(ITagPair tagPair)
        {
            var contentFormattingItemList = new List<string>();
            // Copying the top group first makes nested pairs add up: an outer group [bold] with an
            // inner italic pair gives the inner content [bold, italic].
            if (IsQuickTag(tagPair) || _context.FormattingGroupCount != 0)
            {
                contentFormattingItemList.AddRange(_context.PeekFormattingGroup());
            }

            // A key is kept only if KnownEntities contains it and it is neither w:lang nor the
            // text direction name. The kept entries stay in metadata enumeration order.
            var knownMetaData = tagPair.StartTagProperties.MetaData.Select(m => new {m, metaKey = m.Key})
                                       .Where(a =>a.m.Key != "w:lang" && a.m.Key != TextDirection.Name && FormattingConstants.KnownEntities.Contains(a.metaKey))
                                       .Select(a => a.m).ToList();

            if (tagPair.IsInDiagramParagraph())
            {
                // Diagram text needs DrawingML properties, so the mapping service turns the
                // filtered metadata into DrawingML items instead of using the stored values.
                var diagramFormattingItemList = _wordFormattingMappingService.TransformMetadataToDrawingML(knownMetaData);
                contentFormattingItemList.AddRange(diagramFormattingItemList);
            }
            else
            {
                contentFormattingItemList.AddRange(knownMetaData.Select(meta => meta.Value));
            }

            _context.PushFormattingGroup(contentFormattingItemList);
        }

        /// <summary>
        /// True only when the key exists and its value equals bool.TrueString exactly; a lowercase
        /// "true" does not count, because string equality is case-sensitive.
        /// </summary>
        private bool IsQuickTag(ITagPair tagPair)
        {
            return tagPair.StartTagProperties.MetaDataContainsKey("IsQuickTagMetaData") && tagPair.StartTagProperties.GetMetaData("IsQuickTagMetaData") == bool.TrueString;
        }
    }
}
