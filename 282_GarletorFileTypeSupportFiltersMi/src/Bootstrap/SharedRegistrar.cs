/*
 * Wires the filter's shared parser and writer objects into the container. Each call maps a type or
 * interface to a factory lambda that builds it and resolves its constructor arguments from the
 * same container. The many argument-free contexts are registered with AsSingleInstance, and the
 * services below pull them in. Parser services such as FieldProcessorService,
 * HyperlinkParagraphInfrastructureService and IllustrationParserProcessorService all resolve
 * DocxParserProcessingContext, and writer services resolve DocxWriterProcessingContext. The lambda
 * bodies run only when the container invokes them, so a factory may resolve a type registered
 * further down, as HyperlinkParagraphInfrastructureService does with HyperlinkInterpreterService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    /// <summary>
    /// Holds no state; its only member is the static Register method, so callers never create an
    /// instance.
    /// </summary>
    internal class SharedRegistrar
    {
        /// <summary>
        /// Adds every registration in one pass and builds nothing itself. Precondition: every type
        /// passed to Resolve must be registered on this container by the time its factory runs.
        /// That includes types not registered in this method, such as DateTimeProcessorService,
        /// EntityConversionService, GarletorFrameworkService and IFileService.
        /// </summary>
        public static void Register(Container container)
        {
            // The single IDispatcher registration is resolved by both
            // RelationshipFilesProcessorService and IllustrationWriterProcessorService.
            container.Register<IDispatcher>(c => new Dispatcher()).AsSingleInstance();
            // The two date providers and StringBuilderWrapper are the only registrations in this
            // method without AsSingleInstance. Both providers are built from
            // DateTimeProcessorService.
            container.Register<ICommentDateProvider>(c => new CommentDateProvider(c.Resolve<DateTimeProcessorService>()));
            container.Register<IRevisionDateProvider>(c => new RevisionDateProvider(c.Resolve<DateTimeProcessorService>()));
            container.Register(c => new StringBuilderWrapper());
            // From here on, argument-free contexts are registered with AsSingleInstance, and each
            // one is resolved by several of the services below.
            container.Register(c => new DocxParserProcessingContext()).AsSingleInstance();
            container.Register(c => new TrackChangesParserContext()).AsSingleInstance();
            container.Register(c => new EntityScopeContext()).AsSingleInstance();
            container.Register(c => new SharedContext()).AsSingleInstance();
            container.Register(c => new FormattingProcessingContext()).AsSingleInstance();
            container.Register(c => new StyleProcessingContext()).AsSingleInstance();
            // The dispatch configuration is resolved inside the lambda, so it is needed only when
            // ActiveDispatchRoutesService is first built.
            container.Register(c => new ActiveDispatchRoutesService(
                c.Resolve<DocumentDispatchConfiguration>())).AsSingleInstance();
            container.Register(c => new ContextInformationParserContext()).AsSingleInstance();
            container.Register(c => new EndnoteParserProcessingContext()).AsSingleInstance();
            container.Register(c => new FootnoteParserProcessingContext()).AsSingleInstance();
            container.Register(c => new EndnoteWriterProcessingContext()).AsSingleInstance();
            container.Register(c => new FootnoteWriterProcessingContext()).AsSingleInstance();
            // Besides EntityConversionService and DateTimeProcessorService, this writer context
            // also receives access to ICommentDateProvider.
            container.Register(c => new CommentWriterProcessingContext(
                c.Resolve<EntityConversionService>(),
                c.Resolve<DateTimeProcessorService>(),
                c.Resolve<ICommentDateProvider>)).AsSingleInstance();
            container.Register(c => new DiagramWriterContext()).AsSingleInstance();
            container.Register(c => new DiagramPointsWriterContext()).AsSingleInstance();
            container.Register(c => new SimpleFieldParserProcessingContext()).AsSingleInstance();
            container.Register(c => new ComplexFieldParserProcessingContext()).AsSingleInstance();
            container.Register(c => new FieldWriterProcessingContext()).AsSingleInstance();
            container.Register(c => new IllustrationParserProcessingContext(c.Resolve<TrimStringToASpecificNumberOfCharactersService>())).AsSingleInstance();
            container.Register(c => new SignatureLineParserContext()).AsSingleInstance();
            container.Register(c => new SignatureLineWriterContext()).AsSingleInstance();
            container.Register(c => new IllustrationWriterContext()).AsSingleInstance();
            container.Register(c => new DocxWriterProcessingContext()).AsSingleInstance();
            container.Register(c => new HeaderAndFooterWriterProcessingContext()).AsSingleInstance();
            container.Register(c => new CorePropertiesWriterProcessingContext()).AsSingleInstance();
            container.Register(c => new ContentControlParserContext()).AsSingleInstance();
            container.Register(c => new ContentControlWriterContext()).AsSingleInstance();
            container.Register(c => new ListContentControlWriterContext()).AsSingleInstance();
            // Unlike most contexts here, this one takes a dependency, EntityConversionService. It
            // is read by RelationshipFilesProcessorService,
            // HyperlinkParagraphInfrastructureService, HyperlinkInterpreterService and
            // DiagramParagraphsParserProcessorService.
            container.Register(c => new RelationshipParserContext(c.Resolve<EntityConversionService>())).AsSingleInstance();
            container.Register(c => new RelationshipFilesProcessorService(
                c.Resolve<RelationshipParserContext>(),
                c.Resolve<SharedContext>(),
                c.Resolve<IFileService>(),
                c.Resolve<NestingContextsService>(),
                c.Resolve<IDispatcher>()
            )).AsSingleInstance();
            // Combines the general parser context with both field parser contexts. It also takes
            // ExtractDisplayAndValueTextProcessor, which is built further down on top of
            // GenericInstructionTextProcessor.
            container.Register(c => new FieldProcessorService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<SimpleFieldParserProcessingContext>(),
                c.Resolve<ComplexFieldParserProcessingContext>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<SubParagraphUnitService>(),
                c.Resolve<TrimStringToASpecificNumberOfCharactersService>(),
                c.Resolve<EntityConversionService>(),
                c.Resolve<ExtractDisplayAndValueTextProcessor>()
            )).AsSingleInstance();
            container.Register(c => new FieldContentFormattingProcessorService(
                c.Resolve<DocxWriterProcessingContext>(),
                c.Resolve<ParseStringToEntitiesService>(),
                c.Resolve<FormattingService>()
            )).AsSingleInstance();
            // Mixes the parser-side DocxParserProcessingContext with writer objects
            // (IllustrationWriterContext, TemporaryStreamWriter and three writer processor
            // services), so parsing and writing for illustrations meet here.
            container.Register(c => new IllustrationContentProcessorService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<IllustrationWriterContext>(),
                c.Resolve<ParseStringToEntitiesService>(),
                c.Resolve<FormattingService>(),
                c.Resolve<SwitchCurrentInstanceService>(),
                c.Resolve<IllustrationPropertiesWriterProcessorService>(),
                c.Resolve<SignatureLinePropertiesWriterProcessorService>(),
                c.Resolve<IllustrationWriterProcessorService>(),
                c.Resolve<TemporaryStreamWriter>())).AsSingleInstance();
            // Starts the hyperlink group. HyperlinkInterpreterService, registered below, sits at
            // its base and depends only on RelationshipParserContext and EntityConversionService.
            // This service uses it, the infrastructure services build on both, and the processors
            // sit on top. Making HyperlinkInterpreterService depend on any of these would form a
            // cycle in which each factory keeps resolving the other.
            container.Register(c => new HyperlinkParagraphInfrastructureService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<SymbolConversionService>(),
                c.Resolve<HyperlinkInterpreterService>(),
                c.Resolve<RelationshipParserContext>()
            )).AsSingleInstance();
            // Builds on HyperlinkParagraphInfrastructureService and is in turn shared by the
            // illustration hyperlink processor, the fallback processor and
            // DiagramParagraphsParserProcessorService.
            container.Register(c => new IllustrationHyperlinkInfrastructureService(
                c.Resolve<HyperlinkInterpreterService>(),
                c.Resolve<HyperlinkParagraphInfrastructureService>(),
                c.Resolve<TrimStringToASpecificNumberOfCharactersService>())).AsSingleInstance();
            container.Register(c => new HyperlinkProcessorService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<HyperlinkInterpreterService>(),
                c.Resolve<HyperlinkParagraphInfrastructureService>(),
                c.Resolve<TrimStringToASpecificNumberOfCharactersService>())).AsSingleInstance();
            container.Register(c => new IllustrationHyperlinkProcessorService(
                c.Resolve<IllustrationHyperlinkInfrastructureService>())).AsSingleInstance();
            // Resolved by five services in this method, though registered after all but one of
            // them; the lambdas make that order harmless.
            container.Register(c => new HyperlinkInterpreterService(
                c.Resolve<RelationshipParserContext>(),
                c.Resolve<EntityConversionService>())).AsSingleInstance();
            // Both this fallback and IllustrationHyperlinkProcessorService are handed to
            // IllustrationParserProcessorService.
            container.Register(c => new FallbackIllustrationHyperlinkProcessorService(
                c.Resolve<HyperlinkInterpreterService>(),
                c.Resolve<IllustrationHyperlinkInfrastructureService>())).AsSingleInstance();
            // Depends on SignatureLinePropertiesParserProcessorService, which is registered right
            // after it.
            container.Register(c => new SignatureLineParagraphsParserProcessorService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<SignatureLinePropertiesParserProcessorService>())).AsSingleInstance();
            container.Register(c => new SignatureLinePropertiesParserProcessorService(
                c.Resolve<EntityConversionService>(),
                c.Resolve<SymbolConversionService>(),
                c.Resolve<GarletorFrameworkService>())).AsSingleInstance();
            container.Register(c => new HyperlinkTagPairWriterService(
                c.Resolve<DocxWriterProcessingContext>(),
                c.Resolve<MarkupDataEventsPublisherService>())).AsSingleInstance();
            container.Register(c => new HyperlinkUriExtractorService(
                c.Resolve<HyperlinkTagPairWriterService>(),
                c.Resolve<SymbolConversionService>(),
                c.Resolve<EntityConversionService>(),
                c.Resolve<ActiveContentParagraphService>())).AsSingleInstance();
            // Takes no arguments and is resolved by both HyperlinkInstructionTextProcessor and
            // ExtractDisplayAndValueTextProcessor.
            container.Register(c => new GenericInstructionTextProcessor()).AsSingleInstance();
            container.Register(c => new HyperlinkInstructionTextProcessor(
                c.Resolve<GenericInstructionTextProcessor>(),
                c.Resolve<ComplexFieldParserProcessingContext>())).AsSingleInstance();
            // The widest consumer in this method. It takes the parser contexts, the illustration,
            // diagram and signature-line paragraph services, and both the primary and fallback
            // illustration hyperlink processors.
            container.Register(c => new IllustrationParserProcessorService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<EntityScopeContext>(),
                c.Resolve<IllustrationParserProcessingContext>(),
                c.Resolve<ReferenceContentContext>(),
                c.Resolve<TrackChangesParserContext>(),
                c.Resolve<DiagramParserContext>(),
                c.Resolve<SignatureLineParserContext>(),
                c.Resolve<IllustrationParagraphsParserProcessorService>(),
                c.Resolve<DiagramParagraphsParserProcessorService>(),
                c.Resolve<SwitchCurrentInstanceService>(),
                c.Resolve<GarletorFrameworkService>(),
                c.Resolve<IllustrationHyperlinkProcessorService>(),
                c.Resolve<FallbackIllustrationHyperlinkProcessorService>(),
                c.Resolve<SignatureLineParagraphsParserProcessorService>()
            )).AsSingleInstance();
            container.Register(c => new IllustrationParagraphsParserProcessorService(
                c.Resolve<DocxParserProcessingContext>(),
                c.Resolve<IllustrationParserProcessingContext>(),
                c.Resolve<IllustrationPropertiesParserProcessorService>()
            )).AsSingleInstance();
            // Reuses IllustrationParagraphsParserProcessorService,
            // IllustrationPropertiesParserProcessorService and both illustration hyperlink
            // services. It resolves the same DiagramParserContext and
            // IllustrationParserProcessingContext registrations as
            // IllustrationParserProcessorService.
            container.Register(c => new DiagramParagraphsParserProcessorService(
                c.Resolve<DiagramParserContext>(),
                c.Resolve<DrawingParserContext>(),
                c.Resolve<DiagramConnectionListParserContext>(),
                c.Resolve<IllustrationParserProcessingContext>(),
                c.Resolve<RelationshipParserContext>(),
                c.Resolve<IllustrationPropertiesParserProcessorService>(),
                c.Resolve<IllustrationParagraphsParserProcessorService>(),
                c.Resolve<IllustrationHyperlinkProcessorService>(),
                c.Resolve<IllustrationHyperlinkInfrastructureService>(),
                c.Resolve<TextExtractorService>(),
                c.Resolve<TrimStringToASpecificNumberOfCharactersService>())).AsSingleInstance();
            // Resolves the same IllustrationWriterContext and TemporaryStreamWriter registrations
            // as IllustrationContentProcessorService, which also resolves this service itself.
            container.Register(c => new IllustrationWriterProcessorService(
                c.Resolve<DocxWriterProcessingContext>(),
                c.Resolve<IllustrationWriterContext>(),
                c.Resolve<ParagraphUnitEventsPublisherService>(),
                c.Resolve<TemporaryStreamWriter>(),
                c.Resolve<IDispatcher>()
            )).AsSingleInstance();
            container.Register(c => new IllustrationPropertiesParserProcessorService(
                c.Resolve<EntityConversionService>(),
                c.Resolve<SymbolConversionService>(),
                c.Resolve<GarletorFrameworkService>())).AsSingleInstance();
            // Wraps GenericInstructionTextProcessor and is consumed by FieldProcessorService.
            container.Register(c => new ExtractDisplayAndValueTextProcessor(c.Resolve<GenericInstructionTextProcessor>())).AsSingleInstance();
            container.Register(c => new HyperlinkWriterProcessingContext()).AsSingleInstance();
            container.Register(c => new CommentParserProcessingContext()).AsSingleInstance();
            // ReferenceContentContext and the diagram and drawing contexts after it are already
            // resolved by the illustration and diagram parser services above.
            container.Register(c => new ReferenceContentContext()).AsSingleInstance();
            container.Register(c => new DiagramParserContext()).AsSingleInstance();
            container.Register(c => new DiagramConnectionListParserContext()).AsSingleInstance();
            container.Register(c => new DrawingParserContext()).AsSingleInstance();
            container.Register(c => new ThemeContext()).AsSingleInstance();
            container.Register(c => new SettingsContext()).AsSingleInstance();
            container.Register(c => new CustomXmlContext()).AsSingleInstance();
            // The only context in this closing group with a dependency; it reads the same
            // EntityScopeContext registration that IllustrationParserProcessorService receives.
            container.Register(c => new StructureDocumentTagContextRules(c.Resolve<EntityScopeContext>())).AsSingleInstance();
            container.Register(c => new EmbeddedObjectParserContext()).AsSingleInstance();
        }
    }
}
