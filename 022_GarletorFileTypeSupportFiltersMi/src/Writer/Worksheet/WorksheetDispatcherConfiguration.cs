/*
 * Builds the worksheet writer's route table: Configure resolves each route from the container
 * captured at construction and registers it on the dispatcher it is given. Routes are registered
 * in a fixed order. Setup routes for scope, legacy drawings, namespaces, row ids and sheet views
 * come first. Then come the cell, formula, marginal, hyperlink, control and data validation
 * writers, and the catch-all fallback route comes last.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    internal class WorksheetDispatcherConfiguration : IDispatcherConfiguration
    {
        /// <summary>
        /// Container passed in by the registrar; routes are resolved from it only when Configure is
        /// called, not at construction.
        /// </summary>
        private readonly Container _container;

        public WorksheetDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<LegacyDrawingRoute>());
            dispatcher.RegisterRoute(_container.Resolve<WorksheetNamespaceMappingRoute>());
            dispatcher.RegisterRoute(_container.Resolve<RowIdDetectionRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SheetViewWriterRoute>());

            dispatcher.RegisterRoute(_container.Resolve<CellPreserveAttributesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<StringCellWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<NumericCellWriterRoute>());
			dispatcher.RegisterRoute(_container.Resolve<CellFormulaRoute>());
            dispatcher.RegisterRoute(_container.Resolve<MarginalsWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<HyperlinkRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ControlPropertiesWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ControlWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DataValidationWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DataValidationFormulaWriterRoute>());
            
            // Registered after every other route; its CanHandle accepts any entity, and it writes
            // the entity unchanged unless an earlier route flagged it as handled.
            dispatcher.RegisterRoute(_container.Resolve<WorksheetFallbackWriterRoute>());
        }
    }
}
