/*
 * Moves comments collected on the shared context onto the markup builder's comment builder when a
 * trans-unit start element is parsed. It then empties that collection so the next trans-unit does
 * not receive the same comments again.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// This message processor will assign comments to a paragraph unit
    /// </summary>
    internal class TranslationUnitAssignGroupComments : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _markupBuilder;

        public TranslationUnitAssignGroupComments(ParserProcessingContext context, MarkupBuilder markupBuilder)
        {
            _context = context;
            _markupBuilder = markupBuilder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            _markupBuilder.CommentBuilder.AssignGroupComments(_context.GroupComments);
            // Clearing runs only after a successful assignment.
            _context.GroupComments.Clear();
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            // Only start tags qualify, including self-closing ones, so comments are attached when
            // a trans-unit opens rather than when it closes.
            if (message.NodeType != XmlNodeType.Element)
            {
                return false;
            }

            // The name match ignores case, so "Trans-Unit" is accepted as well.
            if (!message.Name.Equals("trans-unit", System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // there are no comments to assign
            if (_context.GroupComments.Count == 0)
            {
                return false;
            }

            return true;
        }
    }
}
