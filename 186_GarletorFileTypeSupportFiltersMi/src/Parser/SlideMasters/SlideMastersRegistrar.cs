/*
 * Registers container factories for the slide master parser and for the configurations, dispatch
 * routes and routes it relies on. Each factory is a lambda that resolves its dependencies only
 * when its own type is requested. Registration order therefore need not follow dependency order:
 * SlideMasterDispatchRoute is registered before the SlideMasterDispatchConfiguration it resolves.
 * SlideMasterContext is the one registration here marked single-instance, so SlideLayoutIdRoute
 * and MasterTextStyleRoute are given the same master context object.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
    static class SlideMastersRegistrar
    {
        public static void Register(Container container)
        {
            // The parser takes nine dependencies, all resolved from the container when the parser
            // is created. Its dispatcher configuration and theme parser are both registered
            // further down in this method.
            container.Register(c => new SlideMastersParser(
                    c.Resolve<PresentationContext>(),
                    c.Resolve<SlideTemplatesContext>(),
                    c.Resolve<SlideMasterDispatcherConfiguration>(),
                    c.Resolve<IFileService>(),
                    c.Resolve<MasterThemeParser>(),
                    c.Resolve<SlideContentLocator>(),
                    c.Resolve<DispatchingParserService>(),
                    c.Resolve<ProgressTracker>(),
                    c.Resolve<PowerPointParserContext>()
                ));
            
            // Core.Relationships is written as a partial namespace because no using directive
            // imports it.
            container.Register(c => new MasterThemeParser(c.Resolve<ThemeParser>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>()));

            container.Register(c => new SlideMasterDispatcherConfiguration(c));

            // Each dispatch route here receives its own route configuration together with the
            // shared active-dispatch service, the same pairing SlideLayoutDispatchRoute uses.
            container.Register(c => new SlideMasterDispatchRoute(c.Resolve<SlideMasterDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));

            container.Register(c => new SlideMasterDispatchConfiguration(c));

            // Single-instance, so every route that resolves the master context reads and writes
            // the same state.
            container.Register(c => new SlideMasterContext()).AsSingleInstance();

            // MASTER TEXTSTYLES
            container.Register(c => new MasterTextBodyDispatchConfiguration(c));

            // Nested text bodies under the master text styles get their own dispatch configuration
            // and route, following the same configuration-plus-route pattern.
            container.Register(c => new MasterTextBodyDispatchRoute(c.Resolve<MasterTextBodyDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));

            container.Register(c => new SlideLayoutsListDispatchConfiguration(c));

            container.Register(c => new SlideLayoutsListDispatchRoute(
                    c.Resolve<SlideLayoutsListDispatchConfiguration>(),
                    c.Resolve<ActiveDispatchRoutesService>()
                ));

            container.Register(c => new SlideLayoutIdRoute(c.Resolve<SlideMasterContext>()));

            container.Register(c => new SlideMasterRoute(c.Resolve<SlideTemplatesProcessor>()));

            container.Register(c => new MasterTextStylesDispatchConfiguration(c));

            container.Register(c => new MasterTextStylesDispatchRoute(c.Resolve<MasterTextStylesDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));

            container.Register(c => new MasterTextStyleRoute(
                c.Resolve<SlideMasterContext>(),
                c.Resolve<SlideTemplatesContext>(),
                c.Resolve<DrawingFormattingContext>()));

            container.Register(c => new ColorSchemeMapRoute(c.Resolve<ThemeContext>()));
        }
    }
}
