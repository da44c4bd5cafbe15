/*
 * Rewrites the workbook's calcPr start element so that formulas are recomputed when the file is
 * opened. The element is cloned with fullCalcOnLoad set to true and written to the shared workbook
 * writer. It is then flagged as handled in the dispatch context, so the fallback route does not
 * also write the unmodified original.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    /// <summary>
    /// Writes the calcPr entity with properties set for omitted cached formula results, to force them to be recalculated.
    /// </summary>
    internal class CalculationPropertiesRoute : IRoute<Entity>
    {
        private readonly WorkbookWriterContext _workbookWriterContext;
        private readonly DispatchContext _dispatchContext;

        public CalculationPropertiesRoute(WorkbookWriterContext workbookWriterContext,
            DispatchContext dispatchContext)
        {
            _workbookWriterContext = workbookWriterContext;
            _dispatchContext = dispatchContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are refused, which leaves them to the fallback route to write unchanged.
            if (entity.LocalName != "calcPr" || entity.IsEndTag()) {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            var newEntity = entity.Clone();
            newEntity.AddOrSetNumericBooleanAttribute("fullCalcOnLoad", true);
            _workbookWriterContext.WorkbookWriter.Write(newEntity.ToString());
            // Without this flag, WorkbookFallbackWriterRoute would write the original element a
            // second time.
            _dispatchContext.SetEntityHandled();
        }
    }
}
