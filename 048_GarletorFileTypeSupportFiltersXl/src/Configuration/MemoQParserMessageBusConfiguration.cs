using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration
{
    /// <summary>
    /// Wires the parser's message bus for memoQ XLIFF files by resolving each consumer from the
    /// container and registering its Consume method for every parsed XML node.
    /// </summary>
    internal class MemoQParserMessageBusConfiguration : IMessageBusConfiguration
    {
        /// <summary>
        /// Supplies every consumer instance; each Resolve happens once per Configure call, so the
        /// bus holds those instances for its lifetime.
        /// </summary>
        private Container _container;

        public MemoQParserMessageBusConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Must run before parsing starts, because consumers only see nodes published after they
        /// are registered.
        /// </summary>
        public void Configure(IMessageBus messageBus)
        {
            RegisterConsumersWithMessageBus(messageBus);
        }

        /// <summary>
        /// Here we register all the different consumers with the message bus
        /// of the parser
        /// The consumers react on certain events seen in the file to put the parser
        /// in the appropriate state
        /// </summary>
        /// <param name="messageBus"></param>
        private void RegisterConsumersWithMessageBus(IMessageBus messageBus)
        {
            // Every consumer below receives every XmlNodeParsed message, so each one decides for
            // itself whether the node concerns it.
            var messageBusTmp = messageBus;
            // document structure for translation-unit-element
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.DocumentStructureForTranslationUnitElementConsumer>().Consume);

            // update the scope state
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.ScopeRecorderConsumer>().Consume);
            

            // depending on attribute-override we change the note element type to
            // CommentOnFileHeader
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.NoteElementForFileHeaderConsumer>().Consume);
            // given a <trans-unit> element start, we store all its attributes and attribute values
            // and set the state of the parser to TranslationUnit state
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.TranslationUnitConsumerElement>().Consume);
                        
            // Memoq writes propagated on trans-units if there is only one target-element
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Consumers.Parser.PropagatedConsumer>().Consume);

            // Memoq writes origin-type on trans-units if there is only one target-element
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Consumers.Parser.OriginTypeConsumer>().Consume);

            // Memoq writes percent on trans-units and alt-trans
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Consumers.Parser.PercentConsumer>().Consume);

            // given a note element, depending on the state we either handle
            // a note element on a trans-unit or a note element on a file-header
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.NoteElementForTransUnitConsumer>().Consume);
            
            // in case the translate attribute has not been set, we set it to "yes"
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.AttributesConsumers.TranslateAttributeConsumer>().Consume);

            // handles a <source> or <target> element, i.e. sets the parser state
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SourceAndTargetElementConsumer>().Consume);
            
            // depending on the previously set state sets segSource itself or segSource's parent to processed
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SourceAndTargetTextElementConsumer>().Consume);

            // sets the parser state to last segSource or target element processed
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SourceAndTargetEndElementConsumer>().Consume);

            // sets the parser state to altTrans and records it as scoped
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.AltTransElementConsumer>().Consume);

            // sets the parser state for the last proccessed element to AltTransEnd
            // and records altTrans as not scoped
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.AltTransEndElementConsumer>().Consume);

            // sets the parser state for the last proccessed element to AltTransEnd
            // and records altTrans as not scoped
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.AltTransEndElementConsumer>().Consume);

            // sets the parser state for the last proccessed element to TranslationUnitEnd
            // and records trans-unit as not scoped
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.TranslationUnitEndElementConsumer>().Consume);

            // Reads the memoQ length limit; it sits after the trans-unit end handling and before
            // seg-source handling in the registration order.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Consumers.Parser.MaxLengthCharsConsumer>().Consume);
            
            // makes the parent <seg> the location of the parser
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SegSourceElementConsumer>().Consume);

            // deletes the unpaired subflow placeholder and subflow nodes from the document
            // and associates the sub flow with its corresponding place holder node                                    
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.UnPairedSubFlowHandlingStrategy>().Consume);

            // remember when a <sub> element has been encountered and the parent that is encountered before
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SubFlowPositionRecorder>().Consume);

            // given a subflow element start, we store all its attributes and attribute values
            // and set the state of the parser to SubFlow state
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SubFlowConsumer>().Consume);

            // sets the parser state for the last proccessed element to SubFlowEnd
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SubFlowEndConsumer>().Consume);

            // Registered after the subflow consumers and before the segment marker and paired-tag
            // consumers, so paired tag data is cleared before those consumers look at the node.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.ClearPairedTagDataConsumer>().Consume);

            // given a segment marker element start, we store all its attributes and attribute values
            // and set the state of the parser to SegmentMarker state
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SegmentMarkerElementConsumer>().Consume);

            // Handles the end of a segment marker element, pairing with the start consumer
            // registered just above it.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SegmentMarkerEndElementConsumer>().Consume);

            // sets the parser state for the last proccessed element to SegmenSourceEnd
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SegSourceEndElementConsumer>().Consume);

            // whether a text node is between mrk or sub the parser context's container history tells

            // given a self-closing tag we remove it and make the sub flow reference contained in it
            // the clild nodes of its parent if it has a sub flow reference
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PlaceholderElementConsumer>().Consume);

            // Handles placeholders not covered by the specific placeholder consumer above; it is
            // registered after that consumer, so it sees each node later.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.GenericPlaceholderConsumer>().Consume);

            // store the information of the self-closing opening paired tag
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.BeginPairedTagElementConsumer>().Consume);

            // release bracket for pair-closing tag
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.BeginPairedTagEndElementConsumer>().Consume);

            // Sits between the begin and end paired-tag consumers, so text inside a paired tag is
            // handled after its opening tag has been stored.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.InlineTextConsumer>().Consume);

            // Stores the information of the closing paired tag, the counterpart of the begin
            // consumer above.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.EndPairedTagElementConsumer>().Consume);

            // release bracket for pair-closing tag
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.EndPairedTagEndElementConsumer>().Consume);

            // Handles the opening placeholder of a paired placeholder, matched by the end consumer
            // registered next.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.BeginPairedPlaceholderElementConsumer>().Consume);

            // Handles the closing placeholder that matches the begin paired placeholder above.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.PairedConsumers.EndPairedPlaceholderElementConsumer>().Consume);
            
            // store the information of the generic group-tag start
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.GenericGroupPlaceholderStartElementConsumer>().Consume);
            
            // handle state changes for end tags of generic group-tag end
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.GenericGroupPlaceholderEndElementConsumer>().Consume);

            // handle state changes for empty tags of generic group-tag empty
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.GenericGroupPlaceholderEmptyElementConsumer>().Consume);

            // set the file level properties of a document
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.FileElementConsumer>().Consume);

            // in case of a file element, we set the typebefore starting to write
            // two attribute-values store again with no value = Attribute, tracked-type = Attribute
            // two elementsI create content=DefaultFileProperties,tracked-type= Element
            // when we run into a file element consumer in state DocumentStructure the information from
            // the attributes is combined and recorded
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.DocumentStructureForFileElementConsumer>().Consume);

            // memoQ specific mapping for segment status
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Consumers.Parser.MemoQSegmentStatusMappingOnTransUnitConsumer>().Consume);

            // set the parser state for elemnents with state Markup to Group state
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.GroupElementConsumer>().Consume);

            // in case of a group element we set the typebefore starting to write
            // two attribute-values are stored again with no value = Attribute, tracked-type = Attribute
            // two elements create content=passtrough,tracked-type= Element
            // when we run into a group start consumer in state DocumentStructure the information from
            // the attributes is combined and recorded
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.DocumentStructureForGroupElementConsumer>().Consume);

            // Maps the segment status when a target end element is reached; it is registered after
            // the memoQ trans-unit status mapping, so on a shared node it runs later.
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.SegmentStatusMappingOnTargetEndElementConsumer>().Consume);
            
            // sets the lengths-restriction="0"
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.AttributesConsumers.LengthLimitOnGroupConsumer>().Consume);

            // set the parser state for the end element encountered to ElementEnd for state Group
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.GroupEndElementConsumer>().Consume);

            // stores the opening mrk tags as a custom marker
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.CustomMarkerElementConsumer>().Consume);

            // stores the closing mrk tags as a custom marker
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.CustomMarkerEndElementConsumer>().Consume);

            // handles CData sections
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<Infrastructure.Consumers.Parser.CDataElementConsumer>().Consume);

            // Memoq writes their version workflow info to the file
            RegisterXmlNodeParsedConsumer(messageBusTmp, _container.Resolve<MemoQCommitInfosElementConsumer>().Consume);
        }

        /// <summary>
        /// Binds the generic RegisterConsumer to XmlNodeParsed, so each action is subscribed to
        /// parsed XML nodes rather than to another message type.
        /// </summary>
        private void RegisterXmlNodeParsedConsumer(IMessageBus bus, System.Action<XmlNodeParsed> action)
        {
            bus.RegisterConsumer(action);
        }
    }
}
