/*
 * Registers the handout master writing pipeline: a shared HandoutMastersWriterContext, the writer
 * that rewrites handout master files, its dispatcher configuration, and the routes and
 * relationship writer it draws on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal static class HandoutMastersRegistrar
    {
        public static void Register(Container container)
        {
            // Three registrations resolve this context: the paragraph unit route, the writer and
            // the relationship writer. AsSingleInstance lets them share the paths and flag it
            // holds.
            container.Register(c => new HandoutMastersWriterContext()).AsSingleInstance();
            container.Register(c => new HandoutMastersWriter(
                c.Resolve<HandoutMastersWriterContext>(),
                c.Resolve<DrawingTextFileWriter>(),
                c.Resolve<HandoutMasterDispatcherConfiguration>(),
                c.Resolve<Core.Services.FontMappingRulesInterpreter>()
                ));
            // The configuration receives the container itself rather than already resolved routes.
            container.Register(c => new HandoutMasterDispatcherConfiguration(c));
               
            container.Register(c => new HandoutMasterParagraphUnitRoute(
                c.Resolve<DrawingTextWriterContext>(),
                c.Resolve<HandoutMastersWriterContext>()
                ));

            // The fallback, text and namespace routes each wrap a single service from the Drawings
            // namespace.
            container.Register(c => new HandoutMasterFallbackWriterRoute(
                c.Resolve<DrawingTextFallbackWriterService>()
                ));

            container.Register(c => new HandoutMasterTextWriterRoute(
                c.Resolve<DrawingTextWriterService>()
                ));

            container.Register(c => new HandoutMasterNamespaceRoute(
                c.Resolve<DrawingTextFileNamespacesService>()
                ));

            container.Register(c => new PlaceholderShapeRoute(
                c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<DrawingTextWriterContext>(),
                c.Resolve<PowerPointWriterContext>()));

            // The relationship writer is built on the same handout master context the writer uses
            // for its path list.
            container.Register(c => new HandoutMasterRelationshipWriter(
               c.Resolve<HandoutMastersWriterContext>(),
               c.Resolve<Hyperlinks.IllustrationRelationshipWriterService>()
               ));
        }
    }
}
