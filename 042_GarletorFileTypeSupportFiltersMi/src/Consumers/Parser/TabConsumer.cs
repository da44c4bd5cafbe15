/*
 * Adds one tab to the parser context's current container, as a text element holding a single '\t'
 * character.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class TabConsumer
    {
        private readonly DocxParserContext _parserContext;
        private readonly GarletorFrameworkService _framework;

        public TabConsumer(DocxParserContext parserContext, GarletorFrameworkService framework)
        {
            _parserContext = parserContext;
            _framework = framework;
        }

        public virtual void Consume()
        {
            // The tab becomes ordinary text content rather than a separate tag or placeholder.
            Framework.BilingualApi.IText tab = _framework.CreateText('\t');
            _parserContext.AddElementInCurrentContainer(tab);
        }
    }
}
