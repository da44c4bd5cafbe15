/*
 * Registers a container factory that builds the writer for the package's content-types part,
 * resolving its two writer contexts plus the file and XML document services from the same
 * container each time the factory runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ContentTypes
{
    internal static class ContentTypesRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new ContentTypesWriter(
                c.Resolve<PowerPointWriterContext>(),
                c.Resolve<PresentationWriterContext>(),
                c.Resolve<Core.Services.IFileService>(),
                c.Resolve<Core.Services.IXmlDocumentService>()));
        }
    }
}
