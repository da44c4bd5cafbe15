/*
 * Builds the dependency container that the Office filters start from. Configure makes a new
 * container and fills it through Register, which runs five groups of registrations: contexts,
 * infrastructure, DrawingML routes, DrawingML services and document properties. Each registration
 * is a factory lambda, so the Resolve calls inside it run only when the container builds that
 * object. A type that no group here registers, such as GarletorFrameworkService,
 * ActiveDispatchRoutesService or ProgressTracker, must therefore be in the container before
 * anything that needs it is resolved. The contexts and the tag pair merger are marked single
 * instance, so every route and service that resolves one of them works on the same state.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core
{
    /// <summary>
    /// Registers the services the Office filters share: the dispatch and scope contexts, the file,
    /// XML and relationship services, the DrawingML text routes and formatting, the theme, font
    /// mapping and document property services. The contexts and the services that keep state for
    /// the part being read or written are single instances of the container.
    ///
    /// What the host of a conversion gives is registered by the filter's parser or writer: the
    /// framework service over its item factory, the content handler, the common settings, the
    /// font mapping settings, the message reporter, the output file properties and the progress
    /// reporter; the filter registers its own entity naming (Func&lt;Entity, string&gt;), text
    /// conversion and special character conversion.
    /// </summary>
    internal static class CoreRegistrar
    {
        /// <summary>
        /// A new container with the shared services, for a filter to extend with its own.
        /// </summary>
        public static Container Configure()
        {
            // Each call makes a separate container, so the single-instance contexts resolved
            // through it are its own and are not shared with another container.
            var container = new Container();
            Register(container);
            return container;
        }

        /// <summary>
        /// This is public so that a filter which holds its own container can add the shared
        /// registrations to it; Configure is just this call on a fresh container.
        /// </summary>
        public static void Register(Container container)
        {
            // The groups only add factories and resolve nothing, so their order does not decide
            // which dependencies exist when an object is later built.
            RegisterContexts(container);
            RegisterInfrastructure(container);
            RegisterDrawingMLRoutes(container);
            RegisterDrawingMLServices(container);
            RegisterDocumentProperties(container);
        }

        private static void RegisterContexts(Container container)
        {
            // As a single instance, the scope route built below and every other service that
            // resolves this context read and change one stack of open scopes.
            container.Register(c => new EntityScopeContext()).AsSingleInstance();
            container.Register(c => new DispatchContext()).AsSingleInstance();
            container.Register(c => new ContextInfoContext()).AsSingleInstance();
            container.Register(c => new SharedContext()).AsSingleInstance();
            container.Register(c => new RelationshipsContext()).AsSingleInstance();
            container.Register(c => new ThemeContext()).AsSingleInstance();
            // The theme paths list lives in this single context, so ThemeWriterService, which is
            // built with it, works on the same list as anything else that resolves the context.
            container.Register(c => new ThemeWriterContext()).AsSingleInstance();
            container.Register(c => new DrawingFormattingContext()).AsSingleInstance();
            container.Register(c => new DrawingTextContext()).AsSingleInstance();
            container.Register(c => new FontMappingContext()).AsSingleInstance();
        }

        private static void RegisterInfrastructure(Container container)
        {
            // This is registered under the interface, which is the type every factory in this
            // class asks for.
            container.Register<IFileService>(c => new FileService());
            container.Register<IXmlDocumentService>(c => new XmlDocumentService(c.Resolve<IFileService>()));
            // The processor gets the single RelationshipsContext, so the relationships it handles
            // are kept where every other resolver of that context finds them.
            container.Register(c => new RelationshipsFileProcessor(c.Resolve<IFileService>(), c.Resolve<IXmlDocumentService>(), c.Resolve<RelationshipsContext>()));
            container.Register(c => new DispatchingParserService());
            container.Register(c => new TargetFileWriter(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>()));
            container.Register(c => new ArchiveContentCopier(c.Resolve<IFileService>()));
            container.Register(c => new XmlNamespaceService());
            container.Register(c => new ParseStringToEntitiesService());
            container.Register(c => new ParseFileToEntitiesService(c.Resolve<IFileService>(), c.Resolve<ParseStringToEntitiesService>()));
            container.Register(c => new EntityConversionService());
            // Func<Entity, string> is the filter's own entity naming, which Register never adds.
            // The scope route is built with it and with the single EntityScopeContext, whose
            // IsInScope and HasParents compare scope names as strings.
            container.Register(c => new ScopeContextRoute(c.Resolve<Func<Entity, string>>(), c.Resolve<EntityScopeContext>()));
            container.Register(c => new DispatchRoute(c.Resolve<ActiveDispatchRoutesService>()));
            container.Register(c => new ContextInfoService(c.Resolve<ContextInfoContext>(), c.Resolve<GarletorFrameworkService>()));
            // The service gets a delegate rather than the output file properties themselves, so it
            // obtains them only when it invokes the delegate, not when it is constructed.
            container.Register(c => new ActiveContentParagraphService(c.Resolve<Func<Garletor.FileTypeSupport.Framework.NativeApi.INativeOutputFileProperties>>()));
            container.Register(c => new CommonTextExtractorVisitor());
            container.Register(c => new ParagraphUnitTextExtractor(c.Resolve<ActiveContentParagraphService>(), c.Resolve<CommonTextExtractorVisitor>(), c.Resolve<ITextConversionService>()));
            // The content handler also arrives as a delegate and is obtained on invocation;
            // ITextConversionService comes from the filter's own registrations.
            container.Register(c => new IllustrationHyperlinkParagraphUnitService(c.Resolve<ContextInfoContext>(), c.Resolve<GarletorFrameworkService>(),
                c.Resolve<Func<Garletor.FileTypeSupport.Framework.BilingualApi.IBilingualContentHandler>>(), c.Resolve<ITextConversionService>()));
            container.Register(c => new SymbolFontConverter(c.Resolve<GarletorFrameworkService>()));
        }

        /// <summary>
        /// The routes that read DrawingML text: list styles, paragraph properties, runs, breaks
        /// and colors, with the configurations they switch to.
        /// </summary>
        private static void RegisterDrawingMLRoutes(Container container)
        {
            // Each dispatch configuration receives the container itself rather than routes that
            // are already built. Each dispatch route then gets ActiveDispatchRoutesService
            // together with its configuration. The same pairing repeats below for list levels,
            // stored paragraph properties, runs and breaks.
            container.Register(c => new TextListStylesDispatchConfiguration(c));
            container.Register(c => new TextListStylesDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TextListStylesDispatchConfiguration>()));
            container.Register(c => new ListLevelParagraphPropertiesDispatchConfiguration(c));
            container.Register(c => new ListLevelParagraphPropertiesDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ListLevelParagraphPropertiesDispatchConfiguration>()));
            // The default paragraph properties dispatch route is built with the list-level
            // configuration type, so it dispatches through the same configuration class as the
            // list-level route.
            container.Register(c => new DefaultParagraphPropertiesDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ListLevelParagraphPropertiesDispatchConfiguration>()));
            // These property routes and the color routes further down share the single
            // DrawingFormattingContext with DrawingFontNameService and the paragraph formatting
            // service.
            container.Register(c => new ListLevelParagraphPropertiesRoute(c.Resolve<DrawingFormattingContext>()));
            container.Register(c => new DefaultRunPropertiesRoute(c.Resolve<DrawingFormattingContext>()));
            container.Register(c => new StoreDrawingParagraphPropertiesDispatchConfiguration(c));
            container.Register(c => new StoreDrawingParagraphPropertiesDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StoreDrawingParagraphPropertiesDispatchConfiguration>()));
            container.Register(c => new StoreDrawingParagraphPropertiesRoute(c.Resolve<DrawingTextContext>(), c.Resolve<ActiveDispatchRoutesService>()));
            container.Register(c => new DrawingRunDispatchConfiguration(c));
            container.Register(c => new DrawingRunDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingRunDispatchConfiguration>()));
            // The run route gets the single tag pair merger, so tag pairs it builds for runs are
            // remembered by the same object that the paragraph route clears; the two converters
            // are the filter's own.
            container.Register(c => new DrawingRunRoute(c.Resolve<DrawingTextContext>(), c.Resolve<DrawingRunPropertiesTagPairMerger>(),
                c.Resolve<DrawingRunPropertiesEntityFilter>(), c.Resolve<ISpecialCharactersConvertor>(), c.Resolve<ITextConversionService>()));
            container.Register(c => new BreakDispatchConfiguration(c));
            container.Register(c => new BreakDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<BreakDispatchConfiguration>()));
            container.Register(c => new BreakRoute(c.Resolve<DrawingTextContext>(), c.Resolve<GarletorFrameworkService>()));
            container.Register(c => new SrgbColorRoute(c.Resolve<DrawingFormattingContext>()));
            // Among the color routes, only the scheme color route also gets ThemeContext, the same
            // single context that the color and font scheme extractors are built with.
            container.Register(c => new SchemeColorRoute(c.Resolve<DrawingFormattingContext>(), c.Resolve<ThemeContext>()));
            container.Register(c => new SystemColorRoute(c.Resolve<DrawingFormattingContext>()));
        }

        private static void RegisterDrawingMLServices(Container container)
        {
            // ISourceLanguageProvider is not registered by this class; resolving the font name
            // service fails unless the filter has added it.
            container.Register(c => new DrawingFontNameService(c.Resolve<ThemeContext>(), c.Resolve<DrawingFormattingContext>(), c.Resolve<ISourceLanguageProvider>()));
            container.Register(c => new DrawingRunFormattingService(c.Resolve<GarletorFrameworkService>(), c.Resolve<DrawingFontNameService>(), c.Resolve<ThemeContext>()));
            // One merger for the text being read: the paragraph route clears what it remembers of
            // the tag pairs built for the runs.
            container.Register(c => new DrawingRunPropertiesTagPairMerger(c.Resolve<DrawingRunFormattingService>())).AsSingleInstance();
            container.Register(c => new DrawingRunPropertiesEntityFilter(c.Resolve<ICommonSettingsProvider>()));
            container.Register(c => new DrawingTextParagraphFormattingService(c.Resolve<DrawingTextContext>(), c.Resolve<DrawingFormattingContext>(), c.Resolve<DrawingRunFormattingService>()));
            container.Register(c => new ThemeNamespaceProvider());
            container.Register(c => new ColorSchemeExtractor(c.Resolve<ThemeContext>()));
            container.Register(c => new FontSchemeExtractor(c.Resolve<ThemeContext>()));
            container.Register(c => new ThemeExtractor(c.Resolve<ThemeNamespaceProvider>(), c.Resolve<ColorSchemeExtractor>(), c.Resolve<FontSchemeExtractor>()));
            // The theme parser shares ThemeContext with the extractors and the DrawingML
            // formatting services. It needs a ProgressTracker that the filter supplies.
            container.Register(c => new ThemeParser(c.Resolve<ThemeContext>(), c.Resolve<IXmlDocumentService>(), c.Resolve<ThemeExtractor>(), c.Resolve<ProgressTracker>()));
            // The font mapping settings come through a delegate, so the interpreter obtains them
            // on invocation rather than at construction.
            container.Register(c => new FontMappingRulesInterpreter(c.Resolve<Func<Garletor.FileTypeSupport.Framework.Core.Settings.FontMappingSettings>>(),
                c.Resolve<ILanguageProvider>(), c.Resolve<FontMappingContext>()));
            container.Register(c => new FontMappingService(c.Resolve<ILanguageProvider>(), c.Resolve<FontMappingRulesInterpreter>()));
            container.Register(c => new ThemeWriterService(c.Resolve<ThemeWriterContext>(), c.Resolve<TargetFileWriter>(), c.Resolve<FontMappingService>()));
        }

        private static void RegisterDocumentProperties(Container container)
        {
            // Both property parsers below share one context info service type and report their
            // units to IDocumentPropertiesParserContext, which the filter registers.
            container.Register(c => new DocumentPropertyContextInfoService(c.Resolve<GarletorFrameworkService>()));
            container.Register(c => new SummaryPropertiesParserService(c.Resolve<IXmlDocumentService>(), c.Resolve<IFileService>(), c.Resolve<GarletorFrameworkService>(),
                c.Resolve<DocumentPropertyContextInfoService>(), c.Resolve<IDocumentPropertiesParserContext>()));
            container.Register(c => new CustomPropertiesParserService(c.Resolve<IXmlDocumentService>(), c.Resolve<IFileService>(), c.Resolve<GarletorFrameworkService>(),
                c.Resolve<DocumentPropertyContextInfoService>(), c.Resolve<IDocumentPropertiesParserContext>()));
            // The writers take ParagraphUnitTextExtractor, and with it the active content and text
            // conversion services it is built from.
            container.Register(c => new SummaryPropertiesWriterService(c.Resolve<IXmlDocumentService>(), c.Resolve<ParagraphUnitTextExtractor>()));
            container.Register(c => new CustomPropertiesWriterService(c.Resolve<IXmlDocumentService>(), c.Resolve<ParagraphUnitTextExtractor>()));
        }
    }
}
