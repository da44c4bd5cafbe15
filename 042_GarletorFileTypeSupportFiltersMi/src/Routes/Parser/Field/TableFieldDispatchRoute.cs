/*
 * Marks each w:tbl entity met inside a field as handled and passes its entity type, with the
 * table-in-field dispatch configuration, to the active dispatch routes service. Start and end tags
 * both go through, so the service sees where the table opens and closes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    /// <summary>
    /// A table inside a field (w:tbl) brings in the routes of its rows and properties while it is
    /// open.
    /// </summary>
    internal class TableFieldDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly TableFieldDispatchConfiguration _configuration;

        public TableFieldDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
            TableFieldDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no end-tag filter, because the closing w:tbl must reach the service as
            // well.
            return entity.Name == "w:tbl";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
            // Only the entity type is passed; the configuration names the routes the service works
            // with.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
