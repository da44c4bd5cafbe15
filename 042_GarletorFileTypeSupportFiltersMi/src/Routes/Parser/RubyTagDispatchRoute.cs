/*
 * Hands elements that LocalNameIs reports as ruby to the active dispatch service with the ruby
 * dispatch configuration, after flagging them handled on the Word parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class RubyTagDispatchRoute : IRoute<Entity>
    {
        private readonly RubyTagDispatchConfiguration _configuration;

        private readonly DocxParserContext _docxParserContext;

        private readonly ActiveDispatchRoutesService _activeDispatch;

        public RubyTagDispatchRoute(RubyTagDispatchConfiguration configuration, DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch)
        {
            _configuration = configuration;
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
        }

        public bool CanHandle(Entity entity)
        {
            // This checks the name ruby, while rubyBase has its own dispatch route with a separate
            // configuration.
            return entity.LocalNameIs("ruby");
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set first; Process then gets only the entity type and the
            // configuration fixed at construction.
            _docxParserContext.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
