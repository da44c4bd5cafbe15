/*
 * Routes parser entities for combo box and drop-down list content controls into their own dispatch
 * configuration. When the entity name matches, it marks the entity as handled on the shared parser
 * context. It then passes the entity type and the list content control configuration to the active
 * dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class ListContentControlDispatchRoute
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ListContentControlDispatchConfiguration _listContentControlDispatchConfiguration;
        private readonly DocxParserProcessingContext _context;

        public ListContentControlDispatchRoute(DocxParserProcessingContext context,
            ActiveDispatchRoutesService activeDispatch,
            ListContentControlDispatchConfiguration listContentControlDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _listContentControlDispatchConfiguration = listContentControlDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            // Only these two element names qualify; any other entity passes through untouched and
            // stays unhandled, so other routes still see it.
            if (entity.Name == "w:comboBox" ||
                entity.Name == "w:dropDownList")
            {
                _context.SetEntityHandled();
                _activeDispatch.Process(entity.EntityType, _listContentControlDispatchConfiguration);
            }
        }
    }
}
