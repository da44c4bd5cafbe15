/*
 * Registers the XLIFF parser's node consumers on the message bus. Each consumer is resolved from
 * the container, and its Consume method is subscribed to XmlNodeParsed messages. Most consumers
 * are the shared XLIFF ones; this format adds its own group, unit metadata and inline text
 * consumers. Several consumers share state objects, so where each one sits in the sequence
 * matters. For example, the unit metadata consumer sets and clears the flag that the mark
 * consumers test. Its end-element step also fills in tag pairs that the text consumer built
 * through the shared markup builder.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration
{
    /// <summary>
    ///     Configures MXliff parser message bus consumers
    /// </summary>
    internal class MXliffParserMessageBusConfiguration : IMessageBusConfiguration
    {
        /// <summary>
        /// Every consumer comes from this container; Configure resolves one for each registration.
        /// </summary>
        private readonly Container _container;

        public MXliffParserMessageBusConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// The consumers of the XLIFF parser, with the group and text consumers of this format and
        /// its unit metadata consumers; every consumer sees every node, in this order.
        /// </summary>
        public void Configure(IMessageBus messageBus)
        {
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.ScopeRecorderConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.FileElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.DocumentStructureForFileElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Parser.Consumers.MXliffGroupElementConsumerConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.DocumentStructureForGroupElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.NoteElementForFileHeaderConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.NoteElementForGroupConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.AttributesConsumers.TranslateAttributeConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.DocumentStructureForTranslationUnitElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.AttributesConsumers.LengthLimitOnGroupConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.TranslationUnitConsumerElement>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.TranslationUnitAssignGroupComments>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.ContextConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.AltTransElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SegmentStatusMappingOnTargetElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.PairedConsumers.ClearPairedTagDataConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SourceAndTargetElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SegSourceElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SegmentMarkerElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SegmentMarkerEndElementConsumer>().Consume);

            // the unit metadata: each mark's id and text, given to the tags at its end
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Parser.Consumers.MXliffTranslationUnitMetadataConsumer>().Consume);
            // The mark consumers act only while the metadata flag is set. The consumer above sets
            // that flag on the metadata start element and clears it on the end element. So by the
            // time the closing metadata node reaches them, they are already inactive.
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Parser.Consumers.MetadataMarkConsumer>().Consume);
            // Besides the metadata flag, this one also needs the mark flag set and works only on
            // plain text nodes.
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Parser.Consumers.MetadataMarkContentConsumer>().Consume);

            // the text, with its inline markers made tags
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Infrastructure.Parser.Consumers.MXliffSourceAndTargetTextElementConsumer>().Consume);
            // The CDATA consumer follows the text consumer, so both kinds of content are handled
            // before the end-element consumers below.
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.CDataElementConsumer>().Consume);

            // Closing-element consumers come last, ending with the unit's own end. For each node,
            // target status and source/target handling therefore run before the unit is finished.
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SegmentStatusMappingOnTargetEndElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SourceAndTargetEndElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.SegSourceEndElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.AltTransEndElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.NoteElementForTransUnitConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(messageBus, _container.Resolve<Xliff.Infrastructure.Consumers.Parser.TranslationUnitEndElementConsumer>().Consume);
        }

        /// <summary>
        /// The typed Action parameter turns each Consume method group into a delegate for the
        /// parsed-node message type before it is passed to the bus.
        /// </summary>
        private void RegisterXmlNodeParsedConsumer(IMessageBus bus, Action<XmlNodeParsed> action)
        {
            bus.RegisterConsumer(action);
        }
    }
}
