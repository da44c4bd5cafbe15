using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Leaves out the notes of a trans-unit as the original has them: they are written again from
    /// the comments of the paragraph unit before the unit ends, so changed and removed comments
    /// show.
    /// </summary>
    internal class IgnoreNoteElementInTransUnit : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly ProcessingScope _processingScope;

        public IgnoreNoteElementInTransUnit(WriterProcessingContext context, ProcessingScope processingScope)
        {
            _context = context;
            _processingScope = processingScope;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (_processingScope.IsInScope("trans-unit", "note"))
            {
                return true;
            }

            var isNote = "note".Equals(message.Name, StringComparison.Ordinal);
            return isNote && (message.NodeType == XmlNodeType.EndElement || message.IsEmptyElement) && _processingScope.IsInScope("trans-unit");
        }

        public void Consume(XmlNodeParsed message)
        {
        }
    }
}
