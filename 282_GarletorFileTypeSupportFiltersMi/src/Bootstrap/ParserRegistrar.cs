/*
 * Wires the document parser and its parsing consumers into the dependency injection container by
 * giving it one factory lambda per type. Each lambda builds its object by resolving constructor
 * arguments from the container, so the object graph is made from context types such as
 * DocxParserProcessingContext and FormattingProcessingContext plus services registered elsewhere.
 * Creating a lambda does not run its body, so every Resolve call inside it happens only when the
 * container invokes that factory. A few types registered here are also constructor arguments of
 * other types registered here, so those registrations belong together.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Style;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
	/// <summary>
	/// Stateless holder for the single Register entry point; calling it has no effect other than
	/// the registrations it adds to the given container.
	/// </summary>
	internal static class ParserRegistrar
	{
		/// <summary>
		/// Registers the document parser and its parsing consumers
		/// </summary>
		/// <param name="container">Instance of the dependency injection container</param>
		public static void Register(Container container)
		{
			// Registers a factory that takes a Stream argument: each time it runs, the caller's
			// stream arrives as s and a newly constructed parser is returned. The stream is only
			// passed on to Initialize; this factory does not open, read, seek or dispose it, so
			// the caller keeps ownership.
			container.Register<DocumentParser, Stream>((c, s) =>
				{
					// The parser has a parameterless constructor and needs a separate Initialize
					// call, so the factory makes both calls before returning. A caller that
					// receives the parser from the container therefore never sees one that has not
					// been initialized.
					var result = new DocumentParser();
					// The dispatcher and RelationshipParserContext are resolved when this factory
					// runs, not when Register is called, so they only need to be resolvable by the
					// time a parser is requested.
					result.Initialize(s, c.Resolve<IDispatcher>(), c.Resolve<RelationshipParserContext>());
					return result;
				});

			// Run formatting consumers start here. This one takes the placeholder and merger
			// services in addition to the two contexts, and the drawing variant on the next line
			// takes the same arguments with one more added.
			container.Register(c => new RunPropertiesConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FormattingProcessingContext>(), c.Resolve<ContentFormattingPlaceholderService>(), c.Resolve<ContentFormattingMergerService>()));
			// Same arguments as RunPropertiesConsumer, plus DrawingRunPropertiesAttributesService
			// placed between the placeholder service and the merger service, matching this
			// constructor's parameter order.
			container.Register(c => new DrawingRunPropertiesConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FormattingProcessingContext>(), c.Resolve<ContentFormattingPlaceholderService>(), c.Resolve<DrawingRunPropertiesAttributesService>(), c.Resolve<ContentFormattingMergerService>()));
			container.Register(c => new UnderlineConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new StrikethroughConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new RunStyleConsumer(c.Resolve<FormattingProcessingContext>()));
			// The endnote and footnote reference consumers share
			// FootnoteAndEndnoteReferenceService and differ only in which parser context they
			// receive.
			container.Register(c => new EndnoteReferenceConsumer(c.Resolve<EndnoteParserProcessingContext>(), c.Resolve<FootnoteAndEndnoteReferenceService>()));
			container.Register(c => new FootnoteReferenceConsumer(c.Resolve<FootnoteParserProcessingContext>(), c.Resolve<FootnoteAndEndnoteReferenceService>()));
			container.Register(c => new RunFontsConsumer(c.Resolve<FormattingProcessingContext>(), c.Resolve<DocxParserProcessingContext>()));
			container.Register(c => new FontSizeConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new VerticalTextAlignmentConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new TextOutlineTypeConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new DrawingTextOutlineConsumer(c.Resolve<FormattingProcessingContext>()));
			// Besides EquationService, the equation consumer takes
			// ComplexFieldParserProcessingContext. The same service type is also passed to
			// HyperlinkComplexFieldService below.
			container.Register(c => new EquationConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<EquationService>()));
			container.Register(c => new CapsConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new SymbolTagConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<FormattingService>()));
			container.Register(c => new FormattingWithBooleanValueConsumer(c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new FormattingWithStringValueConsumer(c.Resolve<FormattingProcessingContext>()));
			// Unlike the neighbouring formatting consumers, which need only
			// FormattingProcessingContext, this one also receives EntityScopeContext and
			// DocxParserProcessingContext.
			container.Register(c => new UnsupportedFormattingConsumer(c.Resolve<FormattingProcessingContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<DocxParserProcessingContext>()));
			// Field consumers: four of these five take only FieldProcessorService. The
			// simple-field consumer without translatable content also takes its own parser context
			// and FieldScopeContextService.
			container.Register(c => new CreatePlaceholderForSimpleFieldConsumer(c.Resolve<FieldProcessorService>()));
			container.Register(c => new SimpleFieldWithoutTranslatableContentConsumer(c.Resolve<SimpleFieldParserProcessingContext>(), c.Resolve<FieldProcessorService>(), c.Resolve<FieldScopeContextService>()));
			container.Register(c => new CreatePlaceholderForComplexFieldConsumer(c.Resolve<FieldProcessorService>()));
			container.Register(c => new CreatePlaceholderAndExtractTextForComplexFieldConsumer(c.Resolve<FieldProcessorService>()));
			container.Register(c => new CreatePlaceholderWithValueAndExtractTextForSimpleFieldConsumer(c.Resolve<FieldProcessorService>()));
			// Registered among the consumers because PostOutputParagraphConsumer, registered
			// further down, resolves this type as a constructor argument. It takes nine arguments,
			// including the type written as
			// InstructionTextProcessors.HyperlinkInstructionTextProcessor and the EquationService
			// that the equation consumer also uses.
			container.Register(c => new HyperlinkComplexFieldService(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<InstructionTextProcessors.HyperlinkInstructionTextProcessor>(), c.Resolve<HyperlinkProcessorService>(), c.Resolve<EntityConversionService>(), c.Resolve<HyperlinkParagraphInfrastructureService>(), c.Resolve<HyperlinkInterpreterService>(), c.Resolve<EndFieldTypeProcessService>(), c.Resolve<EquationService>()));
			// Text, tab, positional tab and special character consumers take
			// DocxParserProcessingContext and GarletorFrameworkService. The text consumer also
			// takes EntityConversionService.
			container.Register(c => new TextConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<EntityConversionService>()));
			container.Register(c => new TabConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new PositionalTabConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new SpecialCharactersConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			// Both special font consumers take SymbolPlaceholderService. Only the run-level one
			// also receives EntityConversionService.
			container.Register(c => new SpecialFontConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<SymbolPlaceholderService>(), c.Resolve<EntityConversionService>()));
			container.Register(c => new SpecialParagraphStyleFontConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<SymbolPlaceholderService>()));
			// ExtractStyleConsumer and the style attribute consumers on the following lines are
			// built around StyleProcessingContext. Only some of them also take
			// GarletorFrameworkService or FormattingValueService.
			container.Register(c => new ExtractStyleConsumer(c.Resolve<StyleProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<FormattingValueService>()));
			// The endnote and footnote tag-pair tracking consumers take the same two contexts in
			// the same order.
			container.Register(c => new TrackEndnoteFormattingTagPairConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new TrackFootnoteFormattingTagPairConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<FormattingProcessingContext>()));
			container.Register(c => new RemoveCommentReferenceContentFormattingTagPairConsumer(c.Resolve<DocxParserProcessingContext>()));
			container.Register(c => new HiddenPropertyConsumer(c.Resolve<StyleProcessingContext>()));
			container.Register(c => new StyleIdAttributeConsumer(c.Resolve<StyleProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new IsDefaultAttributeConsumer(c.Resolve<StyleProcessingContext>()));
			container.Register(c => new StyleTypeAttributeConsumer(c.Resolve<StyleProcessingContext>()));

			// Next group: bidi, hyperlink, comment, bookmark and tracked-change consumers, most of
			// which take DocxParserProcessingContext together with GarletorFrameworkService.
			container.Register(c => new BidiOverrideAndEmbeddedConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new HyperlinkConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<HyperlinkProcessorService>()));
			container.Register(c => new HyperlinkOnClickConsumer(c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<IllustrationHyperlinkProcessorService>()));
			// The diagram point hyperlink consumer combines the illustration, diagram and document
			// contexts with the illustration hyperlink processor, the framework service and
			// ParagraphUnitOutputService.
			container.Register(c => new DiagramPointHyperlinkOnClickConsumer(c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<DiagramParserContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<IllustrationHyperlinkProcessorService>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ParagraphUnitOutputService>()));
			// The inserted and deleted run content consumers take identical argument lists,
			// including TrackChangesParserContext and DateTimeProcessorService.
			container.Register(c => new InsertedRunContentConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<DateTimeProcessorService>()));
			// The comment consumers share CommentParserProcessingContext. This one also takes
			// ReferenceContentContext, which ReferenceContentConsumer at the end of the method
			// also receives.
			container.Register(c => new CommentRangeConsumer(c.Resolve<CommentParserProcessingContext>(), c.Resolve<ReferenceContentContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new CreateDrarovexCommentConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<DateTimeProcessorService>()));
			container.Register(c => new MergeNestedDrarovexCommentsConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new CommentMarkerConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new BookmarkConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<EntityScopeContext>()));
			container.Register(c => new DeletedRunContentConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<DateTimeProcessorService>()));
			// The endnote and footnote cleanup consumers differ only in type; each takes just
			// FootnoteAndEndnoteFormattingCleanupService.
			container.Register(c => new EndnoteFormattingCleanupConsumer(c.Resolve<FootnoteAndEndnoteFormattingCleanupService>()));
			container.Register(c => new FootnoteFormattingCleanupConsumer(c.Resolve<FootnoteAndEndnoteFormattingCleanupService>()));
			// Besides being a consumer in its own right, this type is resolved as a constructor
			// argument of PostOutputParagraphConsumer.
			container.Register(c => new StructureParagraphUnitForCommentConsumer(c.Resolve<GarletorFrameworkService>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<ParagraphUnitOutputService>()));
			container.Register(c => new SimpleBreakConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			container.Register(c => new SpecialBreakConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<XmlTagBuilderService>()));
			container.Register(c => new CarriageReturnConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>()));
			// The signature line consumer takes only the signature line context and the
			// illustration context.
			container.Register(c => new SignatureLineConsumer(c.Resolve<SignatureLineParserContext>(), c.Resolve<IllustrationParserProcessingContext>()));
			// The illustration consumers from here to the canvas consumer are each built around
			// IllustrationParserProcessorService. Only the picture and canvas consumers also take
			// ComplexFieldParserProcessingContext.
			container.Register(c => new PictureConsumer(c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new OldShapeConsumer(c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new OldShapeRepresentationsConsumer(c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new ShapeConsumer(c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new OldGroupConsumer(c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new GroupConsumer(c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new GroupShapeConsumer(c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new CanvasConsumer(c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<IllustrationParserProcessorService>()));
			// The document properties and non-visual drawing properties consumers take only
			// IllustrationParserProcessingContext.
			container.Register(c => new DocPropertiesConsumer(c.Resolve<IllustrationParserProcessingContext>()));
			container.Register(c => new NonVisualDrawingPropertiesConsumer(c.Resolve<IllustrationParserProcessingContext>()));
			// The diagram point consumer takes three parser contexts.
			// DiagramConnectionListParserContext is also the only argument of the diagram
			// connection consumer two lines below.
			container.Register(c => new DiagramPointConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<DrawingParserContext>(), c.Resolve<DiagramConnectionListParserContext>()));
			container.Register(c => new DiagramPointNonVisualDrawingPropertiesConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<DiagramParserContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ParagraphUnitOutputService>()));
			container.Register(c => new DiagramConnectionConsumer(c.Resolve<DiagramConnectionListParserContext>()));
			// The alternate content, drawing, old picture and illustration consumers all take
			// IllustrationService and IllustrationControlDataObjectFactory. Their argument order
			// varies to match each constructor.
			container.Register(c => new AlternateContentConsumer(c.Resolve<IllustrationParserProcessorService>(), c.Resolve<IllustrationService>(), c.Resolve<IllustrationControlDataObjectFactory>()));
			container.Register(c => new AlternateContentFallbackConsumer(c.Resolve<IllustrationParserProcessingContext>()));
			// The diagram consumer takes the diagram file processor with the illustration and
			// diagram contexts. The data model consumer on the next line takes
			// DrawingFileProcessorService instead.
			container.Register(c => new DiagramConsumer(c.Resolve<DiagramFileProcessorService>(), c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<DiagramParserContext>(), c.Resolve<IllustrationParserProcessorService>()));
			container.Register(c => new DiagramDataModelConsumer(c.Resolve<DrawingFileProcessorService>()));
			container.Register(c => new DiagramInFallbackConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<RelationshipParserContext>(), c.Resolve<IllustrationParserProcessingContext>()));

			container.Register(c => new DrawingFontNameConsumer(c.Resolve<FormattingProcessingContext>(), c.Resolve<DocxParserProcessingContext>()));

			// Theme colour consumers share ThemeContext. Only the colour scheme consumer also
			// takes EntityScopeContext.
			container.Register(c => new ColorSchemeConsumer(c.Resolve<EntityScopeContext>(), c.Resolve<ThemeContext>()));
			container.Register(c => new ColorSchemeMappingConsumer(c.Resolve<ThemeContext>()));

			// The drawing font colour and font reference consumers share DrawingFontColorService.
			// The reference consumer pairs it with DiagramParserContext instead of
			// FormattingProcessingContext.
			container.Register(c => new DrawingFontColorConsumer(c.Resolve<FormattingProcessingContext>(), c.Resolve<DrawingFontColorService>()));
			container.Register(c => new DrawingFontReferenceConsumer(c.Resolve<DrawingFontColorService>(), c.Resolve<DiagramParserContext>(), c.Resolve<GarletorFrameworkService>()));
			// The offset and extents consumers take the same two contexts. The absolute position
			// and relative alignment consumers that follow need only the illustration context.
			container.Register(c => new ObjectOffsetConsumer(c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<DrawingParserContext>()));
			container.Register(c => new ObjectExtentsConsumer(c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<DrawingParserContext>()));
			container.Register(c => new AbsolutePositionOffsetConsumer(c.Resolve<IllustrationParserProcessingContext>()));
			container.Register(c => new RelativeAlignmentConsumer(c.Resolve<IllustrationParserProcessingContext>()));
			// Style processing for illustrations goes through Css2ProcessorService together with
			// the illustration context.
			container.Register(c => new ProcessStyleConsumer(c.Resolve<IllustrationParserProcessingContext>(), c.Resolve<Css2ProcessorService>()));
			container.Register(c => new DrawingDataModelExtensionBlockConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<RelationshipParserContext>()));
			container.Register(c => new DrawingShapeConsumer(c.Resolve<DiagramParserContext>(), c.Resolve<DrawingParserContext>()));
			// The content of a content control is handled here with ContentControlParserContext
			// and three services. The consumer for the structured document tag itself, registered
			// three lines below, takes the same context.
			container.Register(c => new StructuredDocumentTagContentConsumer(c.Resolve<ContentControlParserContext>(), c.Resolve<ContentControlPlaceholderService>(), c.Resolve<ContentControlProcessingServiceFactory>(), c.Resolve<SwitchCurrentInstanceService>()));
			// Has the widest constructor in the method, with ten arguments covering document,
			// field, comment and style contexts plus paragraph-preserving and placeholder
			// conversion services. All arguments are passed positionally in constructor order.
			container.Register(c => new PreOutputParagraphConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<StyleProcessingContext>(), c.Resolve<HiddenTextService>(), c.Resolve<StructureParagraphUnitForEmptyParagraphThatNeedToBePreservedService>(), c.Resolve<ConvertTagPairTextToPlaceholderService>(), c.Resolve<FieldProcessorService>(), c.Resolve<EndFieldTypeProcessService>(), c.Resolve<GarletorFrameworkService>()));
			// Depends on HyperlinkComplexFieldService and
			// StructureParagraphUnitForCommentConsumer, both registered earlier in this method.
			// Resolving this consumer therefore also builds those two types through their own
			// factories.
			container.Register(c => new PostOutputParagraphConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<CommentParserProcessingContext>(), c.Resolve<ComplexFieldParserProcessingContext>(), c.Resolve<HyperlinkComplexFieldService>(), c.Resolve<StructureParagraphUnitForCommentConsumer>(), c.Resolve<FieldProcessorService>()));
			// Takes NestingContextsService and TrackChangesParserContext along with the content
			// control context, output service and type service.
			container.Register(c => new StructuredDocumentTagConsumer(c.Resolve<ContentControlParserContext>(), c.Resolve<DocxParserProcessingContext>(), c.Resolve<NestingContextsService>(), c.Resolve<TrackChangesParserContext>(), c.Resolve<ContentControlOutputService>(), c.Resolve<StructureDocumentTagTypeService>()));

			container.Register(c => new DrawingConsumer(c.Resolve<IllustrationParserProcessorService>(), c.Resolve<EntityScopeContext>(), c.Resolve<IllustrationService>(), c.Resolve<IllustrationControlDataObjectFactory>()));
			container.Register(c => new OldPictureConsumer(c.Resolve<IllustrationParserProcessorService>(), c.Resolve<IllustrationService>(), c.Resolve<IllustrationControlDataObjectFactory>(), c.Resolve<EntityScopeContext>()));
			container.Register(c => new IllustrationConsumer(c.Resolve<IllustrationControlDataObjectFactory>(), c.Resolve<IllustrationService>()));
			// The core properties consumer combines DocxParserProcessingContext and
			// ContextInformationParserContext with the framework, conversion and paragraph output
			// services.
			container.Register(c => new CorePropertiesConsumer(c.Resolve<DocxParserProcessingContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<EntityConversionService>(), c.Resolve<ParagraphUnitOutputService>(), c.Resolve<ContextInformationParserContext>()));
			// Last registration: the reference content consumer takes ReferenceContentContext,
			// which the comment range consumer also uses, plus StyleProcessingContext.
			container.Register(c => new ReferenceContentConsumer(c.Resolve<ReferenceContentContext>(), c.Resolve<StyleProcessingContext>()));
		}
	}
}
