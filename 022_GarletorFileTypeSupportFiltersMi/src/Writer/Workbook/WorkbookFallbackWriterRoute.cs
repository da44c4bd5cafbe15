/*
 * Copies each workbook entity that no other route has already written to the shared workbook
 * writer, unchanged, as text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    internal class WorkbookFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly WorkbookWriterContext _workbookWriterContext;

        public WorkbookFallbackWriterRoute(DispatchContext dispatchContext,
            WorkbookWriterContext workbookWriterContext)
        {
            _dispatchContext = dispatchContext;
            _workbookWriterContext = workbookWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // A set flag means another route, such as CalculationPropertiesRoute, has already
            // written this entity. The flag is cleared here so that the next entity is not skipped
            // as well.
            if (_dispatchContext.IsEntityHandled) {
                _dispatchContext.InvalidateEntityHandled();
                return;
            }
            _workbookWriterContext.WorkbookWriter.Write(entity.ToString());
        }
    }
}
