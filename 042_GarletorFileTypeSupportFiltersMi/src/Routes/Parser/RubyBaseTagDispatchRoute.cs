/*
 * Hands elements whose local name is rubyBase to the active dispatch service with the ruby base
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
    internal class RubyBaseTagDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly RubyBaseTagDispatchConfiguration _configuration;

        private readonly DocxParserContext _docxParserContext;

        public RubyBaseTagDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch, RubyBaseTagDispatchConfiguration configuration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching goes through LocalNameIs with rubyBase, rather than the full qualified-name
            // comparison the other routes use.
            return entity.LocalNameIs("rubyBase");
        }

        public void Handle(Entity entity)
        {
            // The flag is set before dispatch, and only the entity type and the configuration
            // injected at construction reach Process.
            _docxParserContext.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
