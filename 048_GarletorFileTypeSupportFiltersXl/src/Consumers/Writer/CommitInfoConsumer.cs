/*
 * Passes every element start tag named exactly commitinfo, matched ordinally and case-sensitively,
 * to a shared writer for messages with routed attributes. No scope or context checks apply.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class CommitInfoConsumer : ICanConsume<XmlNodeParsed>
    {
        private readonly MessageWithRoutedAttributesWriter _writer;

        public CommitInfoConsumer(MessageWithRoutedAttributesWriter writer)
        {
            _writer = writer;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element)
            {
                return false;
            }

            // End tags fail the node-type check above, so only opening or self-closing commitinfo
            // tags are taken.
            if (!"commitinfo".Equals(message.Name, StringComparison.Ordinal))
            {
                return false;
            }

            return true;
        }

        public void Consume(XmlNodeParsed message)
        {
            _writer.Write(message);
        }
    }
}
