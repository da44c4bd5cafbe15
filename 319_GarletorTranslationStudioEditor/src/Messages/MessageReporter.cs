using System.ComponentModel.Design;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Messages
{
    /// <summary>
    /// Report messages to the shared TranslationStudio messages view.
    /// </summary>
    public class MessageReporter
    {
        private readonly IMessagesService _messagesService;

        /// <summary>
        /// Creates a new MessageReporter.
        /// </summary>
        /// <param name="messagesService">The messages service used to publish messages.</param>
        public MessageReporter(IMessagesService messagesService)
        {
            _messagesService = messagesService;
        }

        /// <summary>
        /// Reports a message for a segment to the shared TranslationStudio Windows.
        /// </summary>
        /// <param name="errorLevel">The level, eg: info, warning, error.</param>
        /// <param name="operationDescription">The name of the operation, used as the source of the message.</param>
        /// <param name="messageDescription">The message that should be reported.</param>
        /// <param name="segment">The segment that this message is reported for.</param>
        /// <param name="document">The document reporting the error.</param>
        public void Report(ErrorLevel errorLevel, string operationDescription, string messageDescription, ISegment segment, ITranslatableDocument document)
        {
            Report(errorLevel, operationDescription, messageDescription, segment, false, document);
        }

        /// <summary>
        /// Reports a message for a segment to the shared TranslationStudio Windows.
        /// </summary>
        /// <param name="errorLevel">The level, eg: info, warning, error.</param>
        /// <param name="operationDescription">The name of the operation, used as the source of the message.</param>
        /// <param name="messageDescription">The message that should be reported.</param>
        /// <param name="segment">The segment that this message is reported for.</param>
        /// <param name="onlyAddNewMessage">true to only add the segment, if it does not exist in the list.</param>
        /// <param name="document">The document reporting the error.</param>
        public void Report(ErrorLevel errorLevel, string operationDescription, string messageDescription, ISegment segment, bool onlyAddNewMessage, ITranslatableDocument document)
        {
            // Without a service, or when the operation or the text is null or empty, the call does
            // nothing.
            if (_messagesService == null || string.IsNullOrEmpty(operationDescription) || string.IsNullOrEmpty(messageDescription))
            {
                return;
            }

            var messageLocation = new BilingualMessageLocation();

            // A null segment leaves the location at its defaults, so the message is reported for
            // the document as a whole.
            if (segment != null)
            {
                messageLocation.ParagrahUnitId = segment.ParentParagraphUnit.Properties.ParagraphUnitId;
                messageLocation.SegmentId = segment.Properties.Id;
                // Segment messages always point at the target side.
                messageLocation.SourceOrTarget = ContentRestriction.TargetOnly;
                messageLocation.ParagraphLocation = new TextLocation(segment);
            }

            // The same location object is passed as both locations of the message.
            IMessage message = MessageFactory.CreateMessage(errorLevel, document, MessageKey.DefaultDescription,
                messageDescription, document, operationDescription, messageLocation, messageLocation);
            // Duplicate checking scans every current message, so it costs time in proportion to
            // the list size and is skipped unless requested.
            if (!onlyAddNewMessage || IsNewMessage(message))
            {
                _messagesService.Add(message);
            }
        }

        private bool IsNewMessage(IMessage message)
        {
            // A message counts as a duplicate only when level, key, text, source and origin all
            // match an existing message; location is not compared, so the same text on two
            // segments is added only once. An empty list makes every message new.
            return _messagesService.Messages.All(message0 => !Equals(message0.Level, message.Level) ||
                                               !Equals(message0.Key, message.Key) ||
                                               !Equals(message0.Text, message.Text) ||
                                               !Equals(message0.Source, message.Source) ||
                                               !Equals(message0.Origin, message.Origin));
        }
    }
}
