/*
 * Activates the endnotes dispatch configuration when the parser meets the w:endnotes element. Any
 * other entity is left untouched. A match is marked handled in the shared parser context, and its
 * entity type is then passed with the endnotes configuration to the active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class EndnotesDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly EndnotesDispatchConfiguration _configuration;

        public EndnotesDispatchRoute(DocxParserProcessingContext context,
                                     ActiveDispatchRoutesService activeDispatch,
                                     EndnotesDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public void Handle(Entity endnotes)
        {
            if (endnotes.Name != "w:endnotes")
            {
                return;
            }

            // Marking happens before dispatch, so the entity counts as handled even if the
            // dispatch call throws.
            _context.SetEntityHandled();
            _activeDispatch.Process(endnotes.EntityType, _configuration);
        }
    }
}
