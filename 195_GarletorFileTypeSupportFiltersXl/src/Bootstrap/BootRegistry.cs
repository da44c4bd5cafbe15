/*
 * Builds the dependency container for the XLIFF filter. Configure starts a fresh SharedContext and
 * registers services, contexts, builders, parser consumers and writer services and consumers as
 * factory lambdas over the container. Shared objects such as the message bus, settings, processing
 * contexts, ContextBuilder and MarkupBuilder are made on first resolve and stored in
 * SharedContext, so later resolves return the same object. Output and DocumentItemFactory are only
 * read from SharedContext and never created here, and both builders refuse to resolve until they
 * are set. The two message bus configurations then resolve consumers from this container and
 * subscribe them to a bus.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using WriterConsumers = Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.Xliff.Bootstrap
{
    /// <summary>
    /// The registrations of the XLIFF file types: one container for one parser or one writer. The
    /// contexts, settings and builders are single for the container, kept in its shared context;
    /// every consumer is made anew when resolved. A file type that reads its own flavour of XLIFF
    /// derives from this registry and replaces what it reads differently.
    /// </summary>
    internal class BootRegistry
    {
        /// <summary>
        /// The state of the container Configure made last.
        /// </summary>
        protected SharedContext SharedContext { get; private set; }

        /// <summary>
        /// Each call replaces SharedContext before registering anything. The lambdas read the
        /// SharedContext property when they run rather than capturing the object, so a container
        /// from an earlier call on the same registry resolves from the newest shared context; one
        /// registry serves one live container. A lambda may name a type registered by a later step,
        /// because it resolves that type only when the lambda itself is called.
        /// </summary>
        public virtual Container Configure()
        {
            // A new SharedContext starts with every cached slot (bus, settings, contexts,
            // builders) empty, so each is rebuilt on first resolve in the new container.
            SharedContext = new SharedContext();
            var container = new Container();
            RegisterServices(container);
            RegisterContexts(container);
            // The null checks of the context and markup builders run at resolve time, not here, so
            // registering them before the parser has set Output is fine.
            RegisterSharedContextContextBuilder(container);
            RegisterContextInfoBuilder(container);
            RegisterMarkupBuilder(container);
            RegisterParserConsumers(container);
            RegisterTranslationUnitConsumer(container);
            RegisterWriterServices(container);
            RegisterWriterConsumers(container);
            return container;
        }

        /// <summary>
        /// The generic type argument comes from each lambda's return type, so a bare "c =&gt;
        /// SharedContext.X" registers under the declared type of property X.
        /// </summary>
        private void RegisterServices(Container container)
        {
            // Lets consumers such as the parser's FileElementConsumer take the whole shared
            // context as a dependency.
            container.Register(c => SharedContext);
            // This is the only registration in this file marked AsSingleInstance; the others
            // return one object through the null-coalescing assignments into SharedContext.
            container.Register<IFileService>(c => new FileService()).AsSingleInstance();
            // Each call of this lambda builds a new OutputAdapter around the resolved
            // IFileService.
            container.Register<IOutputAdapter>(c => new OutputAdapter(c.Resolve<IFileService>()));
            // The bus is created on first resolve and kept in SharedContext.Bus; a bus set there
            // beforehand is used instead of a new InMemoryBus.
            container.Register<IMessageBus>(c => SharedContext.Bus ?? (SharedContext.Bus = new InMemoryBus()));
            // Resolving IMessagePublisher returns that same bus object, so the writer services
            // that publish all use the bus kept in the shared context.
            container.Register<IMessagePublisher>(c => c.Resolve<IMessageBus>());

            // This and the next three registrations only read SharedContext and never create the
            // object, so resolving one before it is set yields null.
            container.Register(c => SharedContext.Output);
            container.Register(c => SharedContext.DocumentItemFactory);
            // This dereferences DocumentItemFactory, so resolving the properties factory while it
            // is still null throws NullReferenceException; ContextBuilder and ContextInfoBuilder
            // both depend on it.
            container.Register(c => SharedContext.DocumentItemFactory.PropertiesFactory);
            container.Register(c => SharedContext.MessageReporter);

            // Each settings object defaults to a new instance on first resolve, unless one is
            // already in SharedContext; settings placed there before resolving are the ones every
            // consumer receives.
            container.Register(c => SharedContext.GeneralSettings ?? (SharedContext.GeneralSettings = new GeneralSettings()));
            container.Register(c => SharedContext.SegmentStatusSettings ?? (SharedContext.SegmentStatusSettings = new SegmentStatusSettings()));
            container.Register(c => SharedContext.WhitespaceSettings ?? (SharedContext.WhitespaceSettings = new WhitespaceSettings()));
            container.Register(c => SharedContext.SchemaValidationSettings ?? (SharedContext.SchemaValidationSettings = new SchemaValidationSettings()));
        }

        /// <summary>
        /// Each processing context exists once per shared context, so consumers that take the same
        /// context type share its state from node to node.
        /// </summary>
        private void RegisterContexts(Container container)
        {
            container.Register(c => SharedContext.ProcessingScope ?? (SharedContext.ProcessingScope = new ProcessingScope()));
            // Built around the resolved ProcessingScope, the same scope object the scope recorder
            // and the other scope-taking consumers receive.
            container.Register(c => SharedContext.ParserProcessingContext ?? (SharedContext.ParserProcessingContext = new ParserProcessingContext(c.Resolve<ProcessingScope>())));
            container.Register(c => SharedContext.TranslationUnitContext ?? (SharedContext.TranslationUnitContext = new TranslationUnitContext()));
            // The writer context does not depend on the parser's; every writer consumer and
            // service that takes it resolves this one object.
            container.Register(c => SharedContext.WriterProcessingContext ?? (SharedContext.WriterProcessingContext = new WriterProcessingContext()));
        }

        /// <summary>
        /// The document structure builder is one for the container; it needs the parser's output and
        /// item factory, so it is made on first resolve, once the parser has set them.
        /// </summary>
        protected virtual void RegisterSharedContextContextBuilder(Container container)
        {
            container.Register(c =>
            {
                // Checked on every resolve, even when a ContextBuilder is already cached, so it is
                // never handed out before the parser has set Output and DocumentItemFactory.
                if (SharedContext.Output == null || SharedContext.DocumentItemFactory == null)
                {
                    throw new InvalidOperationException("Document structure builder can not be instantiated");
                }

                // Resolving MarkupBuilder here runs that registration's own Output and
                // DocumentItemFactory check; the ContextInfoBuilder passed in comes fresh from its
                // registration and stays with the builder.
                return SharedContext.ContextBuilder ?? (SharedContext.ContextBuilder = new ContextBuilder(
                    c.Resolve<IPropertiesFactory>(), c.Resolve<ContextInfoBuilder>(), c.Resolve<MarkupBuilder>()));
            });
        }

        /// <summary>
        /// Not cached in SharedContext, so each resolve makes a new ContextInfoBuilder; a derived
        /// registry overrides this to supply a different one.
        /// </summary>
        protected virtual void RegisterContextInfoBuilder(Container container)
        {
            container.Register(c => new ContextInfoBuilder(c.Resolve<IPropertiesFactory>()));
        }

        private void RegisterMarkupBuilder(Container container)
        {
            // As with the context builder, the check comes before the cache lookup; the caching
            // wraps CreateMarkupBuilder, so an overriding registry still gets one markup builder
            // per shared context.
            container.Register(c =>
            {
                if (SharedContext.Output == null || SharedContext.DocumentItemFactory == null)
                {
                    throw new InvalidOperationException("Paragraph unit builder can not be instantiated");
                }

                return SharedContext.MarkupBuilder ?? (SharedContext.MarkupBuilder = CreateMarkupBuilder(c));
            });
        }

        /// <summary>
        /// The handler, factory and reporter go in as resolve delegates, so they are read when the
        /// builder uses them.
        /// </summary>
        protected virtual MarkupBuilder CreateMarkupBuilder(Container c)
        {
            // The three method groups become Func delegates bound to this container c, so the
            // builder stays tied to the container that created it.
            return new MarkupBuilder(c.Resolve<IBilingualContentHandler>, c.Resolve<IDocumentItemFactory>, c.Resolve<IBilingualContentMessageReporter>);
        }

        /// <summary>
        /// The trans-unit consumer starts each paragraph unit; its attribute consumers take the
        /// unit's id and approval first.
        /// </summary>
        protected virtual void RegisterTranslationUnitConsumer(Container container)
        {
            // Each call builds a new unit consumer with its own two-item attribute list;
            // XliffParserMessageBusConfiguration subscribes neither attribute consumer to the bus,
            // so they act on a unit only through this list.
            container.Register(c => new TranslationUnitConsumerElement(
                c.Resolve<MarkupBuilder>(),
                c.Resolve<ParserProcessingContext>(),
                c.Resolve<TranslationUnitContext>(),
                new List<IConsume<XmlNodeAttributeParsed>>
                {
                    c.Resolve<PreserveTranslationUnitIdAttributeConsumer>(),
                    c.Resolve<ApprovedAttributeConsumer>()
                }));
        }

        /// <summary>
        /// Static, so a derived registry cannot override these. Most of them take the same
        /// ParserProcessingContext, so state one consumer writes there is visible to the others.
        /// </summary>
        private static void RegisterParserConsumers(Container container)
        {
            container.Register(c => new ScopeRecorderConsumer(c.Resolve<ProcessingScope>()));
            // Namespace-qualified: the writer has its own FileElementConsumer, registered under
            // the WriterConsumers alias.
            container.Register(c => new Infrastructure.Consumers.Parser.FileElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<SharedContext>()));
            // Like every consumer that takes ContextBuilder or MarkupBuilder, resolving this one
            // throws InvalidOperationException until SharedContext has both Output and
            // DocumentItemFactory.
            container.Register(c => new DocumentStructureForFileElementConsumer(c.Resolve<ContextBuilder>()));
            container.Register(c => new GroupElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new GroupEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new DocumentStructureForGroupElementConsumer(c.Resolve<ContextBuilder>()));
            container.Register(c => new LengthLimitOnGroupConsumer(c.Resolve<ContextBuilder>()));
            container.Register(c => new NoteElementForFileHeaderConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new NoteElementForGroupConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new NoteElementForTransUnitConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<TranslationUnitContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new TranslateAttributeConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new PreserveTranslationUnitIdAttributeConsumer(c.Resolve<ParserProcessingContext>()));
            container.Register(c => new ApprovedAttributeConsumer(c.Resolve<ParserProcessingContext>()));
            container.Register(c => new StructureAttributeConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<ContextBuilder>()));
            // The structure attribute consumer reaches this element consumer only through its
            // one-item list; it is not subscribed on the parser bus.
            container.Register(c => new DocumentStructureForTranslationUnitElementConsumer(
                c.Resolve<ParserProcessingContext>(),
                c.Resolve<ContextBuilder>(),
                c.Resolve<GeneralSettings>(),
                new List<IConsume<XmlNodeAttributeParsed>> { c.Resolve<StructureAttributeConsumer>() }));
            container.Register(c => new TranslationUnitAssignGroupComments(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new ContextConsumer(c.Resolve<ProcessingScope>(), c.Resolve<ContextBuilder>()));
            container.Register(c => new AltTransElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<ProcessingScope>()));
            container.Register(c => new AltTransEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new SegmentStatusMappingOnTargetElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<SegmentStatusSettings>()));
            container.Register(c => new SegmentStatusMappingOnTargetEndElementConsumer(c.Resolve<MarkupBuilder>(), c.Resolve<ParserProcessingContext>()));
            container.Register(c => new ClearPairedTagDataConsumer(c.Resolve<ParserProcessingContext>()));
            // Both the start and end consumers for source and target take TranslationUnitContext
            // and ProcessingScope, the same objects the unit consumer and the scope recorder hold.
            container.Register(c => new SourceAndTargetElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<TranslationUnitContext>(), c.Resolve<ProcessingScope>()));
            // This text consumer is the only one in the registry that takes WhitespaceSettings.
            container.Register(c => new SourceAndTargetTextElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<WhitespaceSettings>()));
            container.Register(c => new SourceAndTargetEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<TranslationUnitContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<ProcessingScope>()));
            container.Register(c => new SegSourceElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new SegSourceEndElementConsumer(c.Resolve<ParserProcessingContext>()));
            container.Register(c => new SegmentMarkerElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new SegmentMarkerEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new CustomMarkerElementConsumer(c.Resolve<MarkupBuilder>(), c.Resolve<ParserProcessingContext>()));
            container.Register(c => new CustomMarkerEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new UnPairedSubFlowHandlingStrategy(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new SubFlowPositionRecorder(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new SubFlowConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new SubFlowEndConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new InlineTextConsumer(c.Resolve<ParserProcessingContext>()));
            container.Register(c => new CDataElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new PlaceholderElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new GenericPlaceholderConsumer(c.Resolve<MarkupBuilder>(), c.Resolve<ParserProcessingContext>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new BeginPairedTagElementConsumer(c.Resolve<ParserProcessingContext>()));
            container.Register(c => new BeginPairedTagEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new EndPairedTagElementConsumer(c.Resolve<ParserProcessingContext>()));
            container.Register(c => new EndPairedTagEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new BeginPairedPlaceholderElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new EndPairedPlaceholderElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new GenericGroupPlaceholderStartElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new GenericGroupPlaceholderEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
            container.Register(c => new GenericGroupPlaceholderEmptyElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>(), c.Resolve<GeneralSettings>()));
            // Qualified because the writer namespace also has a TranslationUnitEndElementConsumer.
            container.Register(c => new Infrastructure.Consumers.Parser.TranslationUnitEndElementConsumer(c.Resolve<ParserProcessingContext>(), c.Resolve<MarkupBuilder>()));
        }

        /// <summary>
        /// Writer services that emit XML take XmlTextWriter from the container, and those that
        /// publish use IMessagePublisher, which is the bus kept in the shared context.
        /// </summary>
        private static void RegisterWriterServices(Container container)
        {
            container.Register(c => new MarkupDataEventsPublisher(c.Resolve<IMessagePublisher>()));
            container.Register(c => new XmlNodeFromMetadataWriterService(c.Resolve<XmlTextWriter>(), c.Resolve<IMessagePublisher>()));
            container.Register(c => new StateAttributeService(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new StateQualifierAttributeService(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new CDataWriter(c.Resolve<XmlTextWriter>(), c.Resolve<WriterProcessingContext>()));
            // The three auto-cloned tag strategies take identical dependencies, and each is built
            // fresh for the selector below.
            container.Register(c => new AutoClonedTagWriterStrategy(c.Resolve<XmlNodeFromMetadataWriterService>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<CDataWriter>(), c.Resolve<WriterProcessingContext>()));
            container.Register(c => new AutoClonedCDataTagWriterStrategy(c.Resolve<XmlNodeFromMetadataWriterService>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<CDataWriter>(), c.Resolve<WriterProcessingContext>()));
            container.Register(c => new AutoClonedGenericGroupTagWriterStrategy(c.Resolve<XmlNodeFromMetadataWriterService>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<CDataWriter>(), c.Resolve<WriterProcessingContext>()));
            // The selector receives all three strategies plus the writer context and general
            // settings; AutoClonedTagPairFoundConsumer depends on it alone.
            container.Register(c => new AutoClonedTagWriterStrategySelector(
                c.Resolve<WriterProcessingContext>(),
                c.Resolve<GeneralSettings>(),
                c.Resolve<AutoClonedTagWriterStrategy>(),
                c.Resolve<AutoClonedCDataTagWriterStrategy>(),
                c.Resolve<AutoClonedGenericGroupTagWriterStrategy>()));
        }

        /// <summary>
        /// Most writer consumers take the single WriterProcessingContext, through which they share
        /// state while writing.
        /// </summary>
        private static void RegisterWriterConsumers(Container container)
        {
            container.Register(c => new WriterConsumers.TranslationUnitWriterConsumer(c.Resolve<WriterProcessingContext>()));
            container.Register(c => new WriterConsumers.TranslationUnitEndElementConsumer(c.Resolve<WriterProcessingContext>()));
            container.Register(c => new WriterConsumers.AlternativeTranslationConsumer(c.Resolve<WriterProcessingContext>()));
            container.Register(c => new WriterConsumers.SourceSegSourceAndTargetConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<ProcessingScope>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<GeneralSettings>()));
            container.Register(c => new WriterConsumers.XmlDeclarationConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.FallbackXmlNodeWriter(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.SourceSegSourceAndTargetEmptyElementConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<StateAttributeService>(), c.Resolve<ProcessingScope>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<XmlTextWriter>(), c.Resolve<StateQualifierAttributeService>()));
            container.Register(c => new WriterConsumers.GenerateMissingElementsInSequenceOnSourceEndElement(c.Resolve<WriterProcessingContext>(), c.Resolve<GeneralSettings>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.SegSourceWriterConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<GeneralSettings>(), c.Resolve<XmlTextWriter>(), c.Resolve<MarkupDataEventsPublisher>()));
            container.Register(c => new WriterConsumers.TargetWriterConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.IgnoreSegSourceElement(c.Resolve<WriterProcessingContext>(), c.Resolve<GeneralSettings>(), c.Resolve<ProcessingScope>()));
            container.Register(c => new WriterConsumers.IgnoreNoteElementInTransUnit(c.Resolve<WriterProcessingContext>(), c.Resolve<ProcessingScope>()));
            container.Register(c => new WriterConsumers.TargetElementConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>(), c.Resolve<ProcessingScope>(), c.Resolve<StateAttributeService>(), c.Resolve<StateQualifierAttributeService>()));
            container.Register(c => new WriterConsumers.FileElementConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.WriteNotesBeforeTransUnitEndElement(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            // Holds the seven listed ICanConsume consumers in this order, with the fallback writer
            // passed separately. XliffWriterMessageBusConfiguration subscribes neither the seven
            // nor the fallback, so they see nodes only through this consumer.
            container.Register(c => new WriterConsumers.RoutedXmlNodeConsumer(
                c.Resolve<WriterConsumers.FallbackXmlNodeWriter>(),
                new List<ICanConsume<XmlNodeParsed>>
                {
                    c.Resolve<WriterConsumers.SourceSegSourceAndTargetEmptyElementConsumer>(),
                    c.Resolve<WriterConsumers.GenerateMissingElementsInSequenceOnSourceEndElement>(),
                    c.Resolve<WriterConsumers.IgnoreSegSourceElement>(),
                    c.Resolve<WriterConsumers.IgnoreNoteElementInTransUnit>(),
                    c.Resolve<WriterConsumers.TargetElementConsumer>(),
                    c.Resolve<WriterConsumers.FileElementConsumer>(),
                    c.Resolve<WriterConsumers.WriteNotesBeforeTransUnitEndElement>()
                }));

            // Content consumers, one per paragraph-unit message type;
            // XliffWriterMessageBusConfiguration subscribes them by their message types, not as
            // XmlNodeParsed handlers.
            container.Register(c => new WriterConsumers.TextFoundConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.SegmentFoundConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<GeneralSettings>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.PlaceholderFoundConsumer(c.Resolve<XmlNodeFromMetadataWriterService>()));
            container.Register(c => new WriterConsumers.TagPairFoundConsumer(c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<XmlNodeFromMetadataWriterService>(), c.Resolve<CDataWriter>()));
            container.Register(c => new WriterConsumers.AutoClonedTagPairFoundConsumer(c.Resolve<AutoClonedTagWriterStrategySelector>()));
            container.Register(c => new WriterConsumers.SubFlowFoundConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<XmlTextWriter>()));
            container.Register(c => new WriterConsumers.CommentFoundConsumer(c.Resolve<WriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisher>()));
            container.Register(c => new WriterConsumers.RevisionMarkerFoundConsumer(c.Resolve<MarkupDataEventsPublisher>()));
        }
    }
}
