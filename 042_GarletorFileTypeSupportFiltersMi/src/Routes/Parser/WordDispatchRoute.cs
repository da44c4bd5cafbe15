/*
 * Dispatches each parsed entity through the routes of the currently active configuration and
 * reports the outcome. Matching routes run in list order, and any of them may set the handled flag
 * in the shared DocxParserContext. That flag decides between two outcomes: an EntityHandled
 * message is published, or the pending paragraph unit is output and EntityNotHandled is published.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class WordDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DocxParserContext _docxParserContext;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly IDispatcher _dispatcher;

        public WordDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, ParagraphUnitOutputService paragraphUnitOutputService, IDispatcher dispatcher)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _docxParserContext = docxParserContext;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _dispatcher = dispatcher;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // Every route whose CanHandle accepts the entity runs, not just the first.
            // Configuration and its Routes() are evaluated once, when the loop starts.
            foreach (var route in _activeDispatchRoutesService.Configuration.Routes())
            {
                if (route.CanHandle(entity))
                {
                    route.Handle(entity);
                }
            }

            if (_docxParserContext.IsEntityHandled)
            {
                // Resetting the flag before publishing keeps it from carrying over to the next
                // entity.
                _docxParserContext.InvalidateEntityHandled();
                _dispatcher.Publish(new EntityHandled(entity));
                return;
            }

            _paragraphUnitOutputService.Output();

            _dispatcher.Publish(new EntityNotHandled(entity));
        }
    }
}
