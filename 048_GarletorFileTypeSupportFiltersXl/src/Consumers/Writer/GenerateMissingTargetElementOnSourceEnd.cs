/*
 * Closes a source element and, when the trans-unit has no target yet, writes a target element
 * filled from the current paragraph unit's target content. It acts on the end tag of source, or on
 * a self-closing source, while a trans-unit is processed. The name is matched case-insensitively.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class GenerateMissingTargetElementOnSourceEnd : ICanConsume<XmlNodeParsed>
    {
        #region Fields
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;
        private readonly MarkupDataEventsPublisher _publisher;
        #endregion

        #region Constructors

        public GenerateMissingTargetElementOnSourceEnd(WriterProcessingContext context, MarkupDataEventsPublisher publisher, XmlTextWriter writer)
        {
            _context = context;
            _publisher = publisher;
            _writer = writer;
        }
        #endregion

        #region Methods
        public void Consume(XmlNodeParsed message)
        {
            // Only a non-empty message, that is the end tag, closes the open element. A
            // self-closing source is not closed here.
            if (!message.IsEmptyElement)
            {
                _writer.WriteEndElement();
            }

            // A message with any attributes, such as an attributed self-closing source, gets no
            // generated target even when none exists.
            if (!_context.TargetElementExists && message.AttributeCount == 0)
            {
                WriteTarget();
            }
        }

        private void WriteTarget()
        {
            // IsProcessingTarget is set only around publishing the target content and is cleared
            // straight after the target element is closed.
            _context.IsProcessingTarget = true;
            _writer.WriteStartElement("target");
            _publisher.PublishEventsFrom(_context.CurrentParagraphUnit.Target);
            _writer.WriteEndElement();
            _context.IsProcessingTarget = false;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (message.NodeType != XmlNodeType.EndElement && !message.IsEmptyElement)
            {
                return false;
            }

            if (String.Compare(message.Name, "source", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            return true;
        }
        #endregion
    }

}
