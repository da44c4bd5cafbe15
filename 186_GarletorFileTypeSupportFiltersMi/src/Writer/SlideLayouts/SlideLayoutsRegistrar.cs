/*
 * Registers the slide layout writer, its context, its dispatcher configuration, its routes and its
 * relationship writer as container factories. SlideLayoutsWriterContext is the single-instance
 * registration, and both the writer and the paragraph unit route take it. Most routes are built
 * from drawing-text services resolved from the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal static class SlideLayoutsRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new SlideLayoutsWriterContext()).AsSingleInstance();
            container.Register(c => new SlideLayoutsWriter(c.Resolve<SlideLayoutsWriterContext>(), c.Resolve<SlideLayoutDispatcherConfiguration>(), c.Resolve<DrawingTextFileWriter>(), c.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.FontMappingRulesInterpreter>()));
            // Receives the container and resolves its routes later.
            container.Register(c => new SlideLayoutDispatcherConfiguration(c));
            container.Register(c => new SlideLayoutParagraphUnitRoute(c.Resolve<DrawingTextWriterContext>(), c.Resolve<SlideLayoutsWriterContext>()));
            container.Register(c => new SlideLayoutFallbackWriterRoute(c.Resolve<DrawingTextFallbackWriterService>()));
            container.Register(c => new SlideLayoutNamespacesRoute(c.Resolve<DrawingTextFileNamespacesService>()));
            container.Register(c => new SlideLayoutTextWriterRoute(c.Resolve<DrawingTextWriterService>()));
            // The placeholder shape route comes from the SlideMasters namespace and is registered
            // here for slide layouts as well.
            container.Register(c => new SlideMasters.PlaceholderShapeRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<PowerPointWriterContext>()));
            container.Register(c => new SlideLayoutRelationshipWriter(c.Resolve<SlideLayoutsWriterContext>(), c.Resolve<Hyperlinks.IllustrationRelationshipWriterService>()));
        }
    }
}
