/*
 * Wires the Office filter's object graph into a Container by registering one factory delegate per
 * service. The services cover file and XML access, part processors, formatting and content-control
 * helpers, dispatch configuration, and the writers that produce output parts. Most delegates pull
 * their dependencies from the container argument they receive, and only when the service itself is
 * resolved, so registrations inside Register do not have to follow dependency order. Some
 * dependencies are passed as Func delegates instead of instances, which postpones their lookup
 * until the consuming service invokes them. Register must run before any of these types is
 * resolved.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Sniffer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
	/// <summary>
	/// Holder for the static registration entry point; nothing in this class keeps state.
	/// </summary>
	internal class ServicesRegistrar
	{
		/// <summary>
		/// Nothing is constructed during this call, because every Resolve sits inside a lambda. Any
		/// problem resolving a dependency can therefore surface only when a dependent type is first
		/// resolved, not here.
		/// </summary>
		public static void Register(Container container)
		{
			// Registered under its interface because the XML document service, the remaining-files
			// copier, the part processors and most writers ask for IFileService. The factory
			// ignores its container argument since FileService takes no dependencies.
			container.Register<IFileService>((_) => new FileService());
			container.Register<IXmlDocumentService>((c) => new XmlDocumentService(c.Resolve<IFileService>()));
			container.Register((c) => new CopyRemainingFilesService(c.Resolve<IFileService>()));
			container.Register((c) => new CheckForTrackRevisions());
			// The document item factory and the bilingual content handler arrive as Func
			// delegates, so they are looked up each time the service invokes them rather than at
			// construction. The six other dependencies are resolved once, when this service itself
			// is built.
			container.Register((c) => new ParagraphUnitOutputService(() => c.Resolve<IDocumentItemFactory>(), () => c.Resolve<IBilingualContentHandler>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<ContextInformationParserContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<IDispatcher>(), c.Resolve<EntityScopeContext>(), c.Resolve<LocationDetailsService>()));
			container.Register((c) => new MarkupDataEventsPublisherService(c.Resolve<IDispatcher>()));
			// Unlike the other registrations, this lambda resolves IDocumentItemFactory through
			// the container passed to Register, captured by the closure, rather than through the
			// lambda's argument c. The lookup is deferred until GarletorFrameworkService calls the
			// delegate. Many services below take GarletorFrameworkService, for example the
			// formatting, symbol conversion and content-control tag services.
			container.Register((c) => new GarletorFrameworkService(() => container.Resolve<IDocumentItemFactory>()));
			container.Register((c) => new TrimStringToASpecificNumberOfCharactersService());
			// Combines the complex-field context, the string trimming service and
			// GarletorFrameworkService; HiddenTextService further down depends on this service.
			container.Register((c) => new ConvertTagPairTextToPlaceholderService(c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<TrimStringToASpecificNumberOfCharactersService>(), c.Resolve<GarletorFrameworkService>()));
			// This is the only registration in this method chained with AsSingleInstance. The
			// comment, footnote/endnote and diagram processors that resolve
			// SwitchCurrentInstanceService therefore share one object. That object is also
			// constructed with the container c itself.
			container.Register((c) => new SwitchCurrentInstanceService(c)).AsSingleInstance();
			container.Register((c) => new ChangeLanguageService(c.Resolve<DocxWriterProcessingContext>()));
			container.Register((c) => new FormattingService(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<StyleProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register((c) => new DrawingFormattingService(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<DrawingFormattingTagsComparerService>(), c.Resolve<XmlTagBuilderService>()));
			container.Register((c) => new FormattingValueService());
			container.Register((c) => new ContextInformationService(c.Resolve<ContextInformationParserContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<StandardContextService>()));
			container.Register((c) => new BidiService(() => c.Resolve<TextWriter>(), c.Resolve<DocxWriterProcessingContext>()));
			container.Register((c) => new ParagraphFormattingService(c.Resolve<ParseStringToEntitiesService>()));
			container.Register((c) => new IllustrationPropertiesWriterProcessorService(c.Resolve<IllustrationWriterContext>(), c.Resolve<HyperlinkWriterProcessingContext>(), c.Resolve<HyperlinkUriExtractorService>(), c.Resolve<ParagraphTextConversionService>()));
			container.Register((c) => new SignatureLinePropertiesWriterProcessorService(c.Resolve<SignatureLineWriterContext>(), c.Resolve<ParagraphTextConversionService>()));
			// This processor, like the comment, theme, settings, diagram and drawing processors,
			// takes NestingContextsService, which is registered further down. Because Resolve runs
			// inside the lambda, that later position does not matter.
			container.Register((c) => new FootnoteAndEndnoteFileProcessorService(c.Resolve<SharedContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IFileService>(), c.Resolve<SwitchCurrentInstanceService>(), c.Resolve<NestingContextsService>(), c.Resolve<IDispatcher>()));
			container.Register((c) => new HeaderAndFooterFileProcessorService(c.Resolve<SharedContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IFileService>(), c.Resolve<IDispatcher>()));
			container.Register((c) => new FootnotesAndEndnotesWriterService(() => c.Resolve<DocumentWriter>(), c.Resolve<IFileService>()));
			container.Register((c) => new StyleFileProcessorService(c.Resolve<SharedContext>(), c.Resolve<IFileService>(), c.Resolve<IDispatcher>(), c.Resolve<RelationshipParserContext>()));
			container.Register((c) => new CorePropertiesProcessorService(c.Resolve<SharedContext>(), c.Resolve<IFileService>(), c.Resolve<IDispatcher>(), c.Resolve<RelationshipParserContext>()));
			container.Register((c) => new ThemeFileProcessorService(c.Resolve<SharedContext>(), c.Resolve<ThemeContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IFileService>(), c.Resolve<NestingContextsService>(), c.Resolve<IDispatcher>()));
			container.Register((c) => new SettingsFileProcessorService(c.Resolve<SharedContext>(), c.Resolve<SettingsContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IFileService>(), c.Resolve<NestingContextsService>(), c.Resolve<IDispatcher>()));
			container.Register((c) => new SymbolConversionService(c.Resolve<GarletorFrameworkService>()));
			container.Register((c) => new SymbolPlaceholderService(c.Resolve<SymbolConversionService>()));
			container.Register((c) => new ExtractScriptItemsService());
			// RelationshipsWriterService receives a factory that builds a new
			// RelationshipWriterConfiguration from whatever configuration context it is given,
			// plus the hyperlink writer context and the container. It is registered under
			// IRelationshipWriterService, which MultipleRelationshipsWriterService later resolves
			// lazily through a Func.
			container.Register<IRelationshipWriterService>((c) => new RelationshipsWriterService((configContext) => new RelationshipWriterConfiguration(configContext), c.Resolve<HyperlinkWriterProcessingContext>(), c));
			// The configuration factory ignores its argument x and always builds
			// StylesWriterConfiguration from the container c. DocumentWriter is deferred through a
			// Func here, as it is in the comment, footnote/endnote, sequenced-file and
			// user-comment writers.
			container.Register((c) => new StylesWriter(c, () => c.Resolve<DocumentWriter>(), (x) => new StylesWriterConfiguration(c), c.Resolve<IFileService>()));
			container.Register((c) => new EntityConversionService());
			container.Register((c) => new ContentFormattingTagNameService());
			container.Register((c) => new TextExtractorService());
			container.Register((c) => new CommentFileProcessorService(c.Resolve<SharedContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IFileService>(), c.Resolve<SwitchCurrentInstanceService>(), c.Resolve<NestingContextsService>(), c.Resolve<IDispatcher>()));
			container.Register((c) => new CommentWriterService(c.Resolve<CommentWriterProcessingContext>(), c.Resolve<DocxWriterProcessingContext>(), () => c.Resolve<DocumentWriter>(), c.Resolve<IFileService>()));
			container.Register((c) => new CorePropertiesWriterService(c.Resolve<IXmlDocumentService>(), c.Resolve<DocxWriterProcessingContext>(), c.Resolve<CorePropertiesWriterProcessingContext>(), c.Resolve<IFileService>(), c.Resolve<ActiveContentParagraphService>()));
			// Bundles seven parser contexts into one object that the part processors take:
			// document, reference content, context information, comments, track changes, content
			// controls and entity scope.
			container.Register((c) => new NestingContextsService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ReferenceContentContext>(), c.Resolve<ContextInformationParserContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<ContentControlParserContext>(), c.Resolve<EntityScopeContext>()));
			container.Register((c) => new DiagramFileProcessorService(c.Resolve<RelationshipParserContext>(), c.Resolve<DiagramParserContext>(), c.Resolve<SharedContext>(), c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<IFileService>(), c.Resolve<NestingContextsService>(), c.Resolve<SwitchCurrentInstanceService>(), c.Resolve<IDispatcher>()));
			container.Register((c) => new DrawingFileProcessorService(c.Resolve<DiagramParserContext>(), c.Resolve<SharedContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IFileService>(), c.Resolve<NestingContextsService>(), c.Resolve<IDispatcher>()));
			// Depends on SequencedFilesWriterService, which is registered on the next line; the
			// order is irrelevant for the same resolve-time reason.
			container.Register((c) => new DiagramFilesWriterService(c.Resolve<SequencedFilesWriterService>(), c.Resolve<DiagramWriterContext>(), c.Resolve<IFileService>()));
			container.Register((c) => new SequencedFilesWriterService(() => c.Resolve<DocumentWriter>()));
			container.Register((c) => new ContentFormattingPlaceholderService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FormattingProcessingContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<FormattingService>(), c.Resolve<ContentFormattingTagNameService>()));
			container.Register((c) => new ContentFormattingMergerService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FormattingProcessingContext>(), c.Resolve<StyleProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<FormattingService>(), c.Resolve<ContentFormattingTagNameService>()));
			container.Register((c) => new DrawingFontColorService(c.Resolve<ThemeContext>()));
			container.Register((c) => new FontSchemeService());
			container.Register((c) => new Css2ProcessorService());
			container.Register((c) => new DateTimeProcessorService());
			container.Register((c) => new DrawingRunPropertiesAttributesService(c.Resolve<FormattingProcessingContext>(), c.Resolve<DocxParserProcessingContext>()));
			container.Register((c) => new FootnoteAndEndnoteFormattingCleanupService(c.Resolve<FormattingProcessingContext>()));
			container.Register((c) => new FootnoteAndEndnoteReferenceService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ReferenceContentContext>(), c.Resolve<GarletorFrameworkService>()));
			// IRevisionDateProvider is handed over as a Func, so it is looked up only when the
			// service calls the delegate. DateTimeProcessorService, by contrast, is resolved when
			// this service is constructed.
			container.Register((c) => new FootnoteAndEndnoteService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ReferenceContentContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<DateTimeProcessorService>(), () => c.Resolve<IRevisionDateProvider>()));
			container.Register((c) => new NumberingService());
			// The drawing and Word formatting mapping services both wrap FormattingMappingService,
			// which is registered two lines below them, and both also take XmlTagBuilderService.
			container.Register((c) => new DrawingFormattingMappingService(c.Resolve<FormattingMappingService>(), c.Resolve<XmlTagBuilderService>()));
			container.Register((c) => new WordFormattingMappingService(c.Resolve<FormattingMappingService>(), c.Resolve<XmlTagBuilderService>()));
			container.Register((c) => new FormattingMappingService(c.Resolve<ParseStringToEntitiesService>(), c.Resolve<XmlTagBuilderService>()));
			container.Register((c) => new DrawingFormattingTagsComparerService());
			container.Register((c) => new SubParagraphUnitService(c.Resolve<EntityConversionService>(), c.Resolve<SymbolConversionService>(), c.Resolve<GarletorFrameworkService>()));
			container.Register((c) => new XmlTagBuilderService());
			container.Register((c) => new ContentControlTagWriterService(() => c.Resolve<TextWriter>(), c.Resolve<WriteInnerXmlService>()));
			container.Register((c) => new PlaceholderContentFormattingService(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<DrawingFormattingMappingService>()));
			// WriteInnerXmlService is the inner-content writer taken by both
			// ContentControlTagWriterService and ContentControlParagraphWriterService. Its
			// TextWriter is deferred, so each write resolves whichever TextWriter the container
			// yields at that moment.
			container.Register((c) => new WriteInnerXmlService(c.Resolve<ContentControlWriterContext>(), c.Resolve<DocxWriterProcessingContext>(), c.Resolve<ListContentControlWriterService>(), c.Resolve<ParagraphTextConversionService>(), c.Resolve<ChangeLanguageService>(), c.Resolve<ParseStringToEntitiesService>(), c.Resolve<DateTimeConvertorService>(), () => c.Resolve<TextWriter>()));
			container.Register((c) => new ListContentControlWriterService(c.Resolve<ListContentControlWriterContext>(), c.Resolve<ParagraphTextConversionService>()));
			container.Register((c) => new EndFieldTypeProcessService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<FieldProcessorService>(), c.Resolve<HyperlinkProcessorService>()));
			container.Register((c) => new HiddenTextService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<StyleProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<FormattingService>(), c.Resolve<ContentFormattingTagNameService>(), c.Resolve<ConvertTagPairTextToPlaceholderService>()));
			container.Register((c) => new StructureParagraphUnitForEmptyParagraphThatNeedToBePreservedService(c.Resolve<GarletorFrameworkService>(), c.Resolve<ParagraphUnitOutputService>()));
			container.Register((c) => new StandardContextService());
			container.Register((c) => new DataBoundContentControlMarkupDataVisitorService(c.Resolve<EntityConversionService>()));
			// Resolving this writer also builds CustomXmlContentTypesReaderService, registered two
			// lines below. That reader takes the same SharedContext, IXmlDocumentService and
			// CustomXmlContext types that this writer requests directly.
			container.Register((c) => new DataBoundContentControlWriterService(c.Resolve<DataBoundContentControlMarkupDataVisitorService>(), c.Resolve<SharedContext>(), c.Resolve<IXmlDocumentService>(), c.Resolve<CustomXmlContext>(), c.Resolve<CustomXmlContentTypesReaderService>()));
			container.Register((c) => new AutoClonedContentControlTagPairWriterService(c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<ContentControlTagWriterService>()));
			container.Register((c) => new CustomXmlContentTypesReaderService(c.Resolve<SharedContext>(), c.Resolve<IXmlDocumentService>(), c.Resolve<CustomXmlContext>()));
			// Receives six dispatch configurations: paragraph, inserted-run content and text run,
			// each paired with an inside-table-of-contents variant. It also takes the active
			// routes service and the complex-field context.
			container.Register((c) => new ProcessDispatchConfigurationService(c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ParagraphDispatchConfiguration>(), c.Resolve<ParagraphInsideTableOfContentDispatchConfiguration>(), c.Resolve<InsertedRunContentDispatchConfiguration>(), c.Resolve<InsertedRunContentInsideTableOfContentDispatchConfiguration>(), c.Resolve<TextRunDispatchConfiguration>(), c.Resolve<TextRunInsideTableOfContentDispatchConfiguration>()));
			container.Register((c) => new IllustrationService(c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<IllustrationParserProcessorService>()));
			container.Register((c) => new IllustrationControlDataObjectFactory());
			container.Register((c) => new IllustrationPlaceholderWriterService(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<DiagramWriterContext>(), c.Resolve<IllustrationContentProcessorService>(), () => c.Resolve<TextWriter>()));
			container.Register((c) => new ContentControlOutputService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ContentControlParserContext>(), c.Resolve<ParagraphUnitOutputService>(), c.Resolve<StructureDocumentTagTypeService>()));
			// Both the current paragraph unit and the TextWriter are deferred. This writer
			// therefore resolves IParagraphUnit anew each time it invokes the delegate instead of
			// holding one unit from construction.
			container.Register((c) => new ContentControlParagraphWriterService(() => c.Resolve<IParagraphUnit>(), () => c.Resolve<TextWriter>(), c.Resolve<WriteInnerXmlService>()));
			// StructureDocumentTagContextRules feeds StructureDocumentTagContextService, which
			// feeds StructureDocumentTagTypeService on the next line. That type service is taken
			// by the content-control output service, the placeholder service and the processing
			// service factory.
			container.Register((c) => new StructureDocumentTagContextService(c.Resolve<StructureDocumentTagContextRules>()));
			container.Register((c) => new StructureDocumentTagTypeService(c.Resolve<StructureDocumentTagContextService>(), c.Resolve<ContentControlParserContext>(), c.Resolve<EntityScopeContext>()));
			// This factory, like ContentControlProcessingServiceFactory below, receives the
			// container c itself instead of a fixed set of resolved dependencies.
			container.Register((c) => new ReferenceContentConsumerFactory(c));
			container.Register((c) => new LocationDetailsService(() => c.Resolve<IDocumentItemFactory>(), c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserProcessingContext>()));
			container.Register((c) => new EquationService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register((c) => new ContentControlProcessingServiceFactory(c, c.Resolve<StructureDocumentTagTypeService>()));
			container.Register((c) => new BlockContentControlProcessingService(c.Resolve<ContentControlParserContext>(), c.Resolve<ContentControlTagPairService>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ContentControlPlaceholderService>()));
			container.Register((c) => new InlineContentControlProcessingService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ContentControlParserContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ContentControlTagPairService>(), c.Resolve<ContentControlPlaceholderService>(), c.Resolve<ContextInformationService>()));
			container.Register((c) => new ContentControlTagPairService(c.Resolve<GarletorFrameworkService>(), c.Resolve<ContentControlAbstractTagService>(), c.Resolve<PictureContentControlService>()));
			container.Register((c) => new ContentControlPlaceholderService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ContentControlParserContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ContentControlAbstractTagService>(), c.Resolve<StructureDocumentTagTypeService>()));
			container.Register((c) => new ContentControlAbstractTagService(c.Resolve<ContentControlParserContext>(), c.Resolve<EntityConversionService>(), c.Resolve<TrimStringToASpecificNumberOfCharactersService>(), c.Resolve<XmlTagBuilderService>()));
			// Each Writer is parameterised by a writer service type and a context type, and is
			// built from the container c alone. Footnotes and endnotes reuse the generic
			// NoteWriterService with their own context types. Services without a dedicated context
			// use NullWriterContext.
			container.Register((c) => new Writer<NoteWriterService<FootnoteWriterProcessingContext>, FootnoteWriterProcessingContext>(c));
			container.Register((c) => new Writer<NoteWriterService<EndnoteWriterProcessingContext>, EndnoteWriterProcessingContext>(c));
			container.Register((c) => new Writer<CommentWriterService, CommentWriterProcessingContext>(c));
			container.Register((c) => new Writer<SequencedFilesWriterService, HeaderAndFooterWriterProcessingContext>(c));
			container.Register((c) => new Writer<CorePropertiesWriterService, NullWriterContext>(c));
			container.Register((c) => new Writer<MultipleRelationshipsWriterService, NullWriterContext>(c));
			container.Register((c) => new Writer<StylesWriter, NullWriterContext>(c));
			container.Register((c) => new Writer<DataBoundContentControlWriterService, NullWriterContext>(c));
			container.Register((c) => new Writer<UserCommentWriterService, NullWriterContext>(c));
			container.Register((c) => new Writer<CopyRemainingFilesService, NullWriterContext>(c));
			// HeaderAndFooterWriter, DiagramWriter and the FileWriter below are likewise
			// constructed from the container alone.
			container.Register((c) => new HeaderAndFooterWriter(c));
			container.Register((c) => new DiagramWriter(c));
			// The endnote and footnote note writers share FootnotesAndEndnotesWriterService as a
			// dependency type and differ only in their processing context. These are the two
			// closed generic types the Writer registrations above refer to.
			container.Register((c) => new NoteWriterService<EndnoteWriterProcessingContext>(c.Resolve<FootnotesAndEndnotesWriterService>(), c.Resolve<EndnoteWriterProcessingContext>()));
			container.Register((c) => new NoteWriterService<FootnoteWriterProcessingContext>(c.Resolve<FootnotesAndEndnotesWriterService>(), c.Resolve<FootnoteWriterProcessingContext>()));
			container.Register((c) => new UserCommentWriterService(c.Resolve<CommentWriterProcessingContext>(), c.Resolve<DocxWriterProcessingContext>(), () => c.Resolve<DocumentWriter>(), c.Resolve<IFileService>()));
			container.Register((c) => new MultipleRelationshipsWriterService(c.Resolve<DocxWriterProcessingContext>(), c.Resolve<HyperlinkWriterProcessingContext>(), () => c.Resolve<IRelationshipWriterService>()));
			container.Register((c) => new FileWriter(c));
			container.Register((c) => new PictureContentControlService(c.Resolve<GarletorFrameworkService>()));
			// The simple and complex field dispatch services both take
			// FieldWithoutTranslatableContentService and ActiveDispatchRoutesService. The simple
			// one also takes FieldScopeContextService, which is itself built from the simple-field
			// context, the entity scope and the same field-without-content service.
			container.Register((c) => new SimpleFieldDispatchConfigurationService(c.Resolve<SimpleFieldParserProcessingContext>(), c.Resolve<SimpleFieldDispatchConfiguration>(), c.Resolve<SimpleFieldWithoutTranslatableContentDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<FieldScopeContextService>(), c.Resolve<FieldWithoutTranslatableContentService>()));
			container.Register((c) => new ComplexFieldDispatchConfigurationService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<FieldWithoutTranslatableContentService>(), c.Resolve<ComplexFieldDispatchConfiguration>()));
			container.Register((c) => new FieldWithoutTranslatableContentService(c.Resolve<ComplexFieldParserProcessingContext>()));
			container.Register((c) => new FieldScopeContextService(c.Resolve<SimpleFieldParserProcessingContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<FieldWithoutTranslatableContentService>()));
			container.Register((c) => new DateTimeConvertorService(c.Resolve<DocxWriterProcessingContext>()));
			// INativeOutputFileProperties is deferred through a Func.
			// ActiveContentParagraphService is in turn taken by the core properties writer, the
			// paragraph text conversion service and the paragraph unit events publisher.
			container.Register((c) => new ActiveContentParagraphService(() => c.Resolve<INativeOutputFileProperties>()));
			container.Register((c) => new ParagraphTextConversionService(c.Resolve<SymbolConversionService>(), c.Resolve<EntityConversionService>(), c.Resolve<ActiveContentParagraphService>()));
			// Combines the markup data events publisher, which itself takes IDispatcher, with the
			// active content paragraph service.
			container.Register((c) => new ParagraphUnitEventsPublisherService(c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<ActiveContentParagraphService>()));
		}
	}
}
