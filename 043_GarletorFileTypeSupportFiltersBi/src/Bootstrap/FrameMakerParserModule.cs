/*
 * Wires the FrameMaker bilingual parser into an Autofac container so that its sniffer, routes,
 * contexts, services and configurations are built with their constructor arguments supplied. Load
 * records the registrations in groups and creates no instances itself. Context classes, the
 * global-instance holder and the progress-reporting service are single instances, so every class
 * resolved from the same container that asks for one of them receives the same object and sees
 * what others stored in it. Routes, configurations and the other services are created anew for
 * each dependent. The framework's handler, factories and reporters are served through delegates
 * that read properties of the shared holder each time a consumer is resolved.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap
{
    using Autofac;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.DocumentProperties;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.ColorCatalog;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.FontCatalog;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.PgfCatalog;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Markers;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Rubi;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextInset;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.AutoNumberDefinition;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Elements;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ElementDefinitions;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Frames;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Math;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Markers;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Tables;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.TextInsets;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Variable;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Sniffer;

    /// <summary>
    /// The container built from this module supplies the constructor arguments of every route,
    /// context and service listed here. A type that one of these classes takes in its constructor
    /// must be registered here or in another module loaded into the same builder; otherwise Autofac
    /// cannot resolve the class, unless that parameter has a default value.
    /// </summary>
    internal class FrameMakerParserModule : Module
    {
        /// <summary>
        /// Autofac calls this while the container is being built. It only records registrations, so
        /// no constructor of a registered type runs until something is resolved.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Registered under its concrete type with Autofac's default per-dependency lifetime,
            // so each resolve of FrameMakerSniffer produces a new sniffer object.
            builder.RegisterType<FrameMakerSniffer>();

            // The calls below do not depend on each other's order. Autofac matches services to
            // registrations by type at resolve time, so order only matters where the same service
            // is registered more than once; there the later registration becomes the default.
            RegisterContext(builder);
            RegisterRoutesConfigurations(builder);
            RegisterParsingRoutes(builder);
            RegisterProcessingRoutes(builder);
            RegisterServices(builder);
            RegisterGlobalInstances(builder);
        }

        /// <summary>
        /// Exposes the framework-supplied output handler, factories and reporters through one
        /// shared holder. A class can therefore take these interfaces in its constructor without
        /// depending on the holder type.
        /// </summary>
        private void RegisterGlobalInstances(ContainerBuilder builder)
        {
            // SingleInstance is what makes the delegates below work. Every delegate resolves the
            // same holder object whose properties were filled in. With the default lifetime, each
            // delegate would get a newly constructed holder instead of the populated one.
            builder.RegisterType<GlobalInstancesContainerForParser>().SingleInstance();
            // This delegate registration has the default per-dependency lifetime, so the lambda
            // runs again for every consumer and reads Output as it is at that moment, not when the
            // container was built. A consumer keeps the reference it was given, so a later change
            // to the property does not reach objects already built. If Output is still null,
            // resolving IBilingualContentHandler fails, because Autofac rejects a null returned
            // from a registration delegate.
            builder.Register(c => c.Resolve<GlobalInstancesContainerForParser>().Output).As<IBilingualContentHandler>();
            // Same per-resolve pattern as Output. The item factory, properties factory, message
            // reporter and progress reporter below are each read from the shared holder when a
            // dependent is created.
            builder.Register(c => c.Resolve<GlobalInstancesContainerForParser>().ItemFactory).As<IDocumentItemFactory>();
            builder.Register(c => c.Resolve<GlobalInstancesContainerForParser>().PropertiesFactory).As<IPropertiesFactory>();
            builder.Register(c => c.Resolve<GlobalInstancesContainerForParser>().MessageReporter).As<IBilingualContentMessageReporter>();
            builder.Register(c => c.Resolve<GlobalInstancesContainerForParser>().ProgressReporter).As<IProgressReporter>();
        }

        /// <summary>
        /// Both configuration types use the default lifetime, so every class that depends on one
        /// gets its own new configuration object. Fields set on one instance are not visible
        /// through another.
        /// </summary>
        private void RegisterRoutesConfigurations(ContainerBuilder builder)
        {
            // Exposed only under the concrete type, so consumers must ask for
            // ParserRoutesConfiguration itself rather than an interface.
            builder.RegisterType<ParserRoutesConfiguration>();
            builder.RegisterType<MifModelProcessingConfiguration>();
        }

        /// <summary>
        /// Registers the shared state used during parsing and processing. Every context here is
        /// SingleInstance, so one object per container is handed to all classes that request it.
        /// This lets one route see what another recorded in the same context. The contexts live as
        /// long as the container, so anything stored in them stays there while that container is in
        /// use.
        /// </summary>
        private void RegisterContext(ContainerBuilder builder)
        {
            // Removing SingleInstance from any registration in this method would give each
            // consumer its own private copy of that context. Classes that expect to share it would
            // then stop seeing each other's data, with no error raised.
            builder.RegisterType<FilterProcessingContext>().SingleInstance();
            builder.RegisterType<MifObjectModelContext>().SingleInstance();
            builder.RegisterType<EntityScopeContext>().SingleInstance();
            builder.RegisterType<PageCreationContext>().SingleInstance();
            builder.RegisterType<ParaCreationContext>().SingleInstance();
            builder.RegisterType<ParaLineCreationContext>().SingleInstance();

            builder.RegisterType<TextFlowCreationContext>().SingleInstance();

            builder.RegisterType<TextRectangleCreationContext>().SingleInstance();

            // The Pgf, font and colour parsing contexts follow the same single-instance rule.
            // Whatever formats are stored in them while one part of the MIF data is read stay
            // available to classes that use them later from the same container.
            builder.RegisterType<PgfParsingContext>().SingleInstance();
            builder.RegisterType<FontParsingContext>().SingleInstance();
            builder.RegisterType<MifObjectModelProcessingContext>().SingleInstance();
            builder.RegisterType<ColorParsingContext>().SingleInstance();

            builder.RegisterType<ParaFormattingContext>().SingleInstance();

            builder.RegisterType<FrameMakerSettingsContext>().SingleInstance();

            builder.RegisterType<MifObjectModelParsingContext>().SingleInstance();
            builder.RegisterType<FrameParsingContext>().SingleInstance();
            builder.RegisterType<TextLineParsingContext>().SingleInstance();

            builder.RegisterType<MarkerParsingContext>().SingleInstance();

            builder.RegisterType<NotesParsingContext>().SingleInstance();

            builder.RegisterType<VariableFormatParsingContext>().SingleInstance();
            builder.RegisterType<VariableParsingContext>().SingleInstance();

            // Element, math, table and conditional parsing contexts are likewise one object each
            // per container. Distinct context types are still separate objects, for example the
            // table format context and the tables context.
            builder.RegisterType<ElementBeginParsingContext>().SingleInstance();

            builder.RegisterType<MathParsingContext>().SingleInstance();

            builder.RegisterType<TableFormatParsingContext>().SingleInstance();
            builder.RegisterType<TablesParsingContext>().SingleInstance();

            builder.RegisterType<ConditionalParsingContext>().SingleInstance();
            builder.RegisterType<ConditionParsingContext>().SingleInstance();

            builder.RegisterType<TextInsetParsingContext>().SingleInstance();

            builder.RegisterType<ElementDefParsingContext>().SingleInstance();

            // Processing-side contexts are separate types from their parsing counterparts above.
            // ConditionalProcessingContext and ConditionalParsingContext are therefore two
            // different single objects; data written to one does not appear in the other.
            builder.RegisterType<ConditionalProcessingContext>().SingleInstance();
            builder.RegisterType<TextInsetProcessingContext>().SingleInstance();

            // The cross-reference, cross-reference format, attribute and element parser contexts
            // close the list. They are shared single instances like every other context registered
            // in this method.
            builder.RegisterType<CrossReferenceParserContext>().SingleInstance();
            builder.RegisterType<CrossReferenceFormatParserContext>().SingleInstance();

            builder.RegisterType<AttributesParserContext>().SingleInstance();
            builder.RegisterType<ElementParserContext>().SingleInstance();

        }

        /// <summary>
        /// Apart from ProgressReportingService, each service here has the default per-dependency
        /// lifetime. Every class that takes one gets its own service object, and instance fields
        /// are not shared between those objects.
        /// </summary>
        private static void RegisterServices(ContainerBuilder builder)
        {
            // Registered only as IFileSystemService. Calling As replaces the default
            // self-registration, so dependents must name the interface; asking the container for
            // FileSystemService itself would fail.
            builder.RegisterType<FileSystemService>().As<IFileSystemService>();
            // The remaining services have no As call, so they are exposed only under their
            // concrete type. A constructor must name the class, not an interface, to receive one.
            builder.RegisterType<MifObjectModelProcessor>();
            builder.RegisterType<GarletorFrameworkService>();
            builder.RegisterType<FormattingParserService>();
            builder.RegisterType<FontMappingService>();
            builder.RegisterType<ContainerService>();
            builder.RegisterType<MarkerTextParagraphCreatorService>();
            builder.RegisterType<MathEquationContentParserService>();
            builder.RegisterType<VariableFormatProcessor>();
            builder.RegisterType<ContextInfoManager>();
            // This is the one single-instance service. All its dependents share one object, so any
            // state it keeps is common to everything resolved from this container.
            builder.RegisterType<ProgressReportingService>().SingleInstance();
            builder.RegisterType<ConditionalFormattingService>();
            builder.RegisterType<ExternalCrossReferenceContentProcessor>();
        }

        /// <summary>
        /// Registers the parsing routes, each under its concrete type with the default
        /// per-dependency lifetime. Every class that takes a route gets a fresh route object, and
        /// fields of one route object are not seen by another object of the same type. A new route
        /// type must be added here before anything that depends on it can be resolved.
        /// </summary>
        private static void RegisterParsingRoutes(ContainerBuilder builder)
        {
            builder.RegisterType<EnterEntityScopeRoute>();
            builder.RegisterType<ExitEntityScopeRoute>();
            builder.RegisterType<PageDetailsProcessorRoute>();
            builder.RegisterType<PageDispatchRoute>();
            builder.RegisterType<ParaAsTextFlowChildRoute>();
            builder.RegisterType<ParaDetailsParsingRoute>();
            builder.RegisterType<ParaDispatchRoute>();
            builder.RegisterType<ParaEndsRoute>();
            builder.RegisterType<FontInParaLineRoute>();
            builder.RegisterType<ParaLineInnerEntitiesRoute>();
            builder.RegisterType<ParaLineDispatchRoute>();
            builder.RegisterType<MarkerInnerEntitiesRoute>();
            builder.RegisterType<MarkerDispatchRoute>();
           
            builder.RegisterType<ParaLineRoute>();
           
            builder.RegisterType<TextFlowDispatchRoute>();
            builder.RegisterType<TextFlowRoute>();
            builder.RegisterType<TextFlowDetailsProcessorRoute>();
            builder.RegisterType<TextRectangleDispatchRoute>();
            builder.RegisterType<TextRectangleDetailsProcessorRoute>();
            builder.RegisterType<TextRectangleAsPageChildRoute>();
            builder.RegisterType<FNoteDispatchRoute>();
            builder.RegisterType<FNoteInTextFlowRoute>();
            builder.RegisterType<FNoteInTablesRoute>();
            builder.RegisterType<FNoteInnerEntities>();
            builder.RegisterType<ParaInFNoteRoute>();
            builder.RegisterType<PgfCatalogDispatchRoute>();
            builder.RegisterType<FontCatalogDispatchRoute>();
            builder.RegisterType<PgfDispatchRoute>();
            builder.RegisterType<PgfInnerEntitiesRoute>();
            builder.RegisterType<PgfInPgfCatalogRoute>();
            builder.RegisterType<PgfInParaRoute>();
            builder.RegisterType<PgfInTableFormatRoute>();
            builder.RegisterType<PgfEndsRoute>();
            builder.RegisterType<FontAndPgfFontDispatchRoute>();
            builder.RegisterType<FontInnerEntitiesRoute>();
            builder.RegisterType<FontInFontCatalogRoute>();
            builder.RegisterType<PgfFontRoute>();
            builder.RegisterType<EndOfFontRoute>();
            
            // Colour catalog, document and PDF document-info routes follow the same pattern. Each
            // is created per dependent, and its constructor arguments come from the
            // single-instance contexts and the services registered elsewhere in this module or in
            // other modules loaded into the builder.
            builder.RegisterType<ColorCatalogDispatchRoute>();
            builder.RegisterType<ColorRoute>();
            builder.RegisterType<ColorInnerEntitiesRoute>();
           
            builder.RegisterType<DocumentDispatchRoute>();
            builder.RegisterType<DocumentInnerEntitiesRoute>();
            builder.RegisterType<PdfDocInfoDispatchRoute>();
            builder.RegisterType<PdfDocInfoInnerEntitiesRoute>();

            builder.RegisterType<AFramesDispatchRoute>();
            builder.RegisterType<AbstractFrameRoute>();
            builder.RegisterType<FrameInAFramesRoute>();
            builder.RegisterType<FrameDispatchRoute>();
            builder.RegisterType<FrameInnerEntitiesRoute>();
            builder.RegisterType<ObjectAttributeRoute>();
            builder.RegisterType<ObjectAttributeDispatchRoute>();
            builder.RegisterType<ObjectAttributeInnerEntitiesRoute>();
            
            builder.RegisterType<TextLineInFrameRoute>();
            builder.RegisterType<TextLineDispatchRoute>();
            builder.RegisterType<TextLineInnerEntitiesRoute>();
            builder.RegisterType<FontInTextLineRoute>();
            builder.RegisterType<TextRectangleAsFrameChildRoute>();
            builder.RegisterType<FrameInFrameRoute>();
            builder.RegisterType<FrameInPageRoute>();
            builder.RegisterType<TextLineInPageRoute>();
         
            // Variable, table, math, element-definition and conditional routes are registered the
            // same way. Autofac only needs each concrete type to be listed once; the same type
            // listed again adds a second registration and does not create a separate kind of
            // route.
            builder.RegisterType<VariableFormatRoute>();
            builder.RegisterType<VariableFormatInnerEntitiesRoute>();
            builder.RegisterType<VariableFormatsDispatchRoute>();
            builder.RegisterType<VariableNameRoute>();
            builder.RegisterType<VariableDispatchRoute>();
            builder.RegisterType<ParaInTablesRoute>();
            builder.RegisterType<ParaInTableTitleRoute>();
            builder.RegisterType<TableRowRoute>();
            builder.RegisterType<TableBodyRoute>();
            builder.RegisterType<TableDispatchRoute>();
            builder.RegisterType<TableHeaderRoute>();
            builder.RegisterType<TableInnerEntitiesRoute>();
            builder.RegisterType<TableTitleDispatchRoute>();
            builder.RegisterType<TableFormatInTblCatalogDispatchRoute>();
            builder.RegisterType<TableFormatInTableDispatchRoute>();
            builder.RegisterType<TableFormatInnerEntitiesRoute>();
            builder.RegisterType<RubiTextDispatchRoute>();
            builder.RegisterType<UnitsRoute>();
            builder.RegisterType<ElementBeginDispatchRoute>();
            builder.RegisterType<ElementBeginETagRoute>();
            builder.RegisterType<ElementInParaLineDispatchRoute>();
            builder.RegisterType<ConditionalDispatchRoute>();
            builder.RegisterType<InConditionRoute>();
            builder.RegisterType<ConditionDispatchRoute>();
            builder.RegisterType<ConditionInnerEntitiesRoute>();
            builder.RegisterType<BoolConditionInnerEntitiesRoute>();
            builder.RegisterType<BoolConditionDispatchRoute>();
            builder.RegisterType<AbstractMathRoute>();
            builder.RegisterType<MathDispatchRoute>();
            builder.RegisterType<MathInPageRoute>();
            builder.RegisterType<MathInFrameRoute>();
            builder.RegisterType<MathFullFormRoute>();
            builder.RegisterType<MathInnerEntitiesRoute>();
            builder.RegisterType<ElementDefCatalogDispatchRoute>();
            builder.RegisterType<ElementDefDispatchRoute>();
            builder.RegisterType<ElementDefInnerEntitiesRoute>();
            builder.RegisterType<EdPrefixRulesDispatchRoute>();
            builder.RegisterType<EdSuffixRulesDispatchRoute>();
            builder.RegisterType<ContextFormatRuleDispatchRoute>();
            builder.RegisterType<IfElseStatementDispatchRoute>();
            builder.RegisterType<ElementAffixRoute>();
            builder.RegisterType<EdAttrDefinitionsDispatchRoute>();
            builder.RegisterType<EdAttrDefDispatchRoute>();
            builder.RegisterType<EdAttrDefInnerEntitiesRoute>();
            builder.RegisterType<AttributeDispatchRoute>();
            builder.RegisterType<AttributeInnerEntitiesRoute>();
            // Text inset and cross-reference routes close the parsing group. Like the others, each
            // resolve builds a new object, so shared data between them has to pass through a
            // single-instance context they both receive.
            builder.RegisterType<TextInsetDispatchRoute>();
            builder.RegisterType<TiSrcFileRoute>();
            builder.RegisterType<TextInsetEndRoute>();
            builder.RegisterType<XRefContentRoute>();
            builder.RegisterType<XRefNameRoute>();
            builder.RegisterType<XRefDispatchRoute>();
            builder.RegisterType<XRefFormatCollectionDispatchRoute>();
            builder.RegisterType<XrefFormatDispatchRoute>();
            builder.RegisterType<XRefFormatInnerEntitiesRoute>();
            builder.RegisterType<AttributeInElementBeginRoute>();
            builder.RegisterType<AttributeInElementRoute>();
            builder.RegisterType<ElementEtagRoute>();
            builder.RegisterType<ElementInXrefDispatchRoute>();
            builder.RegisterType<XRefFormatInnerEntitiesRoute>();
            builder.RegisterType<FontInXrefRoute>();
        }

        /// <summary>
        /// Registers the routes that act on the parsed model, using the same concrete-type,
        /// per-dependency registration as the parsing routes. Each resolve builds a new route
        /// object, so anything a processing route must share with other classes has to live in one
        /// of the single-instance contexts or in the shared holder.
        /// </summary>
        private static void RegisterProcessingRoutes(ContainerBuilder builder)
        {
            builder.RegisterType<ProcessParaRoute>();
            builder.RegisterType<ProcessFrameRoute>();
            builder.RegisterType<ProcessObjectAttributeRoute>();
            builder.RegisterType<ProcessTextLineRoute>();
            builder.RegisterType<ProcessTextRectRoute>();
            builder.RegisterType<ProcessMifCharRoute>();
            builder.RegisterType<ProcessMifStringRoute>();
            builder.RegisterType<ProcessFontRoute>();
            builder.RegisterType<ProcessParaLineAFrameRoute>();
            builder.RegisterType<ProcessMarkerRoute>();
            builder.RegisterType<ProcessConditionalMarkerRoute>();
            builder.RegisterType<ProcessUnsupportedContentRoute>();
            builder.RegisterType<ProcessFNoteRoute>();
            builder.RegisterType<ProcessVariableRoute>();
            builder.RegisterType<ProcessVariableFormatRoute>();
            builder.RegisterType<ProcessPdfDocInfoEntryRoute>();
            builder.RegisterType<ProcessAutoNumberDefinitionRoute>();
            // The output, math, element, table and conditional processing routes follow below.
            // They are registered in the same way, and none is given an interface, so dependents
            // must name each route class directly.
            builder.RegisterType<OutputMarkerTextRoute>();
            builder.RegisterType<OutputHyperlinkMarkerTextRoute>();
            builder.RegisterType<OutputIndexEntryMarkerTextRoute>();
            builder.RegisterType<OutputHiddenConditionalContentRoute>();
            builder.RegisterType<ProcessMathEquationsRoute>();
            builder.RegisterType<ProcessElementBeginRoute>();
            builder.RegisterType<ProcessElementEndRoute>();
            builder.RegisterType<ProcessTableReferenceRoute>();
            builder.RegisterType<ProcessTableContentRoute>();
            builder.RegisterType<ProcessAttributeRoute>();
            builder.RegisterType<ConditionalInTableRoute>();
            builder.RegisterType<TableColumnRoute>();
            builder.RegisterType<TableCellRoute>();
            builder.RegisterType<ProcessConditionalRoute>();
            builder.RegisterType<ProcessUnconditionalRoute>();
            builder.RegisterType<ContextInfoUpdateRoute>();
            builder.RegisterType<ProcessElementDefRoute>();
            builder.RegisterType<ProcessContextFormatRuleRoute>();
            builder.RegisterType<ProcessElementAffixRoute>();
            builder.RegisterType<ProcessTextInsetRoute>();
            builder.RegisterType<ProcessTextInsetEndRoute>();
            // The cross-reference processing routes are registered like the rest. A route type
            // missing from this list causes any class that takes it in its constructor to fail
            // when resolved from this container.
            builder.RegisterType<ProcessCrossReferenceRoute>();
            builder.RegisterType<ProcessExternalCrossReferenceContentRoute>();
            builder.RegisterType<ProcessExternalCrossReferenceElementRoute>();
            builder.RegisterType<ProcessCrossReferenceFormatRoute>();
        }
    }
}
