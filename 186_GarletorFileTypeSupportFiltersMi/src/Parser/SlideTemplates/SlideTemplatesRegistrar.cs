/*
 * Registers the slide-template services in the dependency container. It builds the shared template
 * context, the default-text-styles dispatch pieces and the template processor.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

    internal static class SlideTemplatesRegistrar
    {
        public static void Register(Container container)
        {
            // Marked as a single instance so that each component resolving the context shares one
            // set of masters and layouts; the routes and the processor depend on seeing the same
            // registrations.
            container.Register(c => new SlideTemplatesContext()).AsSingleInstance();

            container.Register(c => new DefaultTextStylesDispatchConfiguration(c));
            container.Register(c => new DefaultTextStylesDispatcherConfiguration(c));
            // The route's formatting context and content locator are resolved from the container
            // when the route itself is resolved.
            container.Register(c => new DefaultTextStylesRoute(c.Resolve<DrawingFormattingContext>(), c.Resolve<SlideContentLocator>()));
            container.Register(c => new DefaultTextStylesDispatchRoute(c.Resolve<DefaultTextStylesDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));

            // The processor combines master, template and presentation state with the content
            // visitor, the layout parser, the relationships processor and the dispatcher
            // configuration registered above.
            container.Register(c => new SlideTemplatesProcessor(
                c.Resolve<SlideMasterContext>(),
                c.Resolve<SlideTemplatesContext>(),
                c.Resolve<PresentationContext>(),
                c.Resolve<SlideContentVisitor>(),
                c.Resolve<ContextInfoService>(),
                c.Resolve<SlideLayoutParser>(),
                c.Resolve<RelationshipsFileProcessor>(),
                c.Resolve<DefaultTextStylesDispatcherConfiguration>()));
        }
    }
}
