/*
 * Closes the type section of the current complex field when a run ends after a "separate" field
 * character has been collected. It then sets up the instruction tokens and switches the dispatch
 * routing from the basic complex-field configuration to one produced by the configuration factory.
 * Because the IsTypeSectionOver flag gates entry, this happens at most once per current field.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using System.Linq;
    using Context.Field;
    using Core.Infrastructure.MarkupReader;
    using Core.Services;
    using Extensions;
    using Routes.DispatchConfiguration.Field;
    using Services.Field;

    internal class ComplexFieldSeparateConsumer
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly FieldProcessingService _fieldProcessingService;
        private readonly SwitchDispatchConfigurationService _switchDispatchConfigurationService;

        public ComplexFieldSeparateConsumer(
            ComplexFieldParserContext complexFieldParserContext,
            FieldProcessingService fieldProcessingService,
            SwitchDispatchConfigurationService switchDispatchConfigurationService)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _fieldProcessingService = fieldProcessingService;
            _switchDispatchConfigurationService = switchDispatchConfigurationService;
        }

        public void Consume(Entity entity)
        {
            if (!CanConsume(entity))
            {
                return;
            }

            // Setting the flag first makes CanConsume reject every later entity for this field.
            _complexFieldParserContext.CurrentField.IsTypeSectionOver = true;
            _fieldProcessingService.InitializeFieldInstructionTokens();
            // From here on, entities are dispatched through the configuration produced by the
            // factory instead of the basic one.
            _switchDispatchConfigurationService.From<ComplexFieldBasicConfiguration>().ToCurrent<ComplexFieldConfigurationFactory>();
        }

        private bool CanConsume(Entity entity)
        {
            // Once the type section is closed, later run ends are not treated as the separate
            // boundary again.
            if (_complexFieldParserContext.CurrentField.IsTypeSectionOver)
            {
                return false;
            }

            // Both conditions are needed: a separate character must already be among the field's
            // type entities, and the current entity must close a run.
            return _complexFieldParserContext.CurrentField.Type.Any(x => x.GetFieldCharacterType() == "separate") && entity.IsEndOfRunTag();
        }
    }
}
