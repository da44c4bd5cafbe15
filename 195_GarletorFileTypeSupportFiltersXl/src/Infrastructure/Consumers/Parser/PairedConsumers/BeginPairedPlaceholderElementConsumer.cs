/*
 * Turns an empty bx or bpt inside a trans-unit's content into a start placeholder straight away.
 * The element becomes the start tag of the current paired-tag data. AddStartPlaceholder then
 * records its position, adds the placeholder, marks a potential tag pair in the container history
 * and pushes the data, which the matching ex or ept pops later.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// An empty bx or bpt opens a pair at once: its placeholder is added and its data kept for the
    /// ex or ept that closes it.
    /// </summary>
    internal class BeginPairedPlaceholderElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;
        private readonly GeneralSettings _generalSettings;

        public BeginPairedPlaceholderElementConsumer(ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
        {
            _context = context;
            _builder = builder;
            _generalSettings = generalSettings;
        }

        public void Consume(XmlNodeParsed message)
        {
            // A bpt with content is left to the consumer that collects its code text first.
            if (message.NodeType != XmlNodeType.Element || !message.IsEmptyElement)
            {
                return;
            }

            if (!message.Name.Equals("bx", StringComparison.OrdinalIgnoreCase) && !message.Name.Equals("bpt", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans || !_context.IsProcessingValid())
            {
                return;
            }

            _context.PairedTagData.StartTag = message;
            // An empty element has no code text, so leftover inline text is cleared; otherwise it
            // would become the placeholder's display text.
            _context.PairedTagData.InlineText.Length = 0;
            PairedTagPlaceholders.AddStartPlaceholder(_context, _builder, _generalSettings);
        }
    }
}
