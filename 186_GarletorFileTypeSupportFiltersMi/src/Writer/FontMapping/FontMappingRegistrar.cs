/*
 * Registers three font-mapping types: a route that captures font child elements, a route that
 * feeds run-property elements to the consumer, and the consumer itself. The consumer writes
 * through DrawingTextWriterContext and updates mappings through FontMappingService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping
{
    internal static class FontMappingRegistrar
    {
        public static void Register(Container container)
        {
            // This route and PowerPointFontMappingConsumer both resolve FontMappingContext. The
            // consumer sets the CurrentDrawingFont that this route fills, so both need the same
            // context instance.
            container.Register(c => new FontMappingStyleFontRoute(
                c.Resolve<DispatchContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<FontMappingContext>()));
            container.Register(c => new FontMappingDefaultRunPropertiesRoute(
                c.Resolve<PowerPointFontMappingConsumer>(),
                c.Resolve<DispatchContext>()));
             container.Register(c => new PowerPointFontMappingConsumer(
                c.Resolve<FontMappingContext>(),
                c.Resolve<DrawingTextWriterContext>(),
                c.Resolve<PowerPointWriterContext>(),
                c.Resolve<FontMappingService>()));
        }
    }
}
