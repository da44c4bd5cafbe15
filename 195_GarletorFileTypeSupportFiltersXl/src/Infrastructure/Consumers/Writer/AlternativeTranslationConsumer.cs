using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// An alternative translation is written as it was: while it lasts the writer does not count as
    /// in the trans-unit, so no consumer puts the unit's content into its source or target.
    /// </summary>
    internal class AlternativeTranslationConsumer : IConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;

        public AlternativeTranslationConsumer(WriterProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.IsEmptyElement || !message.Name.Equals("alt-trans", StringComparison.OrdinalIgnoreCase) || _context.CurrentParagraphUnit == null)
            {
                return;
            }

            if (message.NodeType == XmlNodeType.Element)
            {
                _context.IsProcessingTransUnit = false;
            }
            else if (message.NodeType == XmlNodeType.EndElement)
            {
                _context.IsProcessingTransUnit = true;
            }
        }
    }
}
