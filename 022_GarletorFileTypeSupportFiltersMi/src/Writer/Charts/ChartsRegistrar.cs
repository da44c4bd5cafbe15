/*
 * Registers factory delegates in the container for the chart writer, its dispatcher configuration
 * and the chart-specific routes; each factory resolves its dependencies when it runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
    internal static class ChartsRegistrar
    {
        public static void Register(Container container)
        {
            // The configuration gets the container itself because it resolves its routes inside
            // Configure, including routes not registered here, such as DrawingTextWriterRoute and
            // DrawingFallbackWriterRoute.
            container.Register(c => new ChartDispatcherConfiguration(c));
            container.Register(c => new ChartNamespacesRoute(c.Resolve<DrawingWriterContext>(), c.Resolve<Core.Services.XmlNamespaceService>()));
            container.Register(c => new SheetReferenceInChartUpdateRoute(c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<DrawingWriterContext>(), c.Resolve<Core.Context.DispatchContext>(), c.Resolve<SheetNameFormulaUpdater>(), c.Resolve<XlsxTextConversionService>()));
            // Resolving ChartsWriter also resolves ChartDispatcherConfiguration, which links the
            // writer to the chart routes.
            container.Register(c => new ChartsWriter(c.Resolve<ExcelWriterContext>(), c.Resolve<DrawingWriterContext>(), c.Resolve<ChartDispatcherConfiguration>(), c.Resolve<Core.Infrastructure.TargetFileWriter>()));
            container.Register(c => new SkipStringCacheRoute(c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<Core.Context.DispatchContext>()));
            container.Register(c => new PivotSourceNameRoute(c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<DrawingWriterContext>(), c.Resolve<Core.Context.DispatchContext>(), c.Resolve<XlsxTextConversionService>(), c.Resolve<SheetNameFormulaUpdater>()));
        }
    }
}
