/*
 * Hands w:comboBox and w:dropDownList elements to the list content control dispatch configuration.
 * Handle marks the entity handled on the docx parser context and then asks the active dispatch
 * service to process the entity's type with that configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class ListContentControlDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ListContentControlDispatchConfiguration _listContentControlDispatchConfiguration;
        private readonly DocxParserContext _context;

        public ListContentControlDispatchRoute(
            DocxParserContext context,
            ActiveDispatchRoutesService activeDispatch,
            ListContentControlDispatchConfiguration listContentControlDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _listContentControlDispatchConfiguration = listContentControlDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Every entity type of both elements matches, so Process is called for the opening tag
            // and again for the closing tag.
            return entity.Name == "w:comboBox" || entity.Name == "w:dropDownList";
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled on the shared parser context before dispatch is
            // switched, so the flag is set whatever the dispatch service does next.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _listContentControlDispatchConfiguration);
        }
    }
}
