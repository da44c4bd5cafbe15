/*
 * Registers the slide-master writing components with the container as factory delegates that
 * resolve their dependencies when they are built. The writer context is the only registration in
 * this file marked as a single instance. As a result, the paragraph-unit route that sets its flag,
 * the writer that reads that flag and the relationship writer that reads its paths all work on one
 * shared context object.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
    internal static class SlideMastersRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new SlideMastersWriterContext()).AsSingleInstance();
            // All four dependencies of the writer must be resolvable from the container when the
            // writer itself is resolved.
            container.Register(c => new SlideMastersWriter(
                c.Resolve<SlideMastersWriterContext>(),
                c.Resolve<SlideMasterDispatcherConfiguration>(),
                c.Resolve<DrawingTextFileWriter>(),
                c.Resolve<Core.Services.FontMappingRulesInterpreter>()));

            // The configuration receives the resolving container c itself rather than
            // already-resolved routes.
            container.Register(c => new SlideMasterDispatcherConfiguration(c));

            container.Register(c => new SlideMasterParagraphUnitRoute(
                c.Resolve<DrawingTextWriterContext>(),
                c.Resolve<SlideMastersWriterContext>()));

            container.Register(c => new SlideMasterFallbackWriterRoute(
                c.Resolve<DrawingTextFallbackWriterService>()));

            container.Register(c => new SlideMasterNamespacesRoute(c.Resolve<DrawingTextFileNamespacesService>()));

            container.Register(c => new SlideMasterTextWriterRoute(c.Resolve<DrawingTextWriterService>()));

            // These two routes are also resolved by the slide-layout dispatcher configuration, so
            // these registrations serve both part kinds.
            container.Register(c => new PlaceholderShapeRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<PowerPointWriterContext>()));

            container.Register(c => new ListLevelParagraphPropertiesRoute(
                c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<DrawingTextDirectionalitySetter>(),
                c.Resolve<DrawingTextWriterContext>()));

            container.Register(c => new SlideMasterRelationshipWriter(
                c.Resolve<SlideMastersWriterContext>(),
                c.Resolve<IllustrationRelationshipWriterService>()));
        }
    }
}
