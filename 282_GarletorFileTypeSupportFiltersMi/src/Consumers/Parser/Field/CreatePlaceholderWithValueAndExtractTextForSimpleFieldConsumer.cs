/*
 * Ignores every simple field entity except the closing fldSimple tag. At that tag it asks the
 * field processor to create the field placeholder with its value and to extract the displayed
 * text, so this happens once per field, after the field's content has been read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Field
{
    internal class CreatePlaceholderWithValueAndExtractTextForSimpleFieldConsumer
    {
        private readonly FieldProcessorService _fieldProcessorService;

        public CreatePlaceholderWithValueAndExtractTextForSimpleFieldConsumer(FieldProcessorService fieldProcessorService)
        {
            _fieldProcessorService = fieldProcessorService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.ToTagContent() != "</w:fldSimple>") return;

            _fieldProcessorService.CreateFieldPlaceholderWithValueAndExtractDisplayText();
        }
    }
}
