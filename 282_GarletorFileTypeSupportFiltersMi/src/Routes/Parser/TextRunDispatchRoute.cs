/*
 * Claims each entity named exactly w:r, marks it handled in the shared parser context and lets the
 * dispatch configuration service process the run, passing it the whole entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class TextRunDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ProcessDispatchConfigurationService _processDispatchConfigurationService;

        public TextRunDispatchRoute(DocxParserProcessingContext context,ProcessDispatchConfigurationService processDispatchConfigurationService)
        {
            _context = context;
            _processDispatchConfigurationService = processDispatchConfigurationService;
        }

        /// <summary>
        /// Handles w:r text run entity
        /// </summary>
        /// <param name="entity">Parser entity</param>
        public void Handle(Entity entity)
        {
            // The comparison is exact and case-sensitive; entities with any other name leave the
            // context unchanged.
            if (entity.Name != "w:r")
            {
                return;
            }

            // Marking happens before the service call.
            _context.SetEntityHandled();
            _processDispatchConfigurationService.ProcessTextRunEntityDispatchConfiguration(entity);
        }
    }
}
