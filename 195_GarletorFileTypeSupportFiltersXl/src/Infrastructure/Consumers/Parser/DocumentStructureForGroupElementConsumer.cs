using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// A group nests the structure of the units in it: its start adds a group context under the
    /// current one, its end returns to the context outside it.
    /// </summary>
    internal class DocumentStructureForGroupElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ContextBuilder _contextBuilder;

        public DocumentStructureForGroupElementConsumer(ContextBuilder contextBuilder)
        {
            _contextBuilder = contextBuilder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.IsEmptyElement || !message.Name.Equals("group", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (message.NodeType == XmlNodeType.Element)
            {
                _contextBuilder.AddChildContext();
                _contextBuilder.InsertContextInfo("Group");
                var resname = new AttributeFinder(message).Value("resname");
                if (!string.IsNullOrEmpty(resname))
                {
                    _contextBuilder.InsertContextInfo(resname, "resname");
                }
            }
            else if (message.NodeType == XmlNodeType.EndElement)
            {
                _contextBuilder.ReturnToParentContext();
            }
        }
    }
}
