using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers
{
    /// <summary>
    /// A group or trans-unit with a maxwidth counted in characters (size-unit="char") restricts the
    /// length of the text in it: the restriction is a context of its units until it ends. Each
    /// element's start is remembered, as its end element carries no attributes.
    /// </summary>
    internal class LengthLimitOnGroupConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ContextBuilder _contextBuilder;
        private readonly Stack<bool> _restrictionPushed = new Stack<bool>();

        public LengthLimitOnGroupConsumer(ContextBuilder contextBuilder)
        {
            _contextBuilder = contextBuilder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.IsEmptyElement || !(message.Name.Equals("group", StringComparison.OrdinalIgnoreCase) || message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            if (message.NodeType == XmlNodeType.Element)
            {
                var attributes = new AttributeFinder(message);
                var restricted = "char".Equals(attributes.Value("size-unit"), StringComparison.Ordinal) && !string.IsNullOrEmpty(attributes.Value("maxwidth"));
                if (restricted)
                {
                    _contextBuilder.PushLengthRestriction(attributes.Value("maxwidth"), attributes.Value("minwidth"));
                }

                _restrictionPushed.Push(restricted);
            }
            else if (message.NodeType == XmlNodeType.EndElement && _restrictionPushed.Count > 0 && _restrictionPushed.Pop())
            {
                _contextBuilder.PopLengthRestriction();
            }
        }
    }
}
