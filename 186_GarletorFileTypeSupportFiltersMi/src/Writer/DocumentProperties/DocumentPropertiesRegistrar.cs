/*
 * Registers the PowerPoint document-property writer types in the container, building each one from
 * instances the container resolves.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties
{
    internal static class DocumentPropertiesRegistrar
    {
        public static void Register(Container container)
        {
            // Registered with AsSingleInstance, so the route that collects property paragraph
            // units and both property writers resolve the same context object. The writers can
            // only see units that the route has stored in that shared instance.
            container.Register(c => new DocumentPropertiesWriterContext()).AsSingleInstance();
            container.Register(c => new DocumentPropertyParagraphUnitRoute(c.Resolve<DocumentPropertiesWriterContext>()));
            container.Register(c => new SummaryPropertiesWriter(c.Resolve<DocumentPropertiesWriterContext>(), c.Resolve<PowerPointWriterContext>(), c.Resolve<Core.DocumentProperties.SummaryPropertiesWriterService>()));
            container.Register(c => new CustomPropertiesWriter(c.Resolve<DocumentPropertiesWriterContext>(), c.Resolve<PowerPointWriterContext>(), c.Resolve<Core.DocumentProperties.CustomPropertiesWriterService>()));
        }
    }
}
