/*
 * Registers the diagram writer components with the container. Each factory resolves its
 * dependencies from the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal static class DiagramsRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new DiagramDataFilesWriter(
                        c.Resolve<DiagramWriterContext>(),
                        c.Resolve<DrawingTextFileWriter>(),
                        c.Resolve<DiagramDispatcherConfiguration>()));

            // The container itself is passed in, so the configuration can resolve its routes
            // later, when Configure runs.
            container.Register(c => new DiagramDispatcherConfiguration(c));

            container.Register(c => new DiagramParagraphUnitRoute(
                c.Resolve<DrawingTextWriterContext>()));

            // This is the only registration here marked as a single instance. Because of it,
            // DiagramDataFilesWriter and DiagramRelationshipsWriter read the same path list.
            container.Register(c => new DiagramWriterContext()).AsSingleInstance();

            container.Register(c => new DataFileNamespaceRoute(c.Resolve<DrawingTextFileNamespacesService>()));

            container.Register(c => new DiagramRelationshipsWriter(
                        c.Resolve<DiagramWriterContext>(),
                        c.Resolve<IllustrationRelationshipWriterService>()));
        }
    }
}
