/*
 * Serves as a handler that claims a node only in a trans-unit without a target element. The node
 * must be the end of a source or a self-closing source, and some segment of the paragraph unit's
 * target must hold items. Consume then closes the source, writes a target element around the
 * unit's target content, and clears the target flag.
 */
using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes a target after the source of a trans-unit that has none, when its paragraph unit has
    /// a translation: ends the source and writes the target from the unit.
    /// </summary>
    internal class TargetWriterConsumer : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly MarkupDataEventsPublisher _publisher;
        private readonly XmlTextWriter _writer;

        public TargetWriterConsumer(WriterProcessingContext context, MarkupDataEventsPublisher publisher, XmlTextWriter writer)
        {
            _context = context;
            _publisher = publisher;
            _writer = writer;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit || _context.TargetElementExists)
            {
                return false;
            }

            // The name check ignores case. Only a closing or self-closing source qualifies, so the
            // new target follows the complete source.
            if (!"source".Equals(message.Name, StringComparison.OrdinalIgnoreCase) || (message.NodeType != XmlNodeType.EndElement && !message.IsEmptyElement))
            {
                return false;
            }

            // A target whose segments are all empty counts as untranslated, so no empty target
            // element is added.
            return _context.CurrentParagraphUnit.Target.AllSubItems.OfType<ISegment>().Any(segment => segment.Count > 0);
        }

        public void Consume(XmlNodeParsed message)
        {
            // When this handler takes the node, it writes the source's end tag itself.
            if (!message.IsEmptyElement)
            {
                _writer.WriteEndElement();
            }

            // The target flag is set while the content is published, so consumers that check it,
            // such as the comment and sub flow writers, treat the content as target content.
            _context.IsProcessingTarget = true;
            _writer.WriteStartElement("target");
            _publisher.PublishEventsFrom(_context.CurrentParagraphUnit.Target);
            _writer.WriteEndElement();
            _context.IsProcessingTarget = false;
        }
    }
}
