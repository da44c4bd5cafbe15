/*
 * Recognises the w:endnotes element by its exact name. When handling it, the route flags the
 * shared parser context and passes the element's entity type to the active-dispatch service along
 * with the endnotes dispatch configuration. The route keeps no state of its own, so every effect
 * goes through the injected context and service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class EndnotesDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly EndnotesDispatchConfiguration _configuration;

        public EndnotesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, EndnotesDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }
        /// <summary>
        /// The == comparison is ordinal and case-sensitive, so a name that differs only in prefix
        /// or letter case is not matched.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:endnotes";
        }

        public void Handle(Entity endnotes)
        {
            _context.SetEntityHandled();
            _activeDispatch.Process(endnotes.EntityType, _configuration);
        }
    }
}
