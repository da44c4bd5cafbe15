/*
 * Responds to the "sheets" element by marking it handled and passing its entity type to
 * ActiveDispatchRoutesService.Process with SheetsDispatchConfiguration. That configuration holds
 * this route and SheetRoute, so sheet entries are matched through it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

#region


#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    internal class SheetsDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly SheetsDispatchConfiguration _dispatchConfiguration;

        public SheetsDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, SheetsDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Unlike SheetRoute, this check has no end-tag test, so both the opening and the
            // closing "sheets" tags reach Handle.
            if (!entity.LocalNameIs("sheets"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled on DispatchContext before Process runs, for both
            // opening and closing tags.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
