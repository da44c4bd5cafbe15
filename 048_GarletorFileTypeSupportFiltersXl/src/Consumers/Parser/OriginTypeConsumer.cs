/*
 * Copies memoQ's status attribute from each trans-unit start tag to the segment builder as the
 * translation origin of its segments. The value is passed on exactly as written, with no check
 * against known statuses, so SetOriginType alone decides what it means.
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
    /// A memoQ status gives the segments of its trans-unit their translation origin (machine translated, edited, confirmed...).
    /// </summary>
    internal class OriginTypeConsumer : IConsume<XmlNodeParsed>
    {
        private readonly MarkupBuilder _builder;

        public OriginTypeConsumer(MarkupBuilder builder)
        {
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            // The name test is ordinal and case-sensitive, so "Trans-Unit" or a prefixed name is
            // skipped.
            if (message.NodeType != XmlNodeType.Element || !"trans-unit".Equals(message.Name, StringComparison.Ordinal))
            {
                return;
            }

            // Only the exact name "mq:status" is looked up. A null result ends the step and leaves
            // the origin as it was.
            var value = new AttributeFinder(message).Value("mq:status");
            if (value == null)
            {
                return;
            }

            _builder.SegmentBuilder.SetOriginType(value);
        }
    }
}
