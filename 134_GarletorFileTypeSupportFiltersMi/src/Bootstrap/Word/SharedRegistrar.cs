/*
 * Fills a dependency container with the Word filter's shared parts: context objects, comment and
 * revision date providers, hyperlink, field instruction-text and illustration services, and
 * interface-to-implementation mappings. Register only adds factory lambdas, and each lambda pulls
 * its own dependencies through c.Resolve when it is invoked. Most context objects and many
 * services are chained with AsSingleInstance, while others, such as StringBuilderWrapper and the
 * illustration paragraph builders, are registered without it. Several factories name types that
 * are registered further down, such as HyperlinkAddressProcessor and HyperlinkWriterContext, so
 * they rely on the container running factories at resolve time rather than at registration.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    static class SharedRegistrar
    {
        /// <summary>
        /// Apart from the entity parameter of the name delegate, no lambda here captures anything
        /// but its own parameter c, so every registration depends only on what the container can
        /// resolve.
        /// </summary>
        public static void Register(Container container)
        {
            // A consumer that resolves Func<Entity, string> gets a delegate that returns the
            // entity's Name property unchanged.
            container.Register(c => new Func<Entity, string>(e => e.Name));

            // Comment dates and revision dates each sit behind their own interface, but both
            // providers are built on the DateTimeProcessorService resolved from the container, so
            // both kinds of date go through the same processor.
            container.Register<ICommentDateProvider>(c => new CommentDateProvider(c.Resolve<DateTimeProcessorService>()));
            container.Register<IRevisionDateProvider>(c => new RevisionDateProvider(c.Resolve<DateTimeProcessorService>()));

            // StringBuilderWrapper is registered without AsSingleInstance, unlike the context
            // objects that follow it.
            container.Register(c => new StringBuilderWrapper());
            // The contexts from here to StyleContext take no constructor arguments and are marked
            // AsSingleInstance; services further down receive them through c.Resolve, so a service
            // that fills one and a service that reads it must resolve the same registration.
            container.Register(c => new IllustrationParagraphsOrderingContext()).AsSingleInstance();
            container.Register(c => new SymbolExtensionContext()).AsSingleInstance();
            container.Register(c => new DocxParserContext()).AsSingleInstance();
            container.Register(c => new AlternateContentContext()).AsSingleInstance();
            container.Register(c => new CustomRevisionMarkerScopeContext()).AsSingleInstance();
            container.Register(c => new BookmarkContext()).AsSingleInstance();
            container.Register(c => new TrackChangesParserContext()).AsSingleInstance();
            container.Register(c => new TrackChangesWriterContext()).AsSingleInstance();
            container.Register(c => new EquationContext()).AsSingleInstance();
            container.Register(c => new SharedContext()).AsSingleInstance();
            container.Register(c => new ContentTypesContext()).AsSingleInstance();
            container.Register(c => new FormattingContext()).AsSingleInstance();
            container.Register(c => new StyleContext()).AsSingleInstance();

            // The active dispatch routes are built from the DocumentDispatchConfiguration resolved
            // from the container.
            container.Register(c => new ActiveDispatchRoutesService(c.Resolve<DocumentDispatchConfiguration>())).AsSingleInstance();

            container.Register(c => new ContextInformationParserContext()).AsSingleInstance();
            container.Register(c => new EndnoteParserContext()).AsSingleInstance();
            container.Register(c => new FootnoteParserContext()).AsSingleInstance();
            container.Register(c => new EndnoteWriterContext()).AsSingleInstance();
            container.Register(c => new NumberingWriterContext()).AsSingleInstance();

            container.Register(c => new GlossaryDocumentParserContext()).AsSingleInstance();
            container.Register(c => new GlossaryDocumentWriterContext()).AsSingleInstance();
            container.Register(c => new FootnoteWriterContext()).AsSingleInstance();
            container.Register(c => new CommentWriterContext()).AsSingleInstance();
            container.Register(c => new DiagramWriterContext()).AsSingleInstance();
            container.Register(c => new ChartWriterContext()).AsSingleInstance();
            container.Register(c => new DiagramPointsWriterContext()).AsSingleInstance();

            // One field-content list is registered under the interface type IList<IFieldContent>
            // with AsSingleInstance. The simple and complex field parser contexts below both
            // resolve that interface, so if the container keeps one instance, both are constructed
            // with the same list object.
            container.Register<System.Collections.Generic.IList<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field.IFieldContent>>(c => new System.Collections.Generic.List<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field.IFieldContent>()).AsSingleInstance();
            container.Register(c => new SimpleFieldParserContext(c.Resolve<System.Collections.Generic.IList<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field.IFieldContent>>())).AsSingleInstance();
            container.Register(c => new ComplexFieldParserContext(c.Resolve<System.Collections.Generic.IList<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field.IFieldContent>>())).AsSingleInstance();

            container.Register(c => new FieldWriterContext()).AsSingleInstance();
            container.Register(c => new LegacyFormFieldParserContext()).AsSingleInstance();
            container.Register(c => new LegacyFormFieldWriterContext()).AsSingleInstance();

            container.Register(c => new IllustrationParserContext()).AsSingleInstance();
            container.Register(c => new SignatureLineWriterContext()).AsSingleInstance();
            container.Register(c => new IllustrationWriterContext()).AsSingleInstance();
            container.Register(c => new IllustrationWriterBufferContext()).AsSingleInstance();

            container.Register(c => new EquationWriterContext()).AsSingleInstance();
            container.Register(c => new DocxWriterContext()).AsSingleInstance();
            container.Register(c => new HeaderAndFooterWriterContext()).AsSingleInstance();
            // The properties parser context is registered once as its concrete type; the next line
            // maps IDocumentPropertiesParserContext onto it.
            container.Register(c => new DocxDocumentPropertiesParserContext()).AsSingleInstance();
            // The interface registration has no factory of its own but resolves the concrete
            // registration, so it yields whatever instance that registration yields.
            container.Register<IDocumentPropertiesParserContext>(c => c.Resolve<DocxDocumentPropertiesParserContext>());
            container.Register(c => new CustomPropertyParserContext()).AsSingleInstance();
            container.Register(c => new CorePropertyWriterContext()).AsSingleInstance();
            container.Register(c => new CustomPropertyWriterContext()).AsSingleInstance();
            container.Register(c => new ExtendedPropertyWriterContext()).AsSingleInstance();
            container.Register(c => new ContentControlParserContext()).AsSingleInstance();
            container.Register(c => new ContentControlWriterContext()).AsSingleInstance();
            container.Register(c => new ListContentControlWriterContext()).AsSingleInstance();
            container.Register(c => new RelationshipParserContext()).AsSingleInstance();
            container.Register(c => new TableWriterContext()).AsSingleInstance();
            // Code asking for an ILanguageProvider receives the DocxWriterContext registration,
            // forwarded the same way as the properties parser interface above.
            container.Register<ILanguageProvider>(c => c.Resolve<DocxWriterContext>());
            // The text of the shared core services (text extraction, drawing text) is converted as
            // the Word filter converts its own.
            container.Register<ITextConversionService>(c => c.Resolve<DocxTextConversionService>());
            // The output file's properties are read only when a paragraph's active side is asked
            // for; the writer registers those of its output file in place of this lookup.
            container.Register<Func<global::Garletor.FileTypeSupport.Framework.NativeApi.INativeOutputFileProperties>>(c => () => c.Resolve<global::Garletor.FileTypeSupport.Framework.NativeApi.INativeOutputFileProperties>());

            // Relationship files are processed with the relationship parser context, the shared
            // context, the file service, the nesting contexts service and the dispatcher, all
            // taken from the container when this service is built.
            container.Register(c => new RelationshipFilesProcessorService(c.Resolve<RelationshipParserContext>(), c.Resolve<SharedContext>(), c.Resolve<IFileService>(), c.Resolve<NestingContextsService>(), c.Resolve<IDispatcher>())).AsSingleInstance();
            // Field content formatting combines the writer context with string-to-entity parsing
            // and the formatting service.
            container.Register(c => new FieldContentFormattingProcessorService(c.Resolve<DocxWriterContext>(), c.Resolve<ParseStringToEntitiesService>(), c.Resolve<FormattingService>())).AsSingleInstance();
            // The hyperlink paragraph infrastructure needs HyperlinkAddressProcessor and
            // HyperlinkInterpreterService, both registered after this line, which depends on
            // factories running at resolve time.
            container.Register(c => new HyperlinkParagraphInfrastructureService(c.Resolve<DocxParserContext>(),
                c.Resolve<ContextInformationParserContext>(), c.Resolve<RelationshipParserContext>(),
                c.Resolve<SymbolConversionService>(), c.Resolve<SubParagraphUnitService>(),
                c.Resolve<HyperlinkAddressProcessor>(), c.Resolve<HyperlinkInterpreterService>())).AsSingleInstance();
            // The context-information provider has no AsSingleInstance and only wraps the
            // infrastructure service, which is itself marked AsSingleInstance.
            container.Register(c => new HyperlinkContextInformationProvider(
                                c.Resolve<HyperlinkParagraphInfrastructureService>()));
            // HyperlinkAddressProcessor takes no dependencies and has no AsSingleInstance.
            container.Register(c => new HyperlinkAddressProcessor());
            // The hyperlink processor resolves the same infrastructure service as the
            // context-information provider above.
            container.Register(c => new HyperlinkProcessorService(c.Resolve<DocxParserContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<HyperlinkParagraphInfrastructureService>(), c.Resolve<TextVisibilityService>())).AsSingleInstance();
            // Illustration hyperlinks depend on IllustrationParagraphCreator, registered further
            // down without AsSingleInstance.
            container.Register(c => new IllustrationHyperlinkProcessorService(c.Resolve<IllustrationParagraphCreator>()));
            container.Register(c => new HyperlinkInterpreterService(c.Resolve<RelationshipParserContext>(), c.Resolve<DocxTextConversionService>())).AsSingleInstance();
            // Signature line properties become paragraphs through SignatureLineParagraphFactory,
            // which is marked AsSingleInstance on the next line.
            container.Register(c => new SignatureLinePropertiesToParagraphCreator(c.Resolve<SignatureLineParagraphFactory>()));
            container.Register(c => new SignatureLineParagraphFactory(
                        c.Resolve<DocxTextConversionService>(), c.Resolve<SymbolConversionService>(), c.Resolve<SubParagraphUnitService>())).AsSingleInstance();
            // Writing hyperlink tags needs HyperlinkWriterContext, registered later with the other
            // hyperlink contexts; the URI extractor that follows is built on top of this tag
            // writer.
            container.Register(c => new HyperlinkTagWriterService(c.Resolve<DocxWriterContext>(), c.Resolve<HyperlinkWriterContext>(), c.Resolve<MarkupDataEventsPublisherService>(), c.Resolve<ParagraphTextConversionService>(), c.Resolve<EntityConversionService>(), c.Resolve<DocxTextConversionService>())).AsSingleInstance();
            container.Register(c => new HyperlinkUriExtractorService(c.Resolve<HyperlinkTagWriterService>(), c.Resolve<SymbolConversionService>(), c.Resolve<DocxTextConversionService>(),
                c.Resolve<ActiveContentParagraphService>(), c.Resolve<HyperlinkWriterContext>())).AsSingleInstance();
            // GenericInstructionTextProcessor is handed to the hyperlink, user-info and SET
            // processors and to RecreateInstructionTextParserService below.
            container.Register(c => new GenericInstructionTextProcessor()).AsSingleInstance();
            container.Register(c => new HyperlinkInstructionTextProcessor(
                c.Resolve<FieldWriterContext>(),
                c.Resolve<GenericInstructionTextProcessor>(), c.Resolve<DocxTextConversionService>(), c.Resolve<ActiveContentParagraphService>(), c.Resolve<SymbolConversionService>(), c.Resolve<HyperlinkTagWriterService>())).AsSingleInstance();
            // The user-info processor takes the same arguments in the same order as the SET
            // processor further down, but is registered without AsSingleInstance.
            container.Register(c => new UserInfoFieldInstrTextProcessor(
                    c.Resolve<FieldWriterContext>(),
                    c.Resolve<GenericInstructionTextProcessor>(),
                    c.Resolve<ActiveContentParagraphService>(),
                     c.Resolve<SymbolConversionService>(), c.Resolve<DocxTextConversionService>()));
            // Both the content handler and the parser service are constructed with the
            // IllustrationParserContext registration, which is marked AsSingleInstance above.
            container.Register(c => new NewIllustrationContentHandler(c.Resolve<IllustrationParserContext>()));
            container.Register(c => new IllustrationParserService(c.Resolve<IllustrationParserContext>(),
                c.Resolve<SwitchCurrentInstanceService>(), c.Resolve<NewIllustrationContentHandler>(),
                c.Resolve<TextVisibilityService>(), c.Resolve<DocxParserContext>(),
                c.Resolve<TrackChangesParserContext>(),
                c.Resolve<EntityScopeContext>(), c.Resolve<AlternateContentContext>(), c.Resolve<DocxTextConversionService>()));
            // From here to IllustrationParagraphCreator the illustration chain runs from the
            // placeholder factory through the properties-to-paragraphs creator and the diagram
            // service down to the paragraph creator; none of these registrations is marked
            // AsSingleInstance.
            container.Register(c => new IllustrationPlaceholderFactory(c.Resolve<EntityScopeContext>(),
                c.Resolve<GarletorFrameworkService>(), c.Resolve<DocxParserContext>(),
                c.Resolve<IllustrationPlaceholderTagContentBuilder>(),
                c.Resolve<IllustrationPropertiesToParagraphsCreator>(), c.Resolve<IllustrationParserContext>(),
                c.Resolve<DiagramPropertiesToParagraphService>(), c.Resolve<DiagramParserContext>()));
            // Diagrams reuse the illustration paragraph creator, the properties-to-paragraphs
            // creator and the illustration hyperlink processor, so diagram text and ordinary
            // illustration text are turned into paragraphs by the same services.
            container.Register(c => new DiagramPropertiesToParagraphService(c.Resolve<DiagramParserContext>(),
                c.Resolve<DrawingParserContext>(), c.Resolve<DiagramConnectionListParserContext>(),
                c.Resolve<SubParagraphUnitService>(), c.Resolve<TextExtractorService>(),
                c.Resolve<IllustrationParagraphCreator>(),
                c.Resolve<IllustrationPropertiesToParagraphsCreator>(), c.Resolve<IllustrationParserContext>(),
                c.Resolve<IllustrationHyperlinkProcessorService>()));
            container.Register(c => new IllustrationPlaceholderTagContentBuilder());
            // Signature lines go through SignatureLinePropertiesToParagraphCreator here, while
            // ordering comes from the IllustrationParagraphsOrderingContext registered among the
            // first contexts.
            container.Register(c => new IllustrationPropertiesToParagraphsCreator(
                c.Resolve<DocxParserContext>(),
                c.Resolve<IllustrationParagraphCreator>(),
                c.Resolve<IllustrationParagraphsOrderingContext>(),
                c.Resolve<SignatureLinePropertiesToParagraphCreator>(),
                c.Resolve<IllustrationHyperlinkProcessorService>()));
            // IllustrationParagraphCreator takes the same three text services as
            // SignatureLineParagraphFactory: DocxTextConversionService, SymbolConversionService
            // and SubParagraphUnitService.
            container.Register(c => new IllustrationParagraphCreator(
                c.Resolve<DocxTextConversionService>(),
                c.Resolve<SymbolConversionService>(),
                c.Resolve<SubParagraphUnitService>()));
            // Instruction text is recreated with the generic processor, an update-strategy factory
            // and entity conversion.
            container.Register(c => new RecreateInstructionTextParserService(c.Resolve<GenericInstructionTextProcessor>(),
                c.Resolve<InstrTextUpdateStrategyFactory>(), c.Resolve<EntityConversionService>()));
            container.Register(c => new HyperlinkParserContext()).AsSingleInstance();
            // HyperlinkWriterContext is registered here although the tag writer and URI extractor
            // above already resolve it.
            container.Register(c => new HyperlinkWriterContext()).AsSingleInstance();
            container.Register(c => new CommentParserContext()).AsSingleInstance();
            container.Register(c => new ReferenceContentContext()).AsSingleInstance();
            container.Register(c => new DiagramParserContext()).AsSingleInstance();
            container.Register(c => new NumberingParserContext()).AsSingleInstance();
            container.Register(c => new DiagramConnectionListParserContext()).AsSingleInstance();
            container.Register(c => new DrawingParserContext()).AsSingleInstance();
            container.Register(c => new ChartsParserContext()).AsSingleInstance();
            container.Register(c => new ThemeContext()).AsSingleInstance();
            container.Register(c => new SettingsContext()).AsSingleInstance();
            container.Register(c => new CustomXmlContext()).AsSingleInstance();
            // StructureDocumentTagContextRules is the only registration in this group that takes a
            // constructor argument, the EntityScopeContext resolved from the container.
            container.Register(c => new StructureDocumentTagContextRules(c.Resolve<EntityScopeContext>())).AsSingleInstance();
            container.Register(c => new EmbeddedObjectParserContext()).AsSingleInstance();
            container.Register(c => new FontMappingContext()).AsSingleInstance();
            container.Register(c => new TableParserContext()).AsSingleInstance();
            // The ASK field processor is built only on
            // ReplaceSourceWithTargetInInstructionTextService, unlike the SET, user-info and
            // hyperlink processors, which share the writer context and text services.
            container.Register(c => new AskFieldInstrTextProcesssor(c.Resolve<ReplaceSourceWithTargetInInstructionTextService>())).AsSingleInstance();
            container.Register(c => new SetFieldInstrTextProcessor(c.Resolve<FieldWriterContext>(), c.Resolve<GenericInstructionTextProcessor>(), c.Resolve<ActiveContentParagraphService>(), c.Resolve<SymbolConversionService>(), c.Resolve<DocxTextConversionService>())).AsSingleInstance();
            // The instruction-text writer receives one processor for each field kind handled here:
            // user info, ASK, SET and hyperlink.
            container.Register(c => new InstructionTextWriterProcessor(
                c.Resolve<UserInfoFieldInstrTextProcessor>(),
                c.Resolve<AskFieldInstrTextProcesssor>(), c.Resolve<SetFieldInstrTextProcessor>(), c.Resolve<HyperlinkInstructionTextProcessor>())).AsSingleInstance();
            // The last two contexts take no arguments and are marked AsSingleInstance like the
            // other contexts.
            container.Register(c => new SubContentWriterContext()).AsSingleInstance();
            container.Register(c => new ElementScopeContext()).AsSingleInstance();
        }
    }
}
