/*
 * Recognises the w:footnotes container element. On handling, it flags the shared parser context
 * and passes the element's entity type, with the footnotes dispatch configuration, to the
 * active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class FootnotesDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly FootnotesDispatchConfiguration _configuration;
        public FootnotesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, FootnotesDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }
        /// <summary>
        /// Only the plural container name matches here, so single w:footnote elements are not
        /// accepted; FootnoteRoute is the route that takes those.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:footnotes";
        }
        /// <summary>
        /// The context is flagged before Process is called, so the flag is already set while the
        /// footnotes configuration is applied.
        /// </summary>
        public void Handle(Entity footnotes)
        {
            _context.SetEntityHandled();
            _activeDispatch.Process(footnotes.EntityType, _configuration);
        }
    }
}
