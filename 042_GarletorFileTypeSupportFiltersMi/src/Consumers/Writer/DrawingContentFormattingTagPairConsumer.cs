using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    /// <summary>
    /// The formatting of a run of DrawingML text (a diagram, a chart) is kept as the a:rPr
    /// attributes and children it was read with; they apply to the runs written inside the tag
    /// pair, on top of those of the tag pairs around it.
    /// </summary>
    internal class DrawingContentFormattingTagPairConsumer
    {
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        private readonly DocxWriterContext _context;
        private readonly MarkupDataEventsPublisherService _publisher;

        public DrawingContentFormattingTagPairConsumer(DocxWriterContext context, MarkupDataEventsPublisherService publisher)
        {
            _context = context;
            _publisher = publisher;
        }

        public virtual void Consume(ITagPair tagPair)
        {
            var formatting = _context.FormattingGroupCount != 0 ? _context.PeekFormattingGroup().ToList() : new System.Collections.Generic.List<string>();
            formatting.AddRange(tagPair.StartTagProperties.MetaData
                .Where(metadata => metadata.Key != ContentFormattingTagPairTypeKey && !string.IsNullOrEmpty(metadata.Value))
                .Select(metadata => metadata.Value));

            _context.PushFormattingGroup(formatting);
            _publisher.PublishEventsFrom(tagPair);
            _context.PopFormattingGroup();
        }
    }
}
