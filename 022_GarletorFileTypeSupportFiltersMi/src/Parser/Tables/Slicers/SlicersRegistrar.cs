/*
 * Registers the slicer and slicer cache services in the container. Only SlicerParserContext is a
 * single instance, so every route and parser resolved here shares its cache definitions and
 * slicers. The configuration classes receive the container itself so that they can resolve routes
 * later, when they are used.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal static class SlicersRegistrar
    {
        public static void Register(Container container)
        {
            // The Resolve method group is passed as the delegate, so the content handler is
            // resolved anew at each output call.
            container.Register(c => new SlicerParagraphUnitOutputService(c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<Framework.BilingualApi.IBilingualContentHandler>));
            container.Register(c => new PivotTableSlicerCacheDefinitionRoute(c.Resolve<SlicerParserContext>()));
            container.Register(c => new DrawingToSlicerReferenceTagRoute(c.Resolve<Core.Context.EntityScopeContext>(),
                c.Resolve<SlicerParserContext>(), 
                c.Resolve<DrawingContext>()));
            container.Register(c => new SlicerCacheDefinitionRoute(c.Resolve<SlicerParserContext>()));
            container.Register(c => new SlicerCacheDispatcherConfiguration(c));
            container.Register(c => new SlicerCacheParser(c.Resolve<Core.Services.IFileService>(),
                c.Resolve<Core.Parser.DispatchingParserService>(), 
                c.Resolve<SlicerCacheDispatcherConfiguration>(),
                c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>()));
            container.Register(c => new SlicerCacheRelationRoute(c.Resolve<ExcelParserContext>(),
                c.Resolve<SlicerCacheParser>(), 
                c.Resolve<SlicerParserContext>()));
            // All slicer cache and slicer routes depend on this one shared instance to see each
            // other's definitions and slicers.
            container.Register(c => new SlicerParserContext()).AsSingleInstance();
            container.Register(c => new SlicerRelationRoute(c.Resolve<ExcelParserContext>(),
                c.Resolve<WorksheetRelationshipsContext>(), 
                c.Resolve<SlicerParserContext>(), 
                c.Resolve<SlicersParser>()));
            container.Register(c => new SlicerRoute(c.Resolve<SlicerParserContext>(), c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new SlicersDispatcherConfiguration(c));
            container.Register(c => new SlicersParser(c.Resolve<Core.Services.IFileService>(), c.Resolve<Core.Parser.DispatchingParserService>(),
                c.Resolve<SlicersDispatcherConfiguration>(), c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>()));
            // Taking the container breaks the cycle between this configuration and
            // SlicersDispatchRoute, which needs it in its constructor.
            container.Register(c => new SlicersDispatchConfiguration(c));
            container.Register(c => new SlicersDispatchRoute(c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<Core.Services.ActiveDispatchRoutesService>(), c.Resolve<SlicersDispatchConfiguration>()));
        }
    }
}
