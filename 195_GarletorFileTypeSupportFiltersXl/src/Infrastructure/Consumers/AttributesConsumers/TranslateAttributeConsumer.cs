using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers
{
    /// <summary>
    /// Follows the translate attribute of groups and trans-units: an element without one takes the
    /// value of the element around it, "yes" at the top. The segments of a trans-unit that is not
    /// to be translated are locked when it ends, before it is output.
    /// </summary>
    internal class TranslateAttributeConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public TranslateAttributeConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.IsEmptyElement || !IsGroupOrTranslationUnit(message))
            {
                return;
            }

            if (message.NodeType == XmlNodeType.Element)
            {
                _context.TranslateStack.Push(new TranslateAttributeHelper().FindIn(message, _context.TranslateStack.Current));
            }
            else if (message.NodeType == XmlNodeType.EndElement)
            {
                if (_context.TranslateStack.Current == TranslateValuesAttribute.No && message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase))
                {
                    _builder.SegmentBuilder.AutomaticallyLockSegmentsFromTarget();
                }

                _context.TranslateStack.Pop();
            }
        }

        private static bool IsGroupOrTranslationUnit(XmlNodeParsed message)
        {
            return message.Name.Equals("group", StringComparison.OrdinalIgnoreCase) || message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase);
        }
    }
}
