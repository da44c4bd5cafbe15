/*
 * Passes memoQ's percent attribute from each trans-unit start tag to the segment builder as the
 * match value of its segments. Non-element nodes, and elements other than trans-unit by an
 * ordinal, case-sensitive name test, are skipped.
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
    /// The match value memoQ kept for a trans-unit becomes the match value of its segments.
    /// </summary>
    internal class PercentConsumer : IConsume<XmlNodeParsed>
    {
        private readonly MarkupBuilder _builder;

        public PercentConsumer(MarkupBuilder builder)
        {
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || !"trans-unit".Equals(message.Name, StringComparison.Ordinal))
            {
                return;
            }

            var value = new AttributeFinder(message).Value("mq:percent");
            if (value == null)
            {
                return;
            }

            // The string is handed over unparsed, so an empty or non-numeric value reaches
            // SetMatchPercent as it is.
            _builder.SegmentBuilder.SetMatchPercent(value);
        }
    }
}
