/*
 * Handles the end of a simple field whose content is not translated. On an end tag outside a
 * non-translatable inner field, it takes one of two paths. If the field is nested in another
 * simple field, it folds the field's start and end markup into that field's value content;
 * otherwise it creates a field placeholder. In both cases it then leaves the dummy tag pair
 * container, moving its contents to the parent.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class SimpleFieldWithoutTranslatableContentConsumer
    {
        private readonly SimpleFieldParserProcessingContext _simpleFieldParserProcessingContext;
        private readonly FieldProcessorService _fieldProcessorService;
        private readonly FieldScopeContextService _fieldScopeContextService;

        public SimpleFieldWithoutTranslatableContentConsumer(SimpleFieldParserProcessingContext simpleFieldParserProcessingContext, FieldProcessorService fieldProcessorService, FieldScopeContextService fieldScopeContextService)
        {
            _simpleFieldParserProcessingContext = simpleFieldParserProcessingContext;
            _fieldProcessorService = fieldProcessorService;
            _fieldScopeContextService = fieldScopeContextService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType != EntityType.EndTag) return;
            // End tags inside a non-translatable simple field return early, so no placeholder is
            // made and the container stays open.
            if (_fieldScopeContextService.IsInsideNotTranslatableSimpleField(entity)) return;

            ProcessCurrentField();
            _fieldProcessorService.ExitDummyTagPairContainerAndMoveAllContentsToParent(false);
        }

        private void ProcessCurrentField()
        {
            if (_fieldScopeContextService.IsInsideOtherSimpleField())
            {
                AddSimpleFieldTagsToTheValueContent();
            }
            else
            {
                _fieldProcessorService.CreateFieldPlaceholder(true);
            }
        }

        private void AddSimpleFieldTagsToTheValueContent()
        {
            // The stored start tag is inserted at position 0 and the closing tag is appended, so
            // the nested field's value content ends up wrapped in its own fldSimple markup.
            _simpleFieldParserProcessingContext.InsertTextToLastFieldValueContent(0, _simpleFieldParserProcessingContext.LastFieldStartEntityContent);
            _simpleFieldParserProcessingContext.AddTextToLastFieldValueContent("</w:fldSimple>");
        }
    }
}
