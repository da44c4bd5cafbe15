/*
 * Closes the tag pair opened for a custom marker. This happens when an mrk end element arrives and
 * the top of the container history is a custom marker: the history entry is popped, and an end tag
 * carrying the mrk's metadata ends the pair.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Closes the tag pair a custom marker (an mrk that is not a segment) opened.
    /// </summary>
    internal class CustomMarkerEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public CustomMarkerEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("mrk", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Any other mrk end leaves the history and the open tag pairs untouched here.
            if (_context.ContainerHistory.Current != ContainerType.CustomMarker)
            {
                return;
            }

            _context.ContainerHistory.Pop();
            var tagBuilder = new TagBuilder(message, true);
            // A null display text keeps displayText and hasDisplayText out of the end tag's
            // metadata, which carries isEndElement instead.
            _builder.MarkupTagBuilder.EndTagPair(tagBuilder.BuildContent(false), tagBuilder.BuildMetadata(null));
        }
    }
}
