using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// The content of the target, and of a seg-source that stays, is the paragraph unit's: from
    /// the start of the element its original content is left out, and at its end the unit's
    /// content is written in its place. The source keeps its original content. Registered before
    /// the routed consumer, which writes the element's start and end.
    /// </summary>
    internal class SourceSegSourceAndTargetConsumer : IConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly ProcessingScope _processingScope;
        private readonly MarkupDataEventsPublisher _publisher;
        private readonly GeneralSettings _generalSettings;

        public SourceSegSourceAndTargetConsumer(WriterProcessingContext context, ProcessingScope processingScope, MarkupDataEventsPublisher publisher, GeneralSettings generalSettings)
        {
            _context = context;
            _processingScope = processingScope;
            _publisher = publisher;
            _generalSettings = generalSettings;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit || message.IsEmptyElement)
            {
                return;
            }

            var isTarget = "target".Equals(message.Name, StringComparison.Ordinal);
            var isSegSource = "seg-source".Equals(message.Name, StringComparison.Ordinal);
            if (!isTarget && !(isSegSource && _context.SourceIsSegmented && !_generalSettings.IgnoreSegmentation))
            {
                return;
            }

            if (message.NodeType == XmlNodeType.Element && _processingScope.IsInScope("trans-unit", message.Name))
            {
                _context.IsProcessingTarget = isTarget;
                _context.IsProcessingSegSource = isSegSource;
                _context.ReplacedElementDepth = message.Depth;
            }
            else if (message.NodeType == XmlNodeType.EndElement && message.Depth == _context.ReplacedElementDepth)
            {
                _publisher.PublishEventsFrom(isTarget ? _context.CurrentParagraphUnit.Target : _context.CurrentParagraphUnit.Source);
                _context.ReplacedElementDepth = -1;
                _context.IsProcessingTarget = false;
                _context.IsProcessingSegSource = false;
            }
        }
    }
}
