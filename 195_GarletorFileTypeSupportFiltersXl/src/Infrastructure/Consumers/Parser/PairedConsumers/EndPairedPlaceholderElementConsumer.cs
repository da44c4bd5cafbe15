/*
 * Turns an empty ex or ept inside a trans-unit's content into an end placeholder. It takes back
 * the data its start pushed and stores itself there as the end tag. AddEndPlaceholder then adds
 * the placeholder and, when the start lies in the same container, converts both into a tag pair.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// An empty ex or ept closes the pair its start opened: its placeholder is added, and when the
    /// start is in the same container the two become a tag pair.
    /// </summary>
    internal class EndPairedPlaceholderElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;
        private readonly GeneralSettings _generalSettings;

        public EndPairedPlaceholderElementConsumer(ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
        {
            _context = context;
            _builder = builder;
            _generalSettings = generalSettings;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || !message.IsEmptyElement)
            {
                return;
            }

            if (!message.Name.Equals("ex", StringComparison.OrdinalIgnoreCase) && !message.Name.Equals("ept", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans || !_context.IsProcessingValid())
            {
                return;
            }

            // The most recently pushed start data comes back with its FirstTagPosition. If Pop
            // yields null, fresh data is used rather than failing.
            _context.PairedTagData = _context.PairedTagDataHistory.Pop() ?? new PairedTagData();
            _context.PairedTagData.EndTag = message;
            // An empty element has no code text, so leftover text must not become the end
            // placeholder's display text.
            _context.PairedTagData.InlineText.Length = 0;
            // Pairing needs the innermost open container to be the potential pair its start
            // pushed, and popping it closes that container. If another container, such as a
            // segment marker, opened after the start, the end stays a lone placeholder.
            _context.PairedTagData.ClosesPotentialPairTag = _context.ContainerHistory.Current == ContainerType.PotentialTagPair;
            if (_context.PairedTagData.ClosesPotentialPairTag)
            {
                _context.ContainerHistory.Pop();
            }

            PairedTagPlaceholders.AddEndPlaceholder(_context, _builder, _generalSettings);
        }
    }
}
