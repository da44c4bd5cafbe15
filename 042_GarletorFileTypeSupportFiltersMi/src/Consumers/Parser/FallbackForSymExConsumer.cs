/*
 * Collects the fallback content of a symbol extension. On the start tag, a dummy tag pair becomes
 * the current container and the entity is appended to the symbol extension context's content. On
 * any other entity, the container built since then is stored as the fallback content, and the
 * containers are exited.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class FallbackForSymExConsumer
    {
        private readonly DummyContainerService _dummyContainerService;
        private readonly SymbolExtensionContext _symbolExtensionContext;
        private readonly DocxParserContext _docxParserContext;

        public FallbackForSymExConsumer(
            DummyContainerService dummyContainerService,
            SymbolExtensionContext symbolExtensionContext,
            DocxParserContext docxParserContext)
        {
            _dummyContainerService = dummyContainerService;
            _symbolExtensionContext = symbolExtensionContext;
            _docxParserContext = docxParserContext;
        }

        public void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _dummyContainerService.SetDummyTagPairAsCurrentContainer();
                _symbolExtensionContext.Content.Append(entity);
            }
            else
            {
                // The current container must be captured before any exit, or a different container
                // would be stored. After that, containers are exited down to the dummy tag pair,
                // and one further exit follows.
                _symbolExtensionContext.FallbackContent = _docxParserContext.CurrentContainer;
                _dummyContainerService.ExitContainersUntilDummyTagPair();
                _docxParserContext.ExitCurrentContainer();
            }
        }
    }
}
