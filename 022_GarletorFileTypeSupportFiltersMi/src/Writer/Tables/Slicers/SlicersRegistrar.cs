/*
 * Registers the slicer writer components in the container. Each route receives its context objects
 * when it is resolved. The two dispatcher configurations take the container itself and resolve
 * their routes only when Configure runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers
{
    static class SlicersRegistrar
    {
        public static void Register(Core.Infrastructure.Container container)
        {
            // A single instance, so the paragraph unit route that records slicers and the routes
            // and writer that later write them share the same recorded data and markup writer.
            container.Register(c => new SlicersWriterContext()).AsSingleInstance();
            container.Register(c => new TableSlicerParagraphUnitRoute(c.Resolve<SlicersWriterContext>(), c.Resolve<ParagraphUnitTextExtractor>()));
            container.Register(c => new SlicersDispatcherConfiguration(c));
            container.Register(c => new SlicerRoute(c.Resolve<DispatchContext>(), c.Resolve<SlicersWriterContext>()));
            container.Register(c => new SlicerCacheDispatcherConfiguration(c));
            container.Register(c => new SlicerCacheDefinitionRoute(c.Resolve<DispatchContext>(), c.Resolve<SlicersWriterContext>(), c.Resolve<PivotTableWriterContext>()));
            container.Register(c => new TableSlicersWriter(c.Resolve<ExcelWriterContext>(),
                c.Resolve<SlicersWriterContext>(), c.Resolve<SlicersDispatcherConfiguration>(),
                c.Resolve<Core.Infrastructure.TargetFileWriter>(), c.Resolve<SlicerCacheDispatcherConfiguration>()));
            container.Register(c => new SlicersFallbackWriterRoute(c.Resolve<DispatchContext>(), c.Resolve<SlicersWriterContext>()));
        }
    }
}
