/*
 * Marks each w:ins or w:moveTo entity as handled and passes its entity type, with the
 * inserted-run-content dispatch configuration, to the active dispatch routes service. Start and
 * end tags both go through, so the service sees where the tracked insertion opens and closes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// Inserted (w:ins) or moved-in (w:moveTo) runs bring in the routes of their content while
    /// they are open.
    /// </summary>
    internal class InsertedRunContentDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly InsertedRunContentDispatchConfiguration _configuration;

        public InsertedRunContentDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch,
            InsertedRunContentDispatchConfiguration configuration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // Both elements share one configuration. There is no end-tag filter, so the closing
            // tag reaches the service too.
            return entity.Name == "w:ins" || entity.Name == "w:moveTo";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            // Only the entity type is passed; the configuration names the routes the service works
            // with.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
