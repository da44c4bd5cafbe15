/*
 * Rebuilds Visio fields from placeholder tags during writing. A tag qualifies when its properties
 * carry field-id metadata. A field with that id is then created for the writer context's current
 * shape and added to its text.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class FieldPlaceholderConsumer : Consumer<AbstractMarkupDataMessage<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;
        public FieldPlaceholderConsumer(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            return message.Element.Properties.MetaDataContainsKey(MetadataConstants.FieldIdMetadataKey);
        }

        protected override void Consume(AbstractMarkupDataMessage<IPlaceholderTag> message)
        {
            var props = message.Element.Properties;
            var fieldId = props.GetMetaData(MetadataConstants.FieldIdMetadataKey);
            // The field id must be an invariant integer string; a non-numeric value makes
            // int.Parse throw.
            var fieldIdValue = int.Parse(fieldId, NumberStyles.Integer, CultureInfo.InvariantCulture);

            var field = new Aspose.Diagram.Fld(fieldIdValue, _writerContext.CurrentShape);
            // Add places the field after whatever the shape's text value already holds, so its
            // position depends on the order in which text and tags arrive.
            _writerContext.CurrentShape.Text.Value.Add(field);
        }
    }
}
