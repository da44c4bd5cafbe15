/*
 * Registers construction factories for the Word parser and its parts with a dependency container.
 * The parts are a stream-bound DocumentParser, a long set of consumers, and a few services and
 * repositories. Every registration is a lambda that receives the container as c and gets each
 * constructor argument through c.Resolve. Building one object therefore resolves its dependencies
 * by type from other registrations, one after another. Register is the only entry point, and it
 * has to be called on a container before any of these types are resolved from it.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.SymbolExtensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Numbering;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    /// <summary>
    ///     Handles registering all parsers/consumers/services/settings to the container
    /// </summary>
    internal static class ParserRegistrar
    {
        /// <summary>
        /// Adds factories only. Objects are built when a lambda runs, and a lambda body runs only
        /// when the container calls it. Because each registration refers to its dependencies by
        /// type through Resolve, not to objects made here, each one can be read on its own.
        /// </summary>
        public static void Register(Container container)
        {
            // This consumer takes the framework service and ExtendedDocxTextExtractorVisitor along
            // with the shared symbol-extension and docx contexts. Whether it shares context
            // instances with the fallback consumer below depends on how those context types are
            // registered.
            container.Register(c => new SymbolsAlternateContentConsumer(c.Resolve<SymbolExtensionContext>(), c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<ExtendedDocxTextExtractorVisitor>()));
            // This one builds on IllustrationPlaceholderFactory, the same factory the drawing,
            // picture and embedded-object consumers near the end use. So illustration placeholders
            // from alternate content come from one source type.
            container.Register(c => new IllustrationsAlternateContentConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<IllustrationPlaceholderFactory>()));
            // Unlike the symbol alternate-content consumer, this takes DummyContainerService and
            // no framework service or text visitor.
            container.Register(c => new FallbackForSymExConsumer(c.Resolve<DummyContainerService>(), c.Resolve<SymbolExtensionContext>(), c.Resolve<DocxParserContext>()));
            // This is the only registration here with a second type argument. Its factory gets a
            // Stream s at resolve time along with the container, so a DocumentParser can only be
            // resolved with a stream supplied by the caller.
            container.Register<DocumentParser, Stream>((c, s) =>
                {
                    // The parser is created with the parameterless constructor. Its dependencies
                    // arrive through Initialize, not the constructor, unlike every other type
                    // registered here.
                    var parser = new DocumentParser();
                    // Initialize runs before the parser is returned, so any DocumentParser from
                    // this factory is already bound to the given stream, the resolved IDispatcher
                    // and the Core relationship context. Creating it some other way would skip
                    // this step.
                    parser.Initialize(
                        s,
                        c.Resolve<IDispatcher>(),
                        c.Resolve<Core.Context.RelationshipParserContext>());
                    // The caller gets the same object that was initialized, with no wrapping.
                    return parser;
                }
            );
            // The repository has no constructor dependencies. It is resolved below by the
            // quick-tag builder.
            container.Register(c => new QuickTagMetadataRepository());
            // This is one of the two registrations in this method marked AsSingleInstance.
            // Whatever reuse that gives applies to the builder, not to the
            // QuickTagMetadataRepository it resolves, which carries no such marker.
            container.Register(c => new DocxQuickTagBuilder(c.Resolve<QuickTagMetadataRepository>())).AsSingleInstance();
            // This is the other AsSingleInstance registration. ProgressTracker combines the Core
            // SharedContext, an IProgressReporter and an IFileService, so all three must be
            // resolvable when it is first built.
            container.Register(c => new ProgressTracker(c.Resolve<Core.Context.SharedContext>(), c.Resolve<IProgressReporter>(), c.Resolve<Core.Services.IFileService>())).AsSingleInstance();
            // The run-properties consumer resolves three formatting services together:
            // placeholder, merger and track-changes merger. A failure to resolve any one stops
            // this consumer from being built.
            container.Register(c => new RunPropertiesConsumer(c.Resolve<DocxParserContext>(), c.Resolve<FormattingContext>(), c.Resolve<IllustrationParserContext>(), c.Resolve<ContentFormattingPlaceholderService>(), c.Resolve<ContentFormattingMergerService>(), c.Resolve<ContentFormattingWithTrackChangesMergerService>()));
            // The drawing variant swaps the illustration context and track-changes merger for
            // DrawingRunPropertiesAttributesService. It keeps the placeholder and merger services.
            container.Register(c => new DrawingRunPropertiesConsumer(c.Resolve<DocxParserContext>(), c.Resolve<FormattingContext>(), c.Resolve<ContentFormattingPlaceholderService>(), c.Resolve<DrawingRunPropertiesAttributesService>(), c.Resolve<ContentFormattingMergerService>()));
            // The following single-property consumers (underline through drawing text outline)
            // each take only FormattingContext, apart from RunFontsConsumer, which also takes
            // DocxParserContext. They hold no dependency on each other.
            container.Register(c => new UnderlineConsumer(c.Resolve<FormattingContext>()));
            container.Register(c => new StrikethroughConsumer(c.Resolve<FormattingContext>()));
            container.Register(c => new RunStyleConsumer(c.Resolve<FormattingContext>(), c.Resolve<DocxParserContext>(), c.Resolve<ContentFormattingPlaceholderService>()));
            container.Register(c => new ParagraphStyleConsumer(c.Resolve<StyleContext>(), c.Resolve<DocxParserContext>(), c.Resolve<NumberingContentService>(), c.Resolve<NumberingParserContext>()));
            // The endnote and footnote reference consumers take different parser contexts but
            // resolve the same FootnoteAndEndnoteReferenceService type.
            container.Register(c => new EndnoteReferenceConsumer(c.Resolve<EndnoteParserContext>(), c.Resolve<FootnoteAndEndnoteReferenceService>()));
            container.Register(c => new FootnoteReferenceConsumer(c.Resolve<FootnoteParserContext>(), c.Resolve<FootnoteAndEndnoteReferenceService>()));
            container.Register(c => new RunFontsConsumer(c.Resolve<FormattingContext>(), c.Resolve<DocxParserContext>()));
            container.Register(c => new FontSizeConsumer(c.Resolve<FormattingContext>()));
            container.Register(c => new VerticalTextAlignmentConsumer(c.Resolve<FormattingContext>()));
            container.Register(c => new TextOutlineTypeConsumer(c.Resolve<FormattingContext>()));
            container.Register(c => new DrawingTextOutlineConsumer(c.Resolve<FormattingContext>()));
            // EquationConsumer takes the comment parser context as well as equation context and
            // service. CommentRangeConsumer below resolves EquationContext and EquationService
            // too.
            container.Register(c => new EquationConsumer(c.Resolve<EquationContext>(), c.Resolve<CommentParserContext>(), c.Resolve<EquationService>()));
            container.Register(c => new CapsConsumer(c.Resolve<FormattingContext>()));
            // The symbol tag consumer formats through FormattingService, not FormattingContext.
            container.Register(c => new SymbolTagConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<FormattingService>()));
            container.Register(c => new FormattingWithBooleanValueConsumer(c.Resolve<FormattingContext>()));
            container.Register(c => new FormattingWithStringValueConsumer(c.Resolve<FormattingContext>()));
            // The fallback for formatting not handled above reads EntityScopeContext through its
            // Core.Context qualified name and also takes the docx parser context.
            container.Register(c => new UnsupportedFormattingConsumer(c.Resolve<FormattingContext>(), c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<DocxParserContext>()));
            // Simple-field begin resolves the field inner-content factory, nesting service,
            // processing service and DummyContainerService. Simple-field end needs only the tag
            // builder and nesting service, so both ends of a field share NestingContextsService by
            // type.
            container.Register(c => new SimpleFieldBeginConsumer(c.Resolve<SimpleFieldParserContext>(), c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<FieldInnerContentServiceFactory>(), c.Resolve<NestingContextsService>(), c.Resolve<FieldProcessingService>(), c.Resolve<DummyContainerService>()));
            container.Register(c => new SimpleFieldEndConsumer(c.Resolve<FieldTagBuilder>(), c.Resolve<NestingContextsService>()));
            container.Register(c => new SimpleFieldContentConsumer(c.Resolve<SimpleFieldParserContext>()));
            container.Register(c => new SimpleFieldContentConsumer(c.Resolve<SimpleFieldParserContext>()));
            // The complex-field consumers cover content, begin, separate and end. Each resolves
            // ComplexFieldParserContext, and NestingContextsService links begin and end.
            container.Register(c => new ComplexFieldContentConsumer(c.Resolve<ComplexFieldParserContext>(), c.Resolve<DocxParserContext>()));
            container.Register(c => new ComplexFieldBeginConsumer(c.Resolve<DocxParserContext>(), c.Resolve<ComplexFieldParserContext>(), c.Resolve<ReferenceContentContext>(), c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<FieldInnerContentServiceFactory>(), c.Resolve<NestingContextsService>(), c.Resolve<DummyContainerService>()));
            // Separate is the only field consumer that resolves the Core
            // SwitchDispatchConfigurationService.
            container.Register(c => new ComplexFieldSeparateConsumer(c.Resolve<ComplexFieldParserContext>(), c.Resolve<FieldProcessingService>(), c.Resolve<Core.Services.SwitchDispatchConfigurationService>()));
            // End resolves FieldTagBuilder, the same builder type as the simple-field end, so
            // closing tags for both field kinds come from one type.
            container.Register(c => new ComplexFieldEndConsumer(c.Resolve<ComplexFieldParserContext>(), c.Resolve<FieldProcessingService>(), c.Resolve<NestingContextsService>(), c.Resolve<FieldTagBuilder>(), c.Resolve<DocxParserContext>()));
            // The hyperlink complex-field service is registered among the consumers. It combines
            // the complex-field context with the hyperlink instruction-text processor, the
            // hyperlink processor service and the paragraph infrastructure service.
            container.Register(c => new HyperlinkComplexFieldService(c.Resolve<DocxParserContext>(), c.Resolve<ComplexFieldParserContext>(), c.Resolve<HyperlinkInstructionTextProcessor>(), c.Resolve<HyperlinkProcessorService>(), c.Resolve<DocxTextConversionService>(), c.Resolve<HyperlinkParagraphInfrastructureService>()));
            // Text, tab and positional-tab consumers all take DocxParserContext and the framework
            // service. Only TextConsumer also converts text through DocxTextConversionService.
            container.Register(c => new TextConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<DocxTextConversionService>()));
            container.Register(c => new TabConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            container.Register(c => new PositionalTabConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            // SpecialFontConsumer runs text through SymbolConversionService as well as
            // DocxTextConversionService.
            container.Register(c => new SpecialFontConsumer(c.Resolve<DocxParserContext>(), c.Resolve<SymbolConversionService>(), c.Resolve<DocxTextConversionService>()));
            // Style extraction reads values through FormattingValueService and emits through the
            // framework service.
            container.Register(c => new ExtractStyleConsumer(c.Resolve<StyleContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<FormattingValueService>()));
            // The endnote and footnote formatting tag-pair consumers differ only in the type they
            // construct. Both take the docx parser and formatting contexts.
            container.Register(c => new TrackEndnoteFormattingTagPairConsumer(c.Resolve<DocxParserContext>(), c.Resolve<FormattingContext>()));
            container.Register(c => new TrackFootnoteFormattingTagPairConsumer(c.Resolve<DocxParserContext>(), c.Resolve<FormattingContext>()));
            // The style attribute consumers that follow all work on StyleContext. Only
            // StyleIdAttributeConsumer also needs the framework service.
            container.Register(c => new HiddenPropertyConsumer(c.Resolve<StyleContext>()));
            container.Register(c => new StyleIdAttributeConsumer(c.Resolve<StyleContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            container.Register(c => new IsDefaultAttributeConsumer(c.Resolve<StyleContext>()));
            container.Register(c => new StyleTypeAttributeConsumer(c.Resolve<StyleContext>()));
            // BidiOverrideAndEmbeddedConsumer takes only the docx parser context and the framework
            // service.
            container.Register(c => new BidiOverrideAndEmbeddedConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            // HyperlinkConsumer pairs the processor service with the interpreter service and its
            // own HyperlinkParserContext.
            container.Register(c => new HyperlinkConsumer(c.Resolve<DocxParserContext>(), c.Resolve<HyperlinkProcessorService>(), c.Resolve<HyperlinkInterpreterService>(), c.Resolve<HyperlinkParserContext>()));
            // The on-click hyperlink consumer works on illustrations and diagrams. It resolves
            // relationship and diagram contexts instead of the hyperlink services above.
            container.Register(c => new HyperlinkOnClickConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<DiagramParserContext>(), c.Resolve<DocxTextConversionService>()));
            // Inserted and deleted run content use the same shape of dependencies: entity scope,
            // complex-field context, docx context, a revision-marker handler, the track-changes
            // merger and TrackChangesService. Only the handler type differs between them.
            container.Register(c => new InsertedRunContentConsumer(c.Resolve<DocxParserContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<ComplexFieldParserContext>(), c.Resolve<InsertedRevisionMarkerHandler>(), c.Resolve<ContentFormattingWithTrackChangesMergerService>(), c.Resolve<TrackChangesService>()));
            // CommentRangeConsumer has the widest set of contexts among the comment consumers. It
            // reads comment, reference-content, docx, track-changes and equation contexts.
            container.Register(c => new CommentRangeConsumer(c.Resolve<CommentParserContext>(), c.Resolve<ReferenceContentContext>(), c.Resolve<DocxParserContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<EquationContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<EquationService>()));
            // Creating a comment also resolves the Core DateTimeProcessorService alongside the
            // comment and complex-field contexts.
            container.Register(c => new CreateDrarovexCommentConsumer(c.Resolve<DocxParserContext>(), c.Resolve<CommentParserContext>(), c.Resolve<ComplexFieldParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<Core.Services.DateTime.DateTimeProcessorService>()));
            container.Register(c => new MergeNestedDrarovexCommentsConsumer(c.Resolve<DocxParserContext>(), c.Resolve<CommentParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            container.Register(c => new CommentMarkerConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            // BookmarkConsumer resolves BookmarkService and the Core entity scope context.
            container.Register(c => new BookmarkConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<BookmarkService>()));
            // This mirrors the inserted-run registration above with DeletedRevisionMarkerHandler.
            container.Register(c => new DeletedRunContentConsumer(c.Resolve<EntityScopeContext>(), c.Resolve<ComplexFieldParserContext>(), c.Resolve<DocxParserContext>(), c.Resolve<DeletedRevisionMarkerHandler>(), c.Resolve<ContentFormattingWithTrackChangesMergerService>(), c.Resolve<TrackChangesService>()));
            // The endnote and footnote cleanup consumers share the cleanup service type and differ
            // only in their parser context.
            container.Register(c => new EndnoteFormattingCleanupConsumer(c.Resolve<FootnoteAndEndnoteFormattingCleanupService>(), c.Resolve<EndnoteParserContext>()));
            container.Register(c => new FootnoteFormattingCleanupConsumer(c.Resolve<FootnoteAndEndnoteFormattingCleanupService>(), c.Resolve<FootnoteParserContext>()));
            // This consumer is also resolved as a dependency further down. Resolving
            // PostOutputParagraphConsumer calls its factory, which calls this one, which resolves
            // the framework service, CommentParserContext and ParagraphUnitOutputService.
            container.Register(c => new StructureParagraphUnitForCommentConsumer(c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<CommentParserContext>(), c.Resolve<ParagraphUnitOutputService>()));
            // Simple break, special break and carriage return share the docx context and framework
            // service. Only SpecialBreakConsumer adds XmlTagBuilderService.
            container.Register(c => new SimpleBreakConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            container.Register(c => new SpecialBreakConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<XmlTagBuilderService>()));
            container.Register(c => new CarriageReturnConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            // SignatureLineConsumer takes only IllustrationParserContext. The picture, shape,
            // group, canvas and content-part consumers after it take only
            // IllustrationParserService; the two old-shape variants also take the entity scope
            // context.
            container.Register(c => new SignatureLineConsumer(c.Resolve<IllustrationParserContext>()));
            container.Register(c => new PictureConsumer(c.Resolve<IllustrationParserService>()));
            // TextPathConsumer is the one illustration consumer here that resolves
            // SubParagraphUnitService, along with text conversion.
            container.Register(c => new TextPathConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<SubParagraphUnitService>(), c.Resolve<DocxTextConversionService>()));
            container.Register(c => new OldShapeConsumer(c.Resolve<IllustrationParserService>(), c.Resolve<Core.Context.EntityScopeContext>()));
            container.Register(c => new OldShapeRepresentationsConsumer(c.Resolve<IllustrationParserService>(), c.Resolve<Core.Context.EntityScopeContext>()));
            container.Register(c => new ShapeConsumer(c.Resolve<IllustrationParserService>()));
            container.Register(c => new OldGroupConsumer(c.Resolve<IllustrationParserService>()));
            container.Register(c => new GroupConsumer(c.Resolve<IllustrationParserService>()));
            container.Register(c => new GroupShapeConsumer(c.Resolve<IllustrationParserService>()));
            container.Register(c => new CanvasConsumer(c.Resolve<IllustrationParserService>()));
            container.Register(c => new ContentPartConsumer(c.Resolve<IllustrationParserService>()));
            // Document and non-visual drawing properties both resolve TextVisibilityService with
            // the illustration context. The diagram-point variant swaps in docx and diagram
            // contexts.
            container.Register(c => new DocPropertiesConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<TextVisibilityService>()));
            container.Register(c => new NonVisualDrawingPropertiesConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<TextVisibilityService>()));
            // The diagram point and connection consumers both resolve
            // DiagramConnectionListParserContext, so points and connections are recorded against
            // the same context type.
            container.Register(c => new DiagramPointConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<DrawingParserContext>(), c.Resolve<DiagramConnectionListParserContext>()));
            container.Register(c => new DiagramPointNonVisualDrawingPropertiesConsumer(c.Resolve<DocxParserContext>(), c.Resolve<DiagramParserContext>(), c.Resolve<TextVisibilityService>()));
            container.Register(c => new DiagramConnectionConsumer(c.Resolve<DiagramConnectionListParserContext>()));
            // DiagramConsumer works through DiagramFileProcessorService. DiagramDataModelConsumer
            // uses DrawingFileProcessorService instead.
            container.Register(c => new DiagramConsumer(c.Resolve<DiagramFileProcessorService>(), c.Resolve<DiagramParserContext>(), c.Resolve<IllustrationParserContext>()));
            container.Register(c => new DiagramDataModelConsumer(c.Resolve<DrawingFileProcessorService>()));
            container.Register(c => new DiagramInFallbackConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<IllustrationParserContext>()));
            // The drawing font consumers take FormattingContext plus ILanguageProvider or
            // DrawingFontColorService. The colour-scheme consumer depends only on the Core
            // DrawingML ThemeContext.
            container.Register(c => new DrawingFontNameConsumer(c.Resolve<FormattingContext>(), c.Resolve<Core.Infrastructure.ILanguageProvider>()));
            container.Register(c => new ColorSchemeMappingConsumer(c.Resolve<Core.Context.DrawingML.ThemeContext>()));
            container.Register(c => new DrawingFontColorConsumer(c.Resolve<FormattingContext>(), c.Resolve<DrawingFontColorService>()));
            // Font references resolve DrawingFontColorService, the same type as the font colour
            // consumer, plus the diagram context and framework service.
            container.Register(c => new DrawingFontReferenceConsumer(c.Resolve<DrawingFontColorService>(), c.Resolve<DiagramParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            // Offset and extents consumers write to both illustration and drawing contexts.
            // Absolute offset and relative alignment use the illustration context alone.
            container.Register(c => new ObjectOffsetConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<DrawingParserContext>()));
            container.Register(c => new ObjectExtentsConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<DrawingParserContext>()));
            container.Register(c => new AbsolutePositionOffsetConsumer(c.Resolve<IllustrationParserContext>()));
            container.Register(c => new RelativeAlignmentConsumer(c.Resolve<IllustrationParserContext>()));
            // Style processing goes through Css2ProcessorService.
            container.Register(c => new ProcessStyleConsumer(c.Resolve<IllustrationParserContext>(), c.Resolve<Css2ProcessorService>()));
            // The extension-block consumer links the diagram context with relationships.
            // DrawingShapeConsumer uses the diagram, drawing and illustration contexts.
            container.Register(c => new DrawingDataModelExtensionBlockConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<Core.Context.RelationshipParserContext>()));
            container.Register(c => new DrawingShapeConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<DrawingParserContext>(), c.Resolve<IllustrationParserContext>()));

            // This content-control track-changes service has no constructor dependencies.
            container.Register(c => new ContentControlTrackChangesService());
            // The factory hands the outer container variable, captured by the lambda, to the
            // object, not just resolved values, alongside the content-control context and the Core
            // custom revision-marker scope.
            container.Register(c => new ContentControlRevisionServiceFactory(container, c.Resolve<ContentControlParserContext>(), c.Resolve<Core.Context.CustomRevisionMarkerScopeContext>()));
            container.Register(c => new EmptyTrackChangesService(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserContext>(), c.Resolve<Core.Context.CustomRevisionMarkerScopeContext>(), c.Resolve<StructureDocumentTagTypeService>()));
            // The inserted and deleted structured-tag services receive a lambda, not a resolved
            // IDocumentItemFactory. Resolution of that factory is delayed until the service
            // invokes it, and happens again on each invocation.
            container.Register(c => new SdtInsertedTrackChangesService(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserContext>(), c.Resolve<CustomRevisionMarkerScopeContext>(), c.Resolve<StructureDocumentTagTypeService>(), () => c.Resolve<IDocumentItemFactory>()));
            container.Register(c => new SdtDeletedTrackChangesService(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserContext>(), c.Resolve<CustomRevisionMarkerScopeContext>(), c.Resolve<StructureDocumentTagTypeService>(), () => c.Resolve<IDocumentItemFactory>()));
            // Here DocxParserContext comes before ContentControlParserContext, the reverse of the
            // other SDT services. Arguments are matched by position in the constructor call.
            container.Register(c => new SdtContentTrackChangesService(c.Resolve<DocxParserContext>(), c.Resolve<ContentControlParserContext>(), c.Resolve<Core.Context.CustomRevisionMarkerScopeContext>()));
            // The content consumer combines the placeholder service, the processing-service
            // factory, SwitchCurrentInstanceService, the tag-type service and
            // DummyContainerService.
            container.Register(c =>
                new StructuredDocumentTagContentConsumer(c.Resolve<ContentControlParserContext>(), c.Resolve<ContentControlPlaceholderService>(), c.Resolve<ContentControlProcessingServiceFactory>(), c.Resolve<SwitchCurrentInstanceService>(), c.Resolve<StructureDocumentTagTypeService>(), c.Resolve<DummyContainerService>()));
            // The paragraph consumer run before output pulls in hidden-text, NTS text and
            // structure services plus IllustrationParagraphsOrderingContext.
            container.Register(c => new PreOutputParagraphConsumer(c.Resolve<DocxParserContext>(), c.Resolve<CommentParserContext>(), c.Resolve<StyleContext>(), c.Resolve<HiddenTextService>(), c.Resolve<NtsTextService>(), c.Resolve<StructureParagraphUnitService>(), c.Resolve<IllustrationParagraphsOrderingContext>()));
            // The consumer run after output depends on StructureParagraphUnitForCommentConsumer
            // registered above, so resolving it also builds that consumer through its own factory.
            container.Register(c => new PostOutputParagraphConsumer(c.Resolve<DocxParserContext>(), c.Resolve<CommentParserContext>(), c.Resolve<StructureParagraphUnitForCommentConsumer>()));
            // Like the revision service factory, this consumer receives the container variable
            // directly. It also resolves ContentControlRevisionServiceFactory, so both objects end
            // up with access to the same container.
            container.Register(c => new StructuredDocumentTagConsumer(c.Resolve<ContentControlParserContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<NestingContextsService>(), c.Resolve<StructureDocumentTagTypeService>(), container, c.Resolve<ContentControlRevisionServiceFactory>()));
            // The drawing, old picture and embedded object consumers share one dependency shape:
            // parser service, placeholder factory and illustration context.
            container.Register(c => new DrawingConsumer(c.Resolve<IllustrationParserService>(), c.Resolve<IllustrationPlaceholderFactory>(), c.Resolve<IllustrationParserContext>()));
            container.Register(c => new OldPictureConsumer(c.Resolve<IllustrationParserService>(), c.Resolve<IllustrationPlaceholderFactory>(), c.Resolve<IllustrationParserContext>()));
            container.Register(c => new EmbeddedObjectConsumer(c.Resolve<IllustrationParserService>(), c.Resolve<IllustrationPlaceholderFactory>(), c.Resolve<IllustrationParserContext>()));
            // Embedded Excel sheets combine relationship lookup with the relationship file
            // processor and EmbeddedFilesParserService.
            container.Register(c => new EmbeddedExcelSheetConsumer(c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<RelationshipFilesProcessorService>(), c.Resolve<EmbeddedFilesParserService>()));
            // The two reference-content consumers resolve identical dependencies and differ only
            // in the type built.
            container.Register(c => new ReferenceContentConsumer(c.Resolve<ReferenceContentContext>(), c.Resolve<StyleContext>()));
            container.Register(c => new OfficeMathReferenceContentConsumer(c.Resolve<ReferenceContentContext>(), c.Resolve<StyleContext>()));

            // Revision markers inside math runs use the equation and docx contexts.
            container.Register(c => new MathRunRevisionMarkersConsumer(c.Resolve<EquationContext>(), c.Resolve<DocxParserContext>()));

            // TableFieldStartConsumer creates field contexts through FieldParserContextFactory and
            // splits strings with the Core ParseStringToEntitiesService.
            container.Register(c => new TableFieldStartConsumer(c.Resolve<TableParserContext>(), c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<FieldParserContextFactory>(), c.Resolve<Core.Services.ParseStringToEntitiesService>()));
            container.Register(c => new TableFieldStartConsumer(c.Resolve<TableParserContext>(), c.Resolve<Core.Context.RelationshipParserContext>(), c.Resolve<FieldParserContextFactory>(), c.Resolve<Core.Services.ParseStringToEntitiesService>()));
            // The end consumer shares TableParserContext and FieldParserContextFactory with the
            // start consumer, adding InnerSubParagraphUnitCreator and TableParserService.
            container.Register(c => new TableFieldEndConsumer(c.Resolve<TableParserContext>(), c.Resolve<DocxParserContext>(), c.Resolve<FieldParserContextFactory>(), c.Resolve<InnerSubParagraphUnitCreator>(), c.Resolve<TableParserService>()));
            // PermissionConsumer is the last registration. It needs only the docx context and the
            // framework service.
            container.Register(c => new PermissionConsumer(c.Resolve<DocxParserContext>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
        }
    }
}
