/*
 * Reacts only to the start of a file element, with the name matched regardless of case. It makes
 * the context builder start a fresh context and records the file's original attribute in it as a
 * File entry, so each file's document structure begins anew.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Starts the document structure of each file element afresh, with the file's original name as
    /// its outermost context.
    /// </summary>
    internal class DocumentStructureForFileElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ContextBuilder _contextBuilder;

        public DocumentStructureForFileElementConsumer(ContextBuilder contextBuilder)
        {
            _contextBuilder = contextBuilder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || !message.Name.Equals("file", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            _contextBuilder.CreateContext();
            var original = new AttributeFinder(message).Value("original");
            // When the original attribute gives null or an empty string, the literal text file is
            // used, so the context is never left unnamed.
            _contextBuilder.InsertContextInfo(string.IsNullOrEmpty(original) ? "file" : original, "File");
        }
    }
}
