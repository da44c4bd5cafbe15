/*
 * Registers container factories for the embedded-file processor and the embedded-object route.
 * Each factory resolves its dependencies from the container it receives when that type is
 * requested.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles
{
    internal static class EmbeddedFilesRegistrar
    {
        public static void Register(Container container)
        {
            // IBilingualContentHandler is passed as the method group
            // c.Resolve<IBilingualContentHandler>, not as a call. The processor therefore receives
            // a delegate, and the handler is resolved only when that delegate runs.
            container.Register(c => new EmbeddedFileProcessor(
                c.Resolve<IPublishSubContent>(),
                c.Resolve<IFileService>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<IBilingualContentHandler>));

            container.Register(c => new EmbeddedObjectRoute(
                c.Resolve<DrawingContext>(),
                c.Resolve<RelationshipsFileProcessor>(),
                c.Resolve<SlideContentLocator>()));
        }
    }
}
