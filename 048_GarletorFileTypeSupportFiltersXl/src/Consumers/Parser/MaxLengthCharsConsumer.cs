/*
 * Reads memoQ's length limit from each trans-unit start tag. When the limit is a positive whole
 * number, it passes the limit to the paragraph unit being built as length information, along with
 * a fixed minimum from MemoQConstants. Any other node, a missing attribute or a value that is not
 * a positive whole number leaves the paragraph unit unchanged.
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
    /// A length limit memoQ set on a trans-unit restricts the length of its text.
    /// </summary>
    internal class MaxLengthCharsConsumer : IConsume<XmlNodeParsed>
    {
        private readonly MarkupBuilder _builder;

        public MaxLengthCharsConsumer(MarkupBuilder builder)
        {
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || !"trans-unit".Equals(message.Name, StringComparison.Ordinal))
            {
                return;
            }

            var value = new AttributeFinder(message).Value("mq:maxlengthchars");
            if (value == null)
            {
                return;
            }

            // The original string is passed on, not the parsed number. For example, " 80 " passes
            // int.TryParse, which allows surrounding spaces, and goes on with its spaces. Values
            // such as "0", "-3", "abc" and anything past int.MaxValue are skipped.
            if (int.TryParse(value, out var maxLength) && maxLength > 0)
            {
                _builder.ParagraphUnitBuilder.AssignLengthInformationContextInfo(value, MemoQConstants.MIN_LENGTH_CHARS_VALUE);
            }
        }
    }
}
