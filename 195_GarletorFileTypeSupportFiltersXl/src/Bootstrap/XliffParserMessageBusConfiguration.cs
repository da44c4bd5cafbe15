/*
 * Resolves each XLIFF 1.2 parser consumer from a container built by BootRegistry and subscribes
 * its Consume method for XmlNodeParsed messages on the given bus. All consumers are resolved
 * inside Configure, so the shared context must already hold Output and DocumentItemFactory, or the
 * builder registrations throw.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Bootstrap
{
    /// <summary>
    /// The consumers of the XLIFF 1.2 parser. Every consumer sees every node, in the order they are
    /// registered here: the scope first, then the structure around the units, the start of a unit,
    /// its source, seg-source and target with their inline elements, and the end of the unit last.
    /// </summary>
    internal class XliffParserMessageBusConfiguration : IMessageBusConfiguration
    {
        private readonly Container _container;

        public XliffParserMessageBusConfiguration(Container container)
        {
            _container = container;
        }

        public virtual void Configure(IMessageBus messageBus)
        {
            // Registered first, so the shared ProcessingScope is updated for a node before the
            // later consumers that take the same scope run.
            Register(messageBus, _container.Resolve<ScopeRecorderConsumer>().Consume);

            // file, group and their notes
            Register(messageBus, _container.Resolve<FileElementConsumer>().Consume);
            // This is the first resolve here that needs ContextBuilder; if Output or
            // DocumentItemFactory is still null, Configure stops here with
            // InvalidOperationException.
            Register(messageBus, _container.Resolve<DocumentStructureForFileElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<GroupElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<GroupEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<DocumentStructureForGroupElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<NoteElementForFileHeaderConsumer>().Consume);
            Register(messageBus, _container.Resolve<NoteElementForGroupConsumer>().Consume);

            // the trans-unit: its translate value and structure, then its paragraph unit
            Register(messageBus, _container.Resolve<TranslateAttributeConsumer>().Consume);
            // The unit's document structure and group length limit are registered before the unit
            // consumer that starts the paragraph unit, and group comments and context come after
            // it.
            Register(messageBus, _container.Resolve<DocumentStructureForTranslationUnitElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<LengthLimitOnGroupConsumer>().Consume);
            Register(messageBus, _container.Resolve<TranslationUnitConsumerElement>().Consume);
            Register(messageBus, _container.Resolve<TranslationUnitAssignGroupComments>().Consume);
            Register(messageBus, _container.Resolve<ContextConsumer>().Consume);
            Register(messageBus, _container.Resolve<AltTransElementConsumer>().Consume);

            // source, seg-source, target and their segments
            Register(messageBus, _container.Resolve<SegmentStatusMappingOnTargetElementConsumer>().Consume);
            // Paired tag data is cleared before the source and target start consumers run for the
            // same node.
            Register(messageBus, _container.Resolve<ClearPairedTagDataConsumer>().Consume);
            Register(messageBus, _container.Resolve<SourceAndTargetElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<SegSourceElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<SegmentMarkerElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<SegmentMarkerEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<CustomMarkerElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<CustomMarkerEndElementConsumer>().Consume);

            // sub flows inside the code of inline elements
            Register(messageBus, _container.Resolve<UnPairedSubFlowHandlingStrategy>().Consume);
            Register(messageBus, _container.Resolve<SubFlowPositionRecorder>().Consume);
            Register(messageBus, _container.Resolve<SubFlowConsumer>().Consume);
            Register(messageBus, _container.Resolve<SubFlowEndConsumer>().Consume);

            // text and inline elements
            Register(messageBus, _container.Resolve<InlineTextConsumer>().Consume);
            Register(messageBus, _container.Resolve<SourceAndTargetTextElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<CDataElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<PlaceholderElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<GenericPlaceholderConsumer>().Consume);
            Register(messageBus, _container.Resolve<BeginPairedTagElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<BeginPairedTagEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<EndPairedTagElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<EndPairedTagEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<BeginPairedPlaceholderElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<EndPairedPlaceholderElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<GenericGroupPlaceholderStartElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<GenericGroupPlaceholderEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<GenericGroupPlaceholderEmptyElementConsumer>().Consume);

            // ends of target, source, seg-source and alternatives, the unit's notes, the unit's end
            Register(messageBus, _container.Resolve<SegmentStatusMappingOnTargetEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<SourceAndTargetEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<SegSourceEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<AltTransEndElementConsumer>().Consume);
            Register(messageBus, _container.Resolve<NoteElementForTransUnitConsumer>().Consume);
            // Unqualified, this is the parser's consumer, since this file imports only the parser
            // consumer namespace.
            Register(messageBus, _container.Resolve<TranslationUnitEndElementConsumer>().Consume);
        }

        /// <summary>
        /// Fixing the parameter as Action&lt;XmlNodeParsed&gt; lets each Consume method group
        /// convert to that delegate and subscribe for XmlNodeParsed.
        /// </summary>
        private static void Register(IMessageBus messageBus, Action<XmlNodeParsed> consume)
        {
            messageBus.RegisterConsumer(consume);
        }
    }
}
