/*
 * Supplies the complex-field parts of the placeholder that FieldPlaceholderService builds: the
 * parser context it reads the current field from, the instruction text markup and the metadata
 * keys. IsComplexField is true, and the base passes it on when it recreates the instruction text.
 * The base calls SetFieldMarkupMetadata for every placeholder it adds. It calls
 * SetUpdatedInstructionTextMetadata only when instruction text is extracted and the recreated text
 * differs from the original.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// The placeholder of a complex field: the runs from its begin to its separator are its start
    /// section, those from there to its end its end section.
    /// </summary>
    internal class ComplexFieldPlaceholderService : FieldPlaceholderService
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;

        public ComplexFieldPlaceholderService(GarletorFrameworkService garletorFrameworkService, DocxParserContext docxParserContext,
            RecreateInstructionTextParserService recreateInstructionTextParserService, DocxTextConversionService docxTextConversionService, ComplexFieldParserContext complexFieldParserContext)
            : base(garletorFrameworkService, docxParserContext, recreateInstructionTextParserService, docxTextConversionService)
        {
            _complexFieldParserContext = complexFieldParserContext;
        }

        protected override FieldParserContext Context => _complexFieldParserContext;

        protected override bool IsComplexField => true;

        /// <summary>
        /// This is read from the features of the current field, so the field must still be current
        /// when the base reads it; the base converts it to text before storing it.
        /// </summary>
        protected override string InstructionTextMarkup => _complexFieldParserContext.CurrentInstructionTextFeatures.InstructionText.ToString();

        protected override void SetFieldMarkupMetadata(IPlaceholderTag placeholder, string instructionText)
        {
            var field = _complexFieldParserContext.CurrentField;
            // Type holds the runs from the begin to the separator and Value those from there to
            // the end; each list is joined back into markup.
            placeholder.TagProperties.SetMetaData("ComplexFieldStartSection", field.Type.CollectTagContent());
            placeholder.TagProperties.SetMetaData("ComplexFieldEndSection", field.Value.CollectTagContent());
            // instructionText already comes converted to text by the base class, not as markup.
            placeholder.TagProperties.SetMetaData("ComplexFieldInstructionText", instructionText);
        }

        protected override void SetUpdatedInstructionTextMetadata(IPlaceholderTag placeholder, string updatedInstructionText)
        {
            placeholder.TagProperties.SetMetaData("UpdatedComplexFieldInstructionText", updatedInstructionText);
        }
    }
}
