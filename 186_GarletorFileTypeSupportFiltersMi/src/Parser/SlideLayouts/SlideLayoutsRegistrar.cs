/*
 * Registers the slide layout parser, its context, its routes and its dispatch configurations with
 * the container as factory delegates. The parser and the routes get their collaborators by
 * resolving them from the same container. Each dispatch configuration instead receives the
 * container itself and resolves its routes later, on demand.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal static class SlideLayoutsRegistrar
    {
        public static void Register(Container container)
        {
            // The parser is given the layout dispatcher configuration, file service, dispatching
            // parser service, progress tracker and content locator, alongside the template and
            // master contexts.
            container.Register<SlideLayoutParser>(c => new SlideLayoutParser(c.Resolve<SlideTemplatesContext>(), c.Resolve<SlideMasterContext>(), c.Resolve<SlideLayoutDispatcherConfiguration>(), c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<ProgressTracker>(), c.Resolve<SlideContentLocator>()));
            // Registered as a single instance, so SlideLayoutRoute reads its layout id from the
            // same context object that every other resolver of SlideLayoutContext receives.
            container.Register<SlideLayoutContext>(c => new SlideLayoutContext()).AsSingleInstance();
            container.Register(c => new SlideLayoutDispatcherConfiguration(c));
            container.Register(c => new SlideLayoutDispatchConfiguration(c));
            container.Register(c => new SlideLayoutDispatchRoute(c.Resolve<SlideLayoutDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
            container.Register(c => new SlideLayoutShapeDispatchRoute(c.Resolve<SlideLayoutShapeDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
            container.Register(c => new SlideLayoutShapeDispatchConfiguration(c));
            container.Register(c => new SlideLayoutShapeRoute(c.Resolve<DrawingContext>(), c.Resolve<SlideContentLocator>(), c.Resolve<IllustrationPositionSetter>()));
            container.Register(c => new SlideLayoutTextBodyDispatchConfiguration(c));
            container.Register(c => new SlideLayoutTextBodyDispatchRoute(c.Resolve<SlideLayoutTextBodyDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
            // Arguments are passed in the order of the SlideLayoutRoute constructor: master
            // context, templates context, layout context, then the content visitor.
            container.Register<SlideLayoutRoute>(c => new SlideLayoutRoute(c.Resolve<SlideMasterContext>(), c.Resolve<SlideTemplatesContext>(), c.Resolve<SlideLayoutContext>(), c.Resolve<SlideContentVisitor>()));
        }
    }
}
