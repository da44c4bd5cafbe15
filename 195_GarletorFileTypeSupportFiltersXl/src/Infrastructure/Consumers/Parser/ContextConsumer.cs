/*
 * Turns the text of XLIFF context elements into context info. While the processing scope reports
 * trans-unit, context-group and context, a context element is remembered in a field. Each later
 * text node is then passed to the context builder with that element's context-type value. Because
 * the element is held between calls, its message must arrive before its text.
 */
using System.Linq;
using System.Xml;

using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class ContextConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ProcessingScope _processingScope;
        private readonly ContextBuilder _contextBuilder;

        /// <summary>
        /// Holds the last context element seen and stays set after that element ends, so text is
        /// paired with the most recent one. It is null until the first context element arrives, and
        /// while it is null no text is inserted.
        /// </summary>
        private XmlNodeParsed _context;

        public ContextConsumer(ProcessingScope processingScope, ContextBuilder contextBuilder)
        {
            _processingScope = processingScope;
            _contextBuilder = contextBuilder;
        }

        public void Consume(XmlNodeParsed message)
        {
            // Initialization runs before insertion so that a context element message sets _context
            // first. That message is not a text node, so it inserts nothing itself.
            if (CanConsume())
            {
                InitializeContext(message);
                InsertContextInfo(message);
            }
        }

        private bool CanConsume()
        {
            return _processingScope.IsInScope("trans-unit", "context-group", "context");
        }

        private void InitializeContext(XmlNodeParsed message)
        {
            if (message.Name == "context")
            {
                _context = message;
            }
        }

        private void InsertContextInfo(XmlNodeParsed message)
        {
            if (_context != null && message.NodeType == XmlNodeType.Text)
            {
                _contextBuilder.InsertXliffContextAsContextInfo(GetContextName(), message.Value);
            }
        }

        /// <summary>
        /// Returns null when the remembered element has no context-type attribute. For example,
        /// &lt;context&gt;abc&lt;/context&gt; inserts name null with value "abc".
        /// </summary>
        private string GetContextName()
        {
            XmlNodeAttributeParsed contextType = GetContextTypeAttribute();
            return contextType == null ? null : contextType.Value;
        }

        private XmlNodeAttributeParsed GetContextTypeAttribute()
        {
            return _context.Attributes.FirstOrDefault(attribute => attribute.Name == "context-type");
        }
    }
}
