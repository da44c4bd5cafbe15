/*
 * Registers the writer's drawing text and table services in the dependency container, each built
 * by a factory that resolves its dependencies from the container. Only the two context objects are
 * registered as single instances, so every service that resolves one of them gets the same object.
 * The other registrations do not take that option.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    /// <summary>
    /// Registers the services that write the drawing text of the parts (slides, masters, layouts,
    /// notes, charts, diagrams) and the table routes. The drawing text and table state is shared
    /// by all the routes writing one part.
    /// </summary>
    internal static class DrawingsRegistrar
    {
        public static void Register(Container container)
        {
            // The text file writer, the namespace service, the text writer service, the fallback
            // writer and the table grid and text run routes all receive this one object. The
            // current paragraph unit and markup writer that one of them sets up are therefore the
            // ones the others see.
            container.Register(c => new DrawingTextWriterContext()).AsSingleInstance();
            container.Register(c => new DrawingTextFileWriter(c.Resolve<PowerPointWriterContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<TargetFileWriter>()));
            container.Register(c => new DrawingTextFileNamespacesService(c.Resolve<DispatchContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<XmlNamespaceService>()));
            container.Register(c => new DrawingTextDirectionalitySetter(c.Resolve<PowerPointWriterContext>(), c.Resolve<EntityScopeContext>()));
            container.Register(c => new DrawingTextRunWriter(c.Resolve<PptxTextConversionService>(), c.Resolve<FontMappingService>()));
            container.Register(c => new DrawingTextWriterService(c.Resolve<DispatchContext>(), c.Resolve<DrawingTextWriterContext>(),
                c.Resolve<PowerPointWriterContext>(), c.Resolve<ActiveContentParagraphService>(), c.Resolve<DrawingTextRunWriter>(),
                c.Resolve<DrawingTextDirectionalitySetter>(), c.Resolve<ParseStringToEntitiesService>()));
            container.Register(c => new DrawingTextFallbackWriterService(c.Resolve<DispatchContext>(), c.Resolve<DrawingTextWriterContext>()));

            // Shared in the same way by the table grid, table paragraph properties, table text run
            // and table routes, so they read and write a single table state.
            container.Register(c => new TableWriterContext()).AsSingleInstance();
            container.Register(c => new TablePropertiesRoute(c.Resolve<TableWriterService>()));
            container.Register(c => new TableGridRoute(c.Resolve<TableWriterContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<PowerPointWriterContext>()));
            container.Register(c => new TableParagraphPropertiesRoute(c.Resolve<PowerPointWriterContext>(), c.Resolve<TableWriterContext>(), c.Resolve<EntityScopeContext>()));
            container.Register(c => new TableTextRunRoute(c.Resolve<PowerPointWriterContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<TableWriterContext>(), c.Resolve<EntityScopeContext>()));
            container.Register(c => new TableRoute(c.Resolve<TableWriterContext>()));
        }
    }
}
