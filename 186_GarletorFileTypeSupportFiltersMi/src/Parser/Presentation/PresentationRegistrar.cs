/*
 * Registers the presentation-part parser in the dependency container. It covers two shared state
 * holders, the dispatch configurations and routes for presentation and section markup, the parser
 * that drives them, and the section pre-processing routes. Each registration is a factory lambda,
 * and dependencies are looked up inside it rather than at registration. The presentation and
 * section contexts are single instances, so routes that handle different elements of the markup
 * share the slide and section data they build up.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal static class PresentationRegistrar
    {
        public static void Register(Container container)
        {
            // These are single instances so that every route resolving them reads and writes the
            // same object. SectionRoute sets CurrentSection on the one SectionContext and
            // SectionSlideIdRoute appends slide ids to that same section, which only works if both
            // receive the same instance.
            container.Register(c => new PresentationContext()).AsSingleInstance();
            container.Register(c => new SectionContext()).AsSingleInstance();
            // The dispatch configurations receive the container itself rather than their routes.
            // SectionDispatchConfiguration lists SectionDispatchRoute, which in turn needs that
            // configuration, so the list has to be resolved later, on first use, and not while the
            // configuration is being built.
            container.Register(c => new PresentationDispatchConfiguration(c));
            container.Register(c => new SectionDispatchConfiguration(c));
            container.Register(c => new PresentationDispatchRoute(
                                        c.Resolve<PresentationDispatchConfiguration>(),
                                        c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new SectionDispatchRoute(
                                        c.Resolve<SectionDispatchConfiguration>(),
                                        c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
                                        
            // The slide id and the slide, handout and notes master routes all work through the
            // shared PresentationContext; the three master routes also take the relationships file
            // processor.
            container.Register(c => new SlideIdRoute(
                                        c.Resolve<Core.Context.EntityScopeContext>(),
                                        c.Resolve<Context.PowerPointParserContext>(),
                                        c.Resolve<PresentationContext>()));
            container.Register(c => new SlideMasterIdRoute(
                c.Resolve<PresentationContext>(),
                c.Resolve<Context.PowerPointParserContext>(),
                c.Resolve<Core.Relationships.RelationshipsFileProcessor>()
                ));

            container.Register(c => new HandoutMasterIdRoute(c.Resolve<PresentationContext>(), c.Resolve<Context.PowerPointParserContext>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>()
                ));

            container.Register(c => new NotesMasterIdRoute(c.Resolve<PresentationContext>(), c.Resolve<Context.PowerPointParserContext>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>()
            ));
            container.Register(c => new SectionRoute(c.Resolve<SectionContext>(), c.Resolve<Common.Text.PptxTextConversionService>()));
            container.Register(c => new SectionSlideIdRoute(c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<SectionContext>(), c.Resolve<PresentationContext>()));

            container.Register(c => new PresentationPathIdentifier(
                                        c.Resolve<Context.PowerPointParserContext>(),
                                        c.Resolve<Core.Relationships.RelationshipsFileProcessor>()));
            container.Register(c => new PresentationParser(
                                        c.Resolve<Context.PowerPointParserContext>(),
                                        c.Resolve<Core.Services.IFileService>(),
                                        c.Resolve<Core.Parser.DispatchingParserService>(),
                                        c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>()));

            container.Register(c => new StoreDefaultTextStylesDispatchConfiguration(c));
            container.Register(c => new StoreDefaultTextStylesDispatchRoute(c.Resolve<StoreDefaultTextStylesDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new StoreDefaultTextStylesEntityRoute(c.Resolve<PresentationContext>()));
            container.Register(c => new StoreDefaultTextStylesEntitiesRoute(c.Resolve<PresentationContext>()));
            
            // The content handler is passed as the method group
            // c.Resolve<IBilingualContentHandler>, converted to a Func. The handler is therefore
            // looked up each time ProcessSectionRoute emits a section name rather than when the
            // route is built.
            container.Register(c => new ProcessSectionRoute(
                                        c.Resolve<Core.Context.ContextInfoContext>(),
                                        c.Resolve<Core.Services.GarletorFrameworkService>(),
                                        c.Resolve<Framework.BilingualApi.IBilingualContentHandler>));
            container.Register(c=>new SectionStructureInfoPreProcessRoute(c.Resolve<Core.Services.ContextInfoService>()));
            container.Register(c=>new SectionStructureInfoPostProcessRoute(c.Resolve<Core.Services.ContextInfoService>()));
        }
    }
}
