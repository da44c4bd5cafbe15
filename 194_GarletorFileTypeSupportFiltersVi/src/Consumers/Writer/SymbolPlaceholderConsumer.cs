/*
 * Turns symbol-character placeholders back into shape text. A placeholder tag qualifies when its
 * properties hold the symbol-character metadata key. The stored string is wrapped in a Txt run and
 * appended to the current shape's text, so it lands after the runs that earlier messages added.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class SymbolPlaceholderConsumer: Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;

        public SymbolPlaceholderConsumer(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        /// <summary>
        /// The check looks only at metadata; tags without this key are left for other consumers.
        /// </summary>
        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {              
            return message.Element.Properties.MetaDataContainsKey(SymbolFontsConstants.SymbolCharacterMetadataKey);
        }

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            Garletor.FileTypeSupport.Framework.NativeApi.IPlaceholderTagProperties placeholderTagProperties = message.Element.Properties;
            // The metadata value is used as the character text exactly as stored, without parsing
            // or validation.
            string formattedTextSymbolCharacter = placeholderTagProperties.GetMetaData(SymbolFontsConstants.SymbolCharacterMetadataKey);
            Txt symbolCharacter = new Txt(formattedTextSymbolCharacter);
            // Appending keeps the text in message order, so the symbol appears where its
            // placeholder sat among the surrounding runs.
            this._writerContext.CurrentShape.Text.Value.Add(symbolCharacter);
        }
    }
}
