/*
 * Turns the value of a text entity into framework text and appends it to the parser context's
 * current container. The raw value first passes through the forward conversion service, so the
 * container receives converted text rather than the markup's own string.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class TextConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _framework;
        private readonly DocxTextConversionService _docxTextConversionService;

        public TextConsumer(DocxParserContext docxParserContext, GarletorFrameworkService framework, DocxTextConversionService docxTextConversionService)
        {
            _docxParserContext = docxParserContext;
            _framework = framework;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual void Consume(Entity entity)
        {
            // Conversion runs before CreateText because the created element holds exactly the
            // string it is given, and nothing converts it afterwards.
            string text = _docxTextConversionService.ConvertForward(entity.Value);
            Framework.BilingualApi.IText garletorText = _framework.CreateText(text);
            // Each call appends, so text elements land in the container in the order their
            // entities are consumed.
            _docxParserContext.AddElementInCurrentContainer(garletorText);
        }
    }
}
