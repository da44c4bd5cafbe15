/*
 * Reads memoQ's propagated attribute from each trans-unit start tag. When it reads true, marks the
 * segments being built as auto-propagated through the segment builder. Any other value, including
 * "false", "1" or an empty string, sets nothing, so the origin is left to whatever else sets it.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Parser
{
    /// <summary>
    /// A trans-unit memoQ filled by propagation gives its segments that origin.
    /// </summary>
    internal class PropagatedConsumer : IConsume<XmlNodeParsed>
    {
        private readonly MarkupBuilder _builder;

        public PropagatedConsumer(MarkupBuilder builder)
        {
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || !"trans-unit".Equals(message.Name, StringComparison.Ordinal))
            {
                return;
            }

            var value = new AttributeFinder(message).Value("mq:propagated");
            if (value == null)
            {
                return;
            }

            // The comparison ignores case, so "True" and "TRUE" count as well as "true".
            if ("true".Equals(value, StringComparison.OrdinalIgnoreCase))
            {
                _builder.SegmentBuilder.SetOriginTypeAutoPropagated();
            }
        }
    }
}
