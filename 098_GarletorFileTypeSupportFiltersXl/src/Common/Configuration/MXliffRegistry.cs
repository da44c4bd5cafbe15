/*
 * Wires the dependency container for a variant of the XLIFF filter by extending a base registry:
 * it overrides several registration hooks, then adds its own parser-side and writer-side
 * consumers. Configure makes a new translation-unit metadata context before the base configuration
 * runs and before RegisterWith adds factories. The writer-side factories read that field when they
 * resolve. The parser-side factories get one markup builder, cached on SharedContext and cast to
 * MXliffMarkupBuilder, so they share its TranslationUnitAttributesContext. Factories that build
 * the markup builder or the context builder throw InvalidOperationException unless
 * SharedContext.Output and SharedContext.DocumentItemFactory are already set when they are
 * resolved.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.AutoCloning;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers.AttributesConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration
{
    using Infrastructure = Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
    using FileElementConsumer = Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer.FileElementConsumer;
    using SourceSegSourceAndTargetEmptyElementConsumer = Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers.SourceSegSourceAndTargetEmptyElementConsumer;

    internal class MXliffRegistry : BootRegistry
    {
        /// <summary>
        /// Read by the fallback consumer and the three writer-side metadata consumers each time
        /// they are resolved. Once Configure has run, they all get this same object.
        /// </summary>
        TranslationUnitMetadataContext _transTranslationUnitMetadataContext;

        public override Container Configure()
        {
            // Assigned before base.Configure, so that a factory invoked during the base
            // configuration already finds a context rather than null. A second call to Configure
            // replaces it for every factory resolved afterwards.
            _transTranslationUnitMetadataContext = new TranslationUnitMetadataContext();
            var c = base.Configure();
            // Registers the format-specific factories after all the base registrations have been
            // made.
            RegisterWith(c);
            return c;
        }

        /// <summary>
        /// Lazily builds one ContextBuilder and caches it on SharedContext. Every later resolve
        /// returns that cached instance, and the three dependencies are resolved only on the first
        /// call.
        /// </summary>
        protected override void RegisterSharedContextContextBuilder(Container container)
        {
            container.Register(c =>
            {
                // Both values must be set on SharedContext before the first resolve. Otherwise the
                // builder cannot be created and the resolve fails.
                if (SharedContext.Output == null || SharedContext.DocumentItemFactory == null)
                {
                    throw new InvalidOperationException("Document structure builder can not be instantiated");
                }
                // The null-coalescing assignment stores the new builder. From then on, the left
                // side is non-null and the constructor is skipped.
                return SharedContext.ContextBuilder ??
                (SharedContext.ContextBuilder = new ContextBuilder(
                        c.Resolve<Framework.BilingualApi.IDocumentItemFactory>().PropertiesFactory, c.Resolve<MXliffContextBuilder>(),
                        c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()));
            }
            );
        }

        protected override void RegisterContextInfoBuilder(Container container)
        {
            container.Register(c => new MXliffContextBuilder(c.Resolve<IPropertiesFactory>()));
        }

        /// <summary>
        /// Passes the container's Resolve method groups as delegates instead of resolved instances.
        /// The handler, factory and reporter are therefore looked up when the builder invokes them,
        /// not when it is constructed.
        /// </summary>
        protected override Infrastructure.MarkupBuilders.MarkupBuilder CreateMarkupBuilder(Container c)
        {
            return new MXliffMarkupBuilder(
                c.Resolve<Framework.BilingualApi.IBilingualContentHandler>,
                c.Resolve<Framework.BilingualApi.IDocumentItemFactory>,
                c.Resolve<Framework.BilingualApi.IBilingualContentMessageReporter>);
        }

        /// <summary>
        /// The attribute consumers are given to the element consumer in this order. The last three
        /// come from the casting registrations below, so they write into the markup builder's
        /// TranslationUnitAttributesContext.
        /// </summary>
        protected override void RegisterTranslationUnitConsumer(Container container)
        {
            container.Register(c =>
                new TranslationUnitConsumerElement(
                c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>(),
                c.Resolve<ParserProcessingContext>(),
                c.Resolve<TranslationUnitContext>(),
                new System.Collections.Generic.List<IConsume<Infrastructure.ParserMessages.XmlNodeAttributeParsed>>()
                {
                    c.Resolve<Infrastructure.Consumers.AttributesConsumers.PreserveTranslationUnitIdAttributeConsumer>(),
                    c.Resolve<Infrastructure.Consumers.AttributesConsumers.ApprovedAttributeConsumer>(),
                    c.Resolve<LockedAttributeConsumer>(),
                    c.Resolve<ConfirmationAttributeConsumer>(),
                    c.Resolve<TranslationOriginAttributesConsumer>()

                }));
        }

        public void RegisterWith(Container container)
        {
            // Called by Configure after the base registrations. It can also be called directly on
            // another container, which would then share this registry's metadata context.
            container.Register(c => new TargetElementConsumer(
                c.Resolve<ProcessingScope>(),
                c.Resolve<System.Xml.XmlTextWriter>()));

            // Markup builder factory. The first resolve creates the builder through
            // CreateMarkupBuilder and caches it on SharedContext, and every later resolve returns
            // that cached object.
            container.Register(c =>
            {
                if (SharedContext.Output == null ||
                    SharedContext.DocumentItemFactory == null)
                {
                    throw new InvalidOperationException("Paragraph unit builder can not be instantiated");
                }

                // If SharedContext.MarkupBuilder was set beforehand to something other than an
                // MXliffMarkupBuilder, the casts in the registrations below throw
                // InvalidCastException.
                if (SharedContext.MarkupBuilder == null)
                {
                    SharedContext.MarkupBuilder = CreateMarkupBuilder(c);
                    return SharedContext.MarkupBuilder;
                }
                else
                {
                    return SharedContext.MarkupBuilder;
                }
            }
            );

            // The cast is needed because this consumer takes the format-specific builder, not the
            // base MarkupBuilder.
            container.Register(c => new MXliffGroupElementConsumerConsumer(
                c.Resolve<ParserProcessingContext>(),
                (MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()));

            container.Register(c => new SourceSegSourceAndTargetConsumer(
                c.Resolve<WriterProcessingContext>(),
                c.Resolve<ProcessingScope>(),
                c.Resolve<MarkupDataEventsPublisher>(),
                c.Resolve<Settings.GeneralSettings>()));

            // Gets the shared metadata context field, so it works on the same object as the
            // metadata writer consumers registered further down.
            container.Register(c => 
                new MXliffFallbackConsumer(
                    c.Resolve<WriterProcessingContext>(),
                    c.Resolve<System.Xml.XmlTextWriter>(),
                    _transTranslationUnitMetadataContext
                    ));

            // The fallback consumer, the ordered list of candidate node consumers and the
            // translation unit writer consumer are resolved together each time this consumer is
            // resolved.
            container.Register(c => new MXliffRoutedXmlNodeConsumer(
                c.Resolve<MXliffFallbackConsumer>(),
                new System.Collections.Generic.List<ICanConsume<Infrastructure.ParserMessages.XmlNodeParsed>>()
                {
                    c.Resolve<SourceSegSourceAndTargetEmptyElementConsumer>(),
                    c.Resolve<SegSourceWriterConsumer>(),
                    c.Resolve<TargetWriterConsumer>(),
                    c.Resolve<IgnoreSegSourceElement>(),
                    c.Resolve<IgnoreNoteElementInTransUnit>(),
                    c.Resolve<TargetElementConsumer>(),
                    c.Resolve<FileElementConsumer>(),
                    c.Resolve<WriteNotesBeforeTransUnitEndElement>()
                },
                c.Resolve<TranslationUnitWriterConsumer>()));

            container.Register(c => new SourceSegSourceAndTargetEmptyElementConsumer(
                c.Resolve<WriterProcessingContext>(),
                c.Resolve<StateAttributeService>(),
                c.Resolve<ProcessingScope>(),
                c.Resolve<MarkupDataEventsPublisher>(),
                c.Resolve<System.Xml.XmlTextWriter>(),
                c.Resolve<StateQualifierAttributeService>()));

            // Parser-side text consumer. It uses the cached markup builder, the parser processing
            // context and the whitespace settings.
            container.Register(c => 
                new MXliffSourceAndTargetTextElementConsumer(
                    (MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>(),
                    c.Resolve<ParserProcessingContext>(),
                    c.Resolve<Settings.WhitespaceSettings>()
                    ));

            container.Register(c => 
                new MXliffXmlWriter(
                    c.Resolve<System.Xml.XmlTextWriter>()
                    ));

            // Format-specific auto-cloned tag writer. It is built from the metadata node writer,
            // the events publisher, the CDATA writer, the writer context and the format's XML
            // writer.
            container.Register(c => 
                new AutoClonedMXliffTagWriterStrategy(
                    c.Resolve<XmlNodeFromMetadataWriterService>(),
                    c.Resolve<MarkupDataEventsPublisher>(),
                    c.Resolve<CDataWriter>(),
                    c.Resolve<WriterProcessingContext>(),
                    c.Resolve<MXliffXmlWriter>()
                    ));
            
            // The format-specific strategy is passed as the base strategy type so the selector can
            // choose between it, the CDATA strategy and the generic group strategy.
            container.Register(c =>
                new AutoClonedTagWriterStrategySelector(
                    c.Resolve<WriterProcessingContext>(),
                     c.Resolve<Settings.GeneralSettings>(),
                     c.Resolve<AutoClonedMXliffTagWriterStrategy>(),
                     c.Resolve<AutoClonedCDataTagWriterStrategy>(),
                     c.Resolve<AutoClonedGenericGroupTagWriterStrategy>()
                     ));

            // Takes the selector rather than a single strategy. The tag pair writing depends on
            // what the selector picks.
            container.Register(c => 
                new AutoClonedTagPairFoundConsumer(
                    c.Resolve<AutoClonedTagWriterStrategySelector>()
                    ));

            container.Register(c => 
                new MXliffTagPairFoundConsumer(
                    c.Resolve<MarkupDataEventsPublisher>(),
                    c.Resolve<MXliffXmlWriter>()
                    ));
            
            // This consumer and the next two receive the same cached markup builder. Marks, mark
            // content and unit metadata that they read therefore end up in one builder.
            container.Register(c => 
                new MetadataMarkConsumer(
                    (MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()
                    ));

            container.Register(c => 
                new MetadataMarkContentConsumer(
                    (MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()
                    ));

            container.Register(c => 
                new MXliffTranslationUnitMetadataConsumer(
                    (MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()
                    ));

            // This consumer, the content consumer and the mark element consumer below all receive
            // _transTranslationUnitMetadataContext, so they read and write one shared object.
            container.Register(c => 
                new TranslationWriterUnitMetadataConsumer(
                    _transTranslationUnitMetadataContext
                    ));

            // Unlike the two consumers around it, this one also gets the format's XML writer,
            // alongside the shared context.
            container.Register(c => 
                new MetadataWriterContentConsumer(
                    _transTranslationUnitMetadataContext, 
                   c.Resolve<MXliffXmlWriter>()
                    ));

            container.Register(c => new MetadataWriterMarkElementConsumer(_transTranslationUnitMetadataContext));

            // Registers MXliffContextBuilder again after the base configuration. Here the
            // properties factory is resolved through the captured container parameter, not through
            // the lambda's c.
            container.Register(c => new MXliffContextBuilder(container.Resolve<IPropertiesFactory>()));

            // This consumer and the next two are constructed with the markup builder's
            // TranslationUnitAttributesContext, so attribute values parsed by each of them land in
            // that one context.
            container.Register(c => 
                new LockedAttributeConsumer(
                    ((MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()).TranslationUnitAttributesContext
                    ));

            container.Register(c => 
                new ConfirmationAttributeConsumer(
                    ((MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()).TranslationUnitAttributesContext
                    ));

            container.Register(c => 
                new TranslationOriginAttributesConsumer(
                    ((MXliffMarkupBuilder)c.Resolve<Infrastructure.MarkupBuilders.MarkupBuilder>()).TranslationUnitAttributesContext
                    ));

            // Writer-side consumer for translation units. It is also passed as the last argument
            // of the routed node consumer above.
            container.Register(c => 
                new TranslationUnitWriterConsumer(
                    c.Resolve<WriterProcessingContext>()
                    ));

            // Handles comments found during writing, using the writer context and the markup
            // events publisher.
            container.Register(c => 
                new MXliffCommentFoundConsumer(
                    c.Resolve<WriterProcessingContext>(),
                    c.Resolve<MarkupDataEventsPublisher>()
                    ));

            // Placeholder consumer. It shares the format's XML writer and the metadata node writer
            // service with the tag strategies above.
            container.Register(c =>
                new MXliffPlaceholderFoundConsumer(
                    c.Resolve<MXliffXmlWriter>(),
                    c.Resolve<XmlNodeFromMetadataWriterService>()
                    ));
        }
    }
}
