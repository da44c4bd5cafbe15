/*
 * Registers the field parsing routes, their dispatch configuration and the shared field context in
 * the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    internal static class FieldsRegistrar
    {
        public static void Register(Container container)
        {
            // It is a single instance, so FieldRoute, FieldTextRoute and CollectFieldEntitiesRoute
            // all read and write the same CurrentField and entity list. Separate instances would
            // split the field started on the start tag from the text and entities gathered for it.
            container.Register(c => new FieldParserContext()).AsSingleInstance();

            container.Register(c =>
                    new FieldDispatchRoute(c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                        c.Resolve<FieldDispatchConfiguration>(), c.Resolve<SlideContentLocation.SlideContentLocator>()));

            // The configuration is handed the container, so its routes are resolved on its first
            // Routes call.
            container.Register(c => new FieldDispatchConfiguration(c));

            container.Register(c => new FieldRoute(c.Resolve<FieldParserContext>(),
                c.Resolve<Core.Context.DrawingML.DrawingTextContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));

            container.Register(c => new FieldTextRoute(c.Resolve<Core.Context.EntityScopeContext>(),
                c.Resolve<FieldParserContext>(), c.Resolve<PptxTextConversionService>()));

            container.Register(c => new CollectFieldEntitiesRoute(c.Resolve<FieldParserContext>()));
        }
    }
}
