/*
 * Wires the embedded-file types into the container. The context is registered with
 * AsSingleInstance, and both the route that records paths and EmbeddedFilesWriter resolve it, so
 * the writer can see what the route recorded.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles
{
    internal static class EmbeddedFilesRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new EmbeddedFilesWriterContext()).AsSingleInstance();
            container.Register(c => new EmbeddedFileParagraphUnitRoute(c.Resolve<EmbeddedFilesWriterContext>()));
            // The reporter is passed as the Resolve method group rather than as a resolved
            // instance, so it is resolved only when EmbeddedFilesWriter invokes the delegate.
            container.Register(c => 
                new EmbeddedFilesWriter(c.Resolve<PowerPointWriterContext>(), 
                    c.Resolve<EmbeddedFilesWriterContext>(), 
                    c.Resolve<Core.Services.IFileService>(),
                    c.Resolve<Core.Services.MessageReporterService>));
        }
    }
}
