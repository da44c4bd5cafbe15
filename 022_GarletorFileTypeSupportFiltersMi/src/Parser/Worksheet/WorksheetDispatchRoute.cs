/*
 * Recognises a worksheet element and, when handling it, first marks the entity as handled in the
 * shared dispatch context. It then passes the entity type and the worksheet route configuration to
 * ActiveDispatchRoutesService. Handle performs no check of its own, so it relies on CanHandle
 * having accepted the entity first.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    internal class WorksheetDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly WorksheetDispatchConfiguration _worksheetDispatchConfiguration;


        public WorksheetDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, WorksheetDispatchConfiguration worksheetDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _worksheetDispatchConfiguration = worksheetDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // The comparison uses only LocalName and is ordinal and case-sensitive, so "Worksheet"
            // or "WORKSHEET" returns false.
            if (!string.Equals(entity.LocalName, "worksheet", StringComparison.Ordinal)) return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
            // The service receives the configuration object rather than a list, and that object
            // builds its route list on the first call to Routes.
            _activeDispatchRoutesService.Process(entity.EntityType, _worksheetDispatchConfiguration);
        }
    }
}
