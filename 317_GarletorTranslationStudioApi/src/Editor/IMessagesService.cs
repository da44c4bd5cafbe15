using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// A service that provides access to reported verification messages and exception messages.
	/// </summary>
	public interface IMessagesService
	{
		/// <summary>
		/// Occurs when a new set of messages are added.
		/// </summary>
		event System.EventHandler<MessagesEventArgs> MessagesAdded;

		/// <summary>
		/// Occurs when a set of messages are removed.
		/// </summary>
		event System.EventHandler<MessagesEventArgs> MessagesRemoved;

		/// <summary>
		/// Occurs when a set of messages are changed.
		/// </summary>
		event System.EventHandler<MessagesEventArgs> MessagesChanged;

		/// <summary>
		/// Occurs when all the verification and exception messages are removed.
		/// </summary>
		event System.EventHandler AllMessagesRemoved;

		/// <summary>
		/// Occurs when the value of the <see cref="ShowIgnoredMessages"/> property changes.
		/// </summary>
		event System.EventHandler ShowIgnoredMessagesChanged;

		/// <summary>
		/// Gets a collection of <see cref="IMessage"/> objects.
		/// </summary>
		IList<IMessage> Messages { get; }

		/// <summary>
		/// Indicates whether to show the ignored messages or not.
		/// </summary>
		bool ShowIgnoredMessages { get; }

		/// <summary>
		/// Shows or hides the messages that were previously ignored.
		/// </summary>
		void OnIgnoredMessagesChanged(bool showIgnoredMessages);

		/// <summary>
		/// Adds a verification or exception message to the collection. 
		/// </summary>
		/// <param name="message">Message to add to the collection.</param>
        /// <param name="silent">True if message should be added to message window in silent mode</param>
		void Add(IMessage message, bool silent);

		/// <summary>
		/// Adds the given collection of messages to the <see cref="IMessage"/> collection.
		/// </summary>
		/// <param name="messages">Messages to add to the collection.</param>
		/// <param name="silent">True if message should be added to message window in silent mode</param>
		void AddRange(IEnumerable<IMessage> messages, bool silent);

		/// <summary>
		/// Removes the specified verification or exception message from the collection.
		/// </summary>
		/// <param name="message">Message to remove from the collection.</param>
		void Remove(IMessage message);

		/// <summary>
		/// Removes the given range of messages from the <see cref="IMessage"/> collection.
		/// </summary>
		/// <param name="messages">Messages to remove from the collection.</param>
		void RemoveRange(IEnumerable<IMessage> messages);
	

		/// <summary>
		/// Removes all verification or exception messages associated with the specified document from the collection.
		/// </summary>
		/// <param name="document">The document.</param>
		void RemoveAllFromDocument(IDocument document);

		/// <summary>
		/// Removes all verification or exception messages associated with the specified document and message containing the specified key.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="key">The key.</param>
		void RemoveAllFromDocument(IDocument document, MessageKey key);

		/// <summary>
		/// Removes all verification and exception messages.
		/// </summary>
		void RemoveAll();
		
		/// <summary>
		/// Marks segments to be verified again.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="changedSegments">Collection of segments with changed content.</param>
		void InvalidateSegments(ITranslatableDocument document, ICollection<ISegmentContainerNode> changedSegments);

		/// <summary>
		/// Gets all verification and exception messages reported for the given document, the same
		/// set that RemoveAllFromDocument clears for that document.
		/// </summary>
		IEnumerable<IMessage> GetMessagesForDocument(ITranslatableDocument document);

		/// <summary>
		/// Gets a collection of verification and exception messages by segment.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="segmentContainerNode">The segment container node.</param>
		/// <returns>The messages for the segment.</returns>
		IEnumerable<IMessage> GetMessagesForSegment(ITranslatableDocument document, ISegmentContainerNode segmentContainerNode);

		/// <summary>
		/// Gets a collection of verification and exception messages by segment.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="segmentContainerNode">The segment container node.</param>
		/// <param name="removeIgnoredMessages">Whether to remove ignored messages or not.</param>
		/// <returns>The messages for the segment.</returns>
		IEnumerable<IMessage> GetMessagesForSegment(ITranslatableDocument document, ISegmentContainerNode segmentContainerNode, bool removeIgnoredMessages);

		/// <summary>
		/// Gets the messages for a segment located by paragraph unit id and segment id instead of
		/// by segment container node; use this overload where only the ids are at hand, for example
		/// when the segment has no container node in the current view.
		/// </summary>
		IEnumerable<IMessage> GetMessagesForSegment(ITranslatableDocument document, Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId paragraphId, Garletor.FileTypeSupport.Framework.NativeApi.SegmentId segmentId);
        
        /// <summary>
        /// Indicates if a verification message has been ignored by the user.
        /// </summary>
        /// <param name="message">The verification message.</param>
        /// <returns>true if user has ignored the messages, false otherwise.</returns>
		bool IsMessageIgnored(IMessage message);

		/// <summary>
		/// Permanently suppresses warning and exceptions messages in the collection.
		/// </summary>
		/// <param name="messages">The MideLix messages.</param>
		void IgnoreMessages(IEnumerable<IMessage> messages);

		/// <summary>
		///  Restores the verification and exception messages in the collection that were previously ignored.
		/// </summary>
		/// <param name="message">The MideLix message.</param>
		void RestoreMessages(IEnumerable<IMessage> message);

		/// <summary>
		/// Reports whether messages of the given type are ignored for the given document; this is
		/// the per-type counterpart of IsMessageIgnored and follows IgnoreMessageType and
		/// RestoreMessageType for the same document and type string.
		/// </summary>
		bool IsMessageTypeIgnored(ITranslatableDocument document, string messageType);

		/// <summary>
		/// Ignore the verification or exception messages in the collection by message type.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="messageType">The MideLix message type.</param>
		void IgnoreMessageType(ITranslatableDocument document, string messageType);

		/// <summary>
		/// Restores the ignored verification or exception messages in the collection by message type.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="messageType">The MideLix message type.</param>
		void RestoreMessageType(ITranslatableDocument document, string messageType);

		/// <summary>
		/// Restores all ignored verification or exception messages in the collection.
		/// </summary>
		void RestoreAllMessages();

		/// <summary>
		/// Restores the given messages whose locations are no longer valid; see
		/// IMessage.IsLocationValid, which a message can have set to false when its content
		/// changes.
		/// </summary>
		void RestoreInvalidMessages(IEnumerable<IMessage> messages);

		/// <summary>
		/// Builds a message from the given error level, operation description and message
		/// description for the given segment and document, and reports it. When onlyAddNewMessage
		/// is true, a message that is already reported is not added again. When silent is true, the
		/// message is added to the message window in silent mode, as with Add and AddRange.
		/// </summary>
		void Report(Garletor.FileTypeSupport.Framework.NativeApi.ErrorLevel errorLevel, string operationDescription, string messageDescription, FileTypeSupport.Framework.BilingualApi.ISegment segment, bool onlyAddNewMessage, ITranslatableDocument document, bool silent);

        /// <summary>
        /// Retrieves the message status for the verification or exception message.
        /// </summary>
        /// <param name="message">The MideLix verification or exception message.</param>
        /// <returns>The MideLix ignore status.</returns>
		Garletor.ProjectApi.MessageIgnoredStatus GetMessageIgnoredStatus(IMessage message);
	}
}
