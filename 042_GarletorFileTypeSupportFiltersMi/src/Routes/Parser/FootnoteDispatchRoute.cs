/*
 * Marks each w:footnote entity as handled and passes its entity type, with the footnote dispatch
 * configuration, to the active dispatch routes service. Start and end tags both go through, so the
 * service sees where the footnote opens and closes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// A footnote (w:footnote) brings in the routes of its content while it is open.
    /// </summary>
    internal class FootnoteDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly FootnoteDispatchConfiguration _configuration;

        public FootnoteDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, FootnoteDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no end-tag filter, because the closing w:footnote must reach the service
            // too.
            return entity.Name == "w:footnote";
        }

        public void Handle(Entity footnote)
        {
            _context.SetEntityHandled();
            // Only the entity type is passed, not the footnote itself; the configuration names the
            // routes to switch.
            _activeDispatch.Process(footnote.EntityType, _configuration);
        }
    }
}
