/*
 * Resolves the XLIFF 1.2 writer consumers from a container built by BootRegistry and subscribes
 * them on the given bus. Node consumers are subscribed for XmlNodeParsed through Register, and
 * content consumers by their own message types.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Bootstrap
{
    /// <summary>
    /// The consumers of the XLIFF 1.2 writer: the nodes of the original (the scope first, the start
    /// of a unit before the routed writing of the node, the end of a unit after it), then the
    /// content of the paragraph units, message type by message type.
    /// </summary>
    internal class XliffWriterMessageBusConfiguration : IMessageBusConfiguration
    {
        private readonly Container _container;

        public XliffWriterMessageBusConfiguration(Container container)
        {
            _container = container;
        }

        public virtual void Configure(IMessageBus messageBus)
        {
            // The scope recorder is subscribed first, so the scope is updated before the unit,
            // alternative and source/target consumers.
            Register(messageBus, _container.Resolve<ScopeRecorderConsumer>().Consume);
            Register(messageBus, _container.Resolve<TranslationUnitWriterConsumer>().Consume);
            Register(messageBus, _container.Resolve<AlternativeTranslationConsumer>().Consume);
            Register(messageBus, _container.Resolve<SourceSegSourceAndTargetConsumer>().Consume);
            Register(messageBus, _container.Resolve<RoutedXmlNodeConsumer>().Consume);
            // Qualified because this file imports both the parser and writer consumer namespaces,
            // and each has a TranslationUnitEndElementConsumer.
            Register(messageBus, _container.Resolve<Infrastructure.Consumers.Writer.TranslationUnitEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<XmlDeclarationConsumer>().Consume);

            // Each message type gets its own subscription, so these consumers receive only their
            // type, not parsed nodes.
            messageBus.RegisterConsumer<TextFound>(_container.Resolve<TextFoundConsumer>().Consume);
            messageBus.RegisterConsumer<SegmentFound>(_container.Resolve<SegmentFoundConsumer>().Consume);
            messageBus.RegisterConsumer<PlaceholderFound>(_container.Resolve<PlaceholderFoundConsumer>().Consume);
            // TagPairFound has two subscribers, the plain tag pair consumer and the auto-cloned
            // one; both are registered for each tag pair, in this order.
            messageBus.RegisterConsumer<TagPairFound>(_container.Resolve<TagPairFoundConsumer>().Consume);
            messageBus.RegisterConsumer<TagPairFound>(_container.Resolve<AutoClonedTagPairFoundConsumer>().Consume);
            messageBus.RegisterConsumer<SubFlowFound>(_container.Resolve<SubFlowFoundConsumer>().Consume);
            messageBus.RegisterConsumer<CommentFound>(_container.Resolve<CommentFoundConsumer>().Consume);
            messageBus.RegisterConsumer<RevisionMarkerFound>(_container.Resolve<RevisionMarkerFoundConsumer>().Consume);
        }

        private static void Register(IMessageBus messageBus, Action<XmlNodeParsed> consume)
        {
            messageBus.RegisterConsumer(consume);
        }
    }
}
