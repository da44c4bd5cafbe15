/*
 * Registers the user shapes writer's types in the container: the shared context, the dispatcher
 * configuration, the namespace and paragraph unit routes, and the two archive part writers.
 * Constructor arguments are resolved from the container whenever a factory runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal static class UserShapesRegistrar
    {
        public static void Register(Container container)
        {
            // Registered as a single instance so that the paragraph unit route, which sets the
            // flag, and both writers, which read the flag and paths, work on the same context.
            container.Register(c => new UserShapesWriterContext()).AsSingleInstance();
            container.Register(c => new UserShapesDispatcherConfiguration(c));
            container.Register(c => new UserShapesNamespaceRoute(c.Resolve<DrawingTextFileNamespacesService>()));

            container.Register(c => new UserShapesWriter(
                c.Resolve<UserShapesWriterContext>(), 
                c.Resolve<DrawingTextFileWriter>(),
                c.Resolve<UserShapesDispatcherConfiguration>()));

            container.Register(c => new UserShapesParagraphUnitRoute(
                c.Resolve<DrawingTextWriterContext>(), 
                c.Resolve<UserShapesWriterContext>()));
            
            container.Register(c => new UserShapesRelationshipsWriter(
                c.Resolve<UserShapesWriterContext>(), 
                c.Resolve<IllustrationRelationshipWriterService>()));
        }
    }
}
