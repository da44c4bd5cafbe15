using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Keeps the scope of open elements: an element that has content enters it, its end element
    /// leaves it. Registered first, so the other consumers see the scope a node is in; an empty
    /// element never enters it.
    /// </summary>
    internal class ScopeRecorderConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ProcessingScope _processingScope;

        public ScopeRecorderConsumer(ProcessingScope processingScope)
        {
            _processingScope = processingScope;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType == XmlNodeType.Element && !message.IsEmptyElement)
            {
                _processingScope.EnterScope(message);
            }
            else if (message.NodeType == XmlNodeType.EndElement)
            {
                _processingScope.ExitScope();
            }
        }
    }
}
