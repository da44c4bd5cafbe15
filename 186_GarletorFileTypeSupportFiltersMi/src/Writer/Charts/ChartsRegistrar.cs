/*
 * Registers the chart writer's types in the container: the dispatcher configuration, the namespace
 * and paragraph unit routes, the shared context and the two archive part writers. Constructor
 * arguments are resolved from the container each time a factory runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts
{
    internal static class ChartsRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new ChartDispatcherConfiguration(c));

            container.Register(c => new ChartNamespaceRoute(c.Resolve<DrawingTextFileNamespacesService>()));
            container.Register(c => new ChartParagraphUnitRoute(c.Resolve<DrawingTextWriterContext>(), c.Resolve<ChartsWriterContext>()));

            // Registered as a single instance so that ChartParagraphUnitRoute, which sets the
            // flag, and both writers, which read the flag and paths, share one context.
            container.Register(c => new ChartsWriterContext()).AsSingleInstance();
            container.Register(c => new ChartsWriter(c.Resolve<ChartsWriterContext>(), c.Resolve<DrawingTextFileWriter>(), c.Resolve<ChartDispatcherConfiguration>()));
            container.Register(c => new ChartRelationshipsWriter(c.Resolve<ChartsWriterContext>(), c.Resolve<IllustrationRelationshipWriterService>()));
        }
    }
}
