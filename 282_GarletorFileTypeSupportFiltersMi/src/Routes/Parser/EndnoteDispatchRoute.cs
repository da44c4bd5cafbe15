/*
 * Passes endnote elements to the active dispatch service together with the endnote dispatch
 * configuration, then marks the element handled; all other entities are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class EndnoteDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly EndnoteDispatchConfiguration _configuration;

        public EndnoteDispatchRoute(
            DocxParserProcessingContext context,
            ActiveDispatchRoutesService activeDispatch,
            EndnoteDispatchConfiguration configuration
            )
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public void Handle(Entity endnote)
        {
            if (endnote.Name != "w:endnote") return;

            // The entity type is passed along unfiltered, so the service receives both the opening
            // and the closing endnote tag. The element is marked handled only after it has been
            // forwarded.
            _activeDispatch.Process(endnote.EntityType, _configuration);
            _context.SetEntityHandled();
        }
    }
}
