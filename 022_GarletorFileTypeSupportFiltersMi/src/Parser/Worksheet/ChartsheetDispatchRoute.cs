/*
 * Sends a chartsheet element into worksheet-style dispatch. When the entity's local name is
 * exactly "chartsheet", it marks the entity handled on the shared dispatch context. It then asks
 * the active dispatch routes service to process the entity's type with the worksheet dispatch
 * configuration, so a chartsheet is walked using the same configuration as a worksheet.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    internal class ChartsheetDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly WorksheetDispatchConfiguration _worksheetDispatchConfiguration;

        public ChartsheetDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, WorksheetDispatchConfiguration worksheetDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _worksheetDispatchConfiguration = worksheetDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // The comparison is ordinal, so case matters and "Chartsheet" would not match. Only
            // the local name is checked, not the namespace.
            if (!string.Equals(entity.LocalName, "chartsheet", StringComparison.Ordinal))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();

            // The service receives the entity's type rather than the entity itself, together with
            // the injected worksheet configuration.
            _activeDispatchRoutesService.Process(entity.EntityType, _worksheetDispatchConfiguration);
        }
    }
}
