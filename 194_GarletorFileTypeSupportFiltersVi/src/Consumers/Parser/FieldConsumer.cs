/*
 * Turns a Field row met in shape text into a placeholder tag in the paragraph being built. The
 * tag's markup names the row's IX and the field's name, its display text is the field's formatted
 * value, and its metadata keeps the IX for the writer.
 */
using System.Globalization;
using System.Security;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// A field of a shape's text is a placeholder at its place, shown as the value the field shows and naming the
    /// field's row, so that the writer puts the field back there.
    /// </summary>
    internal class FieldConsumer : Consumer<DiagramElementMessage<Field>>
    {
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FieldFormatService _fieldFormatService;

        public FieldConsumer(ParagraphUnitBuilderContext paragraphUnitBuilderContext, GarletorFrameworkService garletorFrameworkService,
            FieldFormatService fieldFormatService)
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
            _fieldFormatService = fieldFormatService;
        }

        protected override void Consume(DiagramElementMessage<Field> message)
        {
            var field = message.DiagramElement;
            // A field whose value has no formula gets the plain name "field"; otherwise the format
            // service maps the field to a name.
            var fieldName = field.Value.Ufev.F == null ? "field" : _fieldFormatService.MapFieldName(field);
            var displayText = _fieldFormatService.GetFormattedValue(field);
            var index = field.IX.ToString(CultureInfo.InvariantCulture);
            // The name is XML-escaped because it sits inside an attribute; with IX 2 and name
            // "field" the tag reads <fld IX="2" name="field"/>. If the formatted value is null or
            // empty, the name becomes the display text.
            var placeholder = _garletorFrameworkService.CreatePlaceholderTag(
                "<fld IX=\"" + index + "\" name=\"" + SecurityElement.Escape(fieldName) + "\"/>",
                string.IsNullOrEmpty(displayText) ? fieldName : displayText);
            // The same invariant IX string is also stored as metadata, where the writer can read
            // it without parsing the tag.
            placeholder.Properties.SetMetaData(MetadataConstants.FieldIdMetadataKey, index);
            _paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
        }
    }
}
