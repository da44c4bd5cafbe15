/*
 * Turns a parsed markup entity into a text element of the bilingual document. The entity's value
 * goes through the entity conversion service, the result is wrapped in a text element by the
 * framework service, and that element is added to whatever container the shared parser context
 * currently has open.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class TextConsumer
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly GarletorFrameworkService _framework;
        private readonly EntityConversionService _entityConversionService;

        public TextConsumer(DocxParserProcessingContext docxParserContext, GarletorFrameworkService framework, EntityConversionService entityConversionService)
        {
            _docxParserContext = docxParserContext;
            _framework = framework;
            _entityConversionService = entityConversionService;
        }

        /// <summary>
        /// Where the text element lands depends on the context's current container at call time, so
        /// this must run while the intended container is open.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            string decoded = _entityConversionService.ForwardEntityConversion(entity.Value);
            IText text = _framework.CreateText(decoded);
            _docxParserContext.AddElementInCurrentContainer(text);   
        }
    }
}
