/*
 * Closes a complex field whose end lies between the tags of an equation. On the closing m:oMath
 * while a field is open, it finishes the field through ComplexFieldEndConsumer, lets the current
 * complex-field routes see a start tag, drops the field context and then starts text-run dispatch.
 * All the field state it reads and changes lives in the shared ComplexFieldParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class FieldWithEquationRoute : IRoute<Entity>
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly ComplexFieldEndConsumer _complexFieldEndConsumer;
        private readonly ComplexFieldConfigurationFactory _complexFieldConfigurationFactory;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextRunDispatchConfiguration _textRunDispatchConfiguration;

        public FieldWithEquationRoute(
            ComplexFieldParserContext complexFieldParserContext,
            ComplexFieldEndConsumer complexFieldEndConsumer,
            ComplexFieldConfigurationFactory complexFieldConfigurationFactory,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            TextRunDispatchConfiguration textRunDispatchConfiguration)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _complexFieldEndConsumer = complexFieldEndConsumer;
            _complexFieldConfigurationFactory = complexFieldConfigurationFactory;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _textRunDispatchConfiguration=textRunDispatchConfiguration;
        }

        /// <summary>
        /// Accepts only an m:oMath end tag, and only while the context reports being inside a field
        /// whose end falls between math tags. Any other entity, including the opening m:oMath, is
        /// refused.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (entity.Name != "m:oMath") return false;

            // detect the end of field which starts between math tags
            if (!entity.IsEndTag() || !_complexFieldParserContext.FieldContextProperties.IsInsideField ||
                !_complexFieldParserContext.CurrentField.FieldEndIsBetweenMathTags())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // The end is marked as parsed for the root field only when no inner fields are open;
            // for example, with NumberOfInnerFields at 1 the flag becomes false.
            _complexFieldParserContext.FieldContextProperties.IsEndTagTypeParsedForRootField =
                _complexFieldParserContext.FieldContextProperties.NumberOfInnerFields == 0;
            // A new w:r start-tag entity is built here and given to the field-end consumer,
            // because the entity that triggered this route is the m:oMath end tag.
            _complexFieldEndConsumer.Consume(new Entity() { Name = "w:r", EntityType = EntityType.StartTag });
            // Current is read before RemoveCurrentFieldContext, while the field's context still
            // exists; text-run dispatch starts only after that context is removed.
            _activeDispatchRoutesService.Process(EntityType.StartTag, _complexFieldConfigurationFactory.Current);
            _complexFieldParserContext.RemoveCurrentFieldContext();
            _activeDispatchRoutesService.Process(EntityType.StartTag, _textRunDispatchConfiguration);
        }
    }
}
