/*
 * Registers the writer's consumers on a message bus. XML node events go to a chain of consumers
 * that track scope, unit metadata, mark elements and content, alternative translations, source and
 * target, routed nodes, unit ends and the XML declaration. Content events (text, segments,
 * placeholders, tag pairs, sub-flows, comments and revision markers) go to consumers of their own.
 * Each consumer comes from the container given to the constructor, and its Consume method becomes
 * the bus callback. Configure only registers the callbacks and dispatches nothing, so the
 * container must already be able to resolve every listed type when it runs.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration
{
    class MXliffWriterMessageBussConfiguration : IMessageBusConfiguration
    {
        /// <summary>
        /// Source of every consumer, kept so that Configure resolves the consumers when it runs
        /// rather than in the constructor.
        /// </summary>
        private readonly Container _container;

        public MXliffWriterMessageBussConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// The nodes of the original: the scope first, the unit's metadata state before the routed
        /// writing of the node (which takes the unit at its start), the end of a unit after it;
        /// then the content of the paragraph units with the markers of this format.
        /// </summary>
        public void Configure(IMessageBus messageBus)
        {
            // The nine XmlNodeParsed consumers all go through the helper below, and each one binds
            // to whatever instance Resolve returns at this moment.
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.ScopeRecorderConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Writer.Consumers.TranslationWriterUnitMetadataConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Writer.Consumers.MetadataWriterMarkElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Writer.Consumers.MetadataWriterContentConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Writer.AlternativeTranslationConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Writer.SourceSegSourceAndTargetConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Writer.Consumers.MXliffRoutedXmlNodeConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Writer.TranslationUnitEndElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Writer.XmlDeclarationConsumer>().Consume);

            messageBus.RegisterConsumer<TextFound>(_container.Resolve<Xliff.Infrastructure.Consumers.Writer.TextFoundConsumer>().Consume);
            messageBus.RegisterConsumer<SegmentFound>(_container.Resolve<Xliff.Infrastructure.Consumers.Writer.SegmentFoundConsumer>().Consume);
            messageBus.RegisterConsumer<PlaceholderFound>(_container.Resolve<Infrastructure.Writer.Consumers.MXliffPlaceholderFoundConsumer>().Consume);
            // TagPairFound gets two consumers: this MXliff-specific one, then the shared
            // auto-cloned one on the next line.
            messageBus.RegisterConsumer<TagPairFound>(_container.Resolve<Infrastructure.Writer.Consumers.MXliffTagPairFoundConsumer>().Consume);
            messageBus.RegisterConsumer<TagPairFound>(_container.Resolve<Xliff.Infrastructure.Consumers.Writer.AutoClonedTagPairFoundConsumer>().Consume);
            messageBus.RegisterConsumer<SubFlowFound>(_container.Resolve<Xliff.Infrastructure.Consumers.Writer.SubFlowFoundConsumer>().Consume);
            messageBus.RegisterConsumer<CommentFound>(_container.Resolve<Infrastructure.Writer.Consumers.MXliffCommentFoundConsumer>().Consume);
            messageBus.RegisterConsumer<RevisionMarkerFound>(_container.Resolve<Xliff.Infrastructure.Consumers.Writer.RevisionMarkerFoundConsumer>().Consume);
        }

        /// <summary>
        /// The Action&lt;XmlNodeParsed&gt; parameter gives each Consume method group a target
        /// delegate type, so RegisterConsumer infers XmlNodeParsed as its type argument without it
        /// being written out.
        /// </summary>
        private void RegisterXmlNodeParsedConsumer(IMessageBus bus, Action<XmlNodeParsed> action)
        {
            bus.RegisterConsumer(action);
        }
    }
}
