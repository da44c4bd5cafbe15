/*
 * Turns an equation element into one placeholder tag, added to the current container when its end
 * tag arrives. The IsEquationInside flag on the shared complex-field context links the calls: a
 * start tag seen inside a complex field raises it, and a raised flag stops the placeholder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Equation
{
    internal class EquationConsumer
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly EquationService _equationService;

        public EquationConsumer(DocxParserProcessingContext docxParserContext,
            ComplexFieldParserProcessingContext complexFieldParserContext,
            EquationService equationService)
        {
            _docxParserContext = docxParserContext;
            _complexFieldParserContext = complexFieldParserContext;
            _equationService = equationService;
        }

        /// <summary>
        /// Start tags only set the flag; no content is added for them.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag && _complexFieldParserContext.IsInsideComplexField)
            {
                _complexFieldParserContext.IsEquationInside = true;
            }

            // Outside a complex field the flag stays false, so the end tag yields a placeholder
            // built from the element name; with the flag raised, this end tag adds nothing.
            if (entity.EntityType == EntityType.EndTag && !_complexFieldParserContext.IsEquationInside)
            {
                var placeHolder = _equationService.BuildPlaceholderTag(entity.Name);
                _docxParserContext.AddElementInCurrentContainer(placeHolder);
                _complexFieldParserContext.IsEquationInside = false;
            }
        }
    }
}
