/*
 * Builds the set of routes that handle elements inside a worksheet by resolving each route type
 * from the container. The list is built on the first call to Routes and then cached, so every
 * later call returns the same instances. WorksheetDispatchRoute hands this configuration, along
 * with the entity type, to ActiveDispatchRoutesService.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.InlineDataValidation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    /// <summary>
    /// One instance holds one cached route list, because the list lives in an instance field.
    /// </summary>
    internal class WorksheetDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until Routes is first called, and then holds the resolved list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;


        /// <summary>
        /// Nothing is resolved here. The container is only used on the first call to Routes, and at
        /// that point it must be able to supply every listed route type.
        /// </summary>
        public WorksheetDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The ?? assignment builds the list only when _handlers is null. The caller gets the
            // cached list object itself, so any change a caller makes to it is seen by every later
            // call. The list also includes WorksheetDispatchRoute, whose constructor takes a
            // WorksheetDispatchConfiguration.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<MergeCellsDispatchRoute>(),
                _container.Resolve<SheetViewRoute>(),
                _container.Resolve<ColumnsDispatchRoute>(),
                _container.Resolve<SheetDataDispatchRoute>(),
                _container.Resolve<HeaderFooterDispatchRoute>(),
                _container.Resolve<WorksheetDispatchRoute>(),
                _container.Resolve<ChartsheetDispatchRoute>(),
                _container.Resolve<DrawingReferenceRoute>(),
                _container.Resolve<TablePartsDispatchRoute>(),
                _container.Resolve<HyperlinksDispatchRoute>(),
                _container.Resolve<ExtensionListDispatchRoute>(),
                _container.Resolve<LegacyDrawingRoute>(),
                _container.Resolve<ControlRoute>(),
                _container.Resolve<ControlPropertiesRoute>(),
                _container.Resolve<DataValidationRoute>(),
                _container.Resolve<DataValidationFormulaRoute>(),
                _container.Resolve<DataValidationFormula1ContentRoute>()
            });
        }
    }
}
