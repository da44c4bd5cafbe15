/*
 * Decides, for each w:fldChar entity, whether it belongs to a complex field whose type has no
 * translatable nested content, and if so routes it through the complex field dispatch
 * configuration. The field type comes from the instruction text held in the complex field context.
 * The nesting counter in that context is updated for begin and end markers.
 * FieldWithoutTranslatableContentService then picks the entity type to dispatch, or None, in which
 * case nothing is dispatched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ComplexFieldDispatchConfigurationService
    {
        private readonly DocxParserProcessingContext _docxParserProcessingContext;
        private readonly ComplexFieldParserProcessingContext _complexFieldParserProcessingContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly FieldWithoutTranslatableContentService _fieldWithoutTranslatableContentService;
        private readonly ComplexFieldDispatchConfiguration _complexFieldDispatchConfiguration;

        public ComplexFieldDispatchConfigurationService(DocxParserProcessingContext docxParserProcessingContext,
            ComplexFieldParserProcessingContext complexFieldParserProcessingContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            FieldWithoutTranslatableContentService fieldWithoutTranslatableContentService,
            ComplexFieldDispatchConfiguration complexFieldDispatchConfiguration)
        {
            _docxParserProcessingContext = docxParserProcessingContext;
            _complexFieldParserProcessingContext = complexFieldParserProcessingContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _fieldWithoutTranslatableContentService = fieldWithoutTranslatableContentService;
            _complexFieldDispatchConfiguration = complexFieldDispatchConfiguration;
        }

        public virtual void ProcessComplexFieldDispatchConfiguration(Entity entity)
        {
            if (entity.Name != "w:fldChar")
                return;

            // Only fields whose type is listed as not translatable are marked handled here; all
            // other fields fall through to the remaining routes.
            var fieldType = _complexFieldParserProcessingContext.GetFieldTypeFromInstructionText();
            if (!_fieldWithoutTranslatableContentService.IsNotTranslatableField(fieldType))
                return;

            _docxParserProcessingContext.SetEntityHandled();
            // The nesting count is updated before the entity type is chosen, because that choice
            // returns None whenever the count is not zero.
            SetNumberOfInnerFields(entity);

            var entityType = _fieldWithoutTranslatableContentService
                .GetEntityTypeForProcessingNotTranslatableComplexField(entity);
            if(entityType != EntityType.None)
                _activeDispatchRoutesService.Process(entityType, _complexFieldDispatchConfiguration);

        }

        /// <summary>
        /// A begin marker adds one to the count and an end marker subtracts one; separate and any
        /// other value leave the count as it is.
        /// </summary>
        private void SetNumberOfInnerFields(Entity entity)
        {
            var fieldCharacterType = _complexFieldParserProcessingContext.GetFieldCharacterType(entity);
            switch (fieldCharacterType)
            {
                case "begin":
                    _complexFieldParserProcessingContext.NumberOfInnerFields += 1;
                    break;
                case "end":
                    _complexFieldParserProcessingContext.NumberOfInnerFields -= 1;
                    break;
            }
        }
    }
}
