/*
 * Rebuilds tab-properties markers in shape text from placeholder tags. A tag qualifies when it
 * carries the tab-properties id key. The id is parsed as an integer and wrapped in a Tp element,
 * which is appended to the current shape's text in message order.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class TabPropertiesPlaceholderConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;

        public TabPropertiesPlaceholderConsumer(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            return message.Element.Properties.MetaDataContainsKey(MetadataConstants.TabPropertiesIdMetadataKey);
        }

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var element = message.Element;

            var tabId = element.Properties.GetMetaData(MetadataConstants.TabPropertiesIdMetadataKey);
            // Invariant culture with NumberStyles.Integer accepts surrounding whitespace and a
            // leading sign, so " 3" parses to 3 and yields Tp(3); a non-numeric or out-of-range id
            // throws FormatException or OverflowException.
            var parsedTabId = int.Parse(tabId, NumberStyles.Integer, CultureInfo.InvariantCulture);

            var tabPropertiesFormatting = new Tp(parsedTabId);

            // The marker goes at the end of the text, keeping its place relative to the runs that
            // earlier messages added.
            _writerContext.CurrentShape.Text.Value.Add(tabPropertiesFormatting);
        }
    }
}
