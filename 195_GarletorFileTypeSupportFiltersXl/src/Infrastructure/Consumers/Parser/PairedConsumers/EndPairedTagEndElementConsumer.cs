using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// The end of an ept or ex with content adds its placeholder; when it closes the pair its start
    /// opened in the same container, the two placeholders and what lies between become one tag
    /// pair.
    /// </summary>
    internal class EndPairedTagEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;
        private readonly GeneralSettings _generalSettings;

        public EndPairedTagEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
        {
            _context = context;
            _builder = builder;
            _generalSettings = generalSettings;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            _context.ContainerHistory.Pop();
            PairedTagPlaceholders.AddEndPlaceholder(_context, _builder, _generalSettings);
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.EndElement)
            {
                return false;
            }

            if (!message.Name.Equals("ept", StringComparison.OrdinalIgnoreCase) && !message.Name.Equals("ex", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return _context.IsProcessingTransUnit && !_context.IsProcessingAltTrans && _context.ContainerHistory.Current == ContainerType.TagPair;
        }
    }
}
