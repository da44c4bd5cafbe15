/*
 * Keeps the editor's list of messages and an index from document, paragraph and segment to the
 * messages that point there, and raises added, removed and changed events for them. Every add and
 * remove goes through a pair of private helpers that update the flat list and the index together,
 * so the two stay in step. Ignore and restore requests for verification messages are stored in
 * each document's settings bundle, and are read and written back there on every call. Events are
 * sent on the studio window's UI thread: when a call comes from another thread, the handlers run
 * later through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using Garletor.TranslationStudio.Editor.Events;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.Messages
{
    public class MessagesService : IMessagesService
    {
        /// <summary>
        /// Maps a key from CreateIndexKey to the messages whose FromLocation names that segment, in
        /// the order they were added. Empty lists are removed, so a key is present only while at
        /// least one message uses it.
        /// </summary>
        private readonly Dictionary<string, List<IMessage>> _segmentMessagesIndex;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;

        public MessagesService(IEventAggregator eventAggregator, IStudioWindow studioWindow)
        {
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            Messages = new List<IMessage>();
            _segmentMessagesIndex = new Dictionary<string, List<IMessage>>();
        }

        public event EventHandler<MessagesEventArgs> MessagesAdded;
        public event EventHandler<MessagesEventArgs> MessagesRemoved;
        public event EventHandler<MessagesEventArgs> MessagesChanged;
        public event EventHandler AllMessagesRemoved;
        public event EventHandler ShowIgnoredMessagesChanged;

        public bool ShowMessagesViewPartOnAdd { get; set; } = true;

        public bool ShowIgnoredMessages { get; private set; }

        public IList<IMessage> Messages { get; }

        /// <summary>
        /// Adds one message to the list and the index, then raises MessagesAdded with a one-item
        /// list. If silent is false, the messages view part is also asked to show.
        /// </summary>
        public void Add(IMessage message, bool silent)
        {
            //add message to internal list
            AddMessageInternal(message);

            //fire added event
            var messages = new List<IMessage>(1) { message };
            OnMessagesAddedSafe(messages, silent);
        }


        /// <summary>
        /// The same sequence is enumerated twice, once to store the messages and once more when the
        /// event is raised. If it is empty, nothing is stored and no event fires.
        /// </summary>
        public void AddRange(IEnumerable<IMessage> messages, bool silent)
        {
            //add messages to internal list
            foreach (var message in messages)
            {
                AddMessageInternal(message);
            }

            //fire added event
            OnMessagesAddedSafe(messages, silent);
        }

        public void Remove(IMessage message)
        {
            //remove message from internal list
            RemoveMessageInternal(message);

            //fire removed event
            var messages = new List<IMessage>(1) { message };
            OnMessagesRemovedSafe(messages);
        }


        /// <summary>
        /// The input is copied first, so the caller's sequence is read only once. The same copy is
        /// then passed to the MessagesRemoved handlers.
        /// </summary>
        public void RemoveRange(IEnumerable<IMessage> messages)
        {
            var messagesToRemove = new List<IMessage>(messages);
            //remove messages from internal list
            var numberOfMessages = messagesToRemove.Count;
            for (var index = numberOfMessages - 1; index >= 0; index--)
            {
                RemoveMessageInternal(messagesToRemove[index]);
            }

            //fire removed event
            OnMessagesRemovedSafe(messagesToRemove);
        }

        /// <summary>
        /// Removes every message whose Document is this exact document, compared with ==, and
        /// reports them in one MessagesRemoved event. MessagesRemoved fires even if nothing
        /// matched.
        /// </summary>
        public void RemoveAllFromDocument(IDocument document)
        {
            var messagesToRemove = new List<IMessage>();

            // Walks backwards because RemoveMessageInternal takes items out of Messages itself.
            // Going from the end means removals never move an item that has not been visited yet.
            for (var index = Messages.Count() - 1; index >= 0; index--)
            {
                var message = Messages[index];

                if (document == message.Document)
                {
                    messagesToRemove.Add(message);
                    RemoveMessageInternal(message);
                }
            }

            OnMessagesRemovedSafe(messagesToRemove);
        }


        /// <summary>
        /// Works like the overload above, but only removes messages that also have the given key.
        /// </summary>
        public void RemoveAllFromDocument(IDocument document, MessageKey key)
        {
            var messagesToRemove = new List<IMessage>();

            for (var index = Messages.Count() - 1; index >= 0; index--)
            {
                var message = Messages[index];

                if (document == message.Document && message.Key == key)
                {
                    messagesToRemove.Add(message);
                    RemoveMessageInternal(message);
                }
            }

            OnMessagesRemovedSafe(messagesToRemove);
        }

        /// <summary>
        /// Marks messages on the edited segments as having an outdated location. Only verification
        /// messages whose location is still valid are changed. Non-verification messages and
        /// messages already marked invalid are left alone, and MessagesChanged fires only when at
        /// least one flag was changed.
        /// </summary>
        public void InvalidateSegments(ITranslatableDocument document, ICollection<ISegmentContainerNode> changedSegments)
        {
            var changedMessages = new List<IMessage>();
            foreach (var segmentContainerNode in changedSegments)
            {
                var affectedMessages = GetMessagesForSegment(document, segmentContainerNode);
                foreach (var message in affectedMessages)
                {
                    if (message.IsVerificationMessage && message.IsLocationValid)
                    {
                        message.IsLocationValid = false;
                        changedMessages.Add(message);
                    }
                }
            }
            if (changedMessages.Count > 0)
            {
                OnMessagesChangedSafe(changedMessages);
            }
        }

        /// <summary>
        /// Clears the list and the index together, then raises AllMessagesRemoved instead of
        /// MessagesRemoved. This event is raised on the calling thread, without marshalling to the
        /// UI thread.
        /// </summary>
        public void RemoveAll()
        {
            Messages.Clear();
            _segmentMessagesIndex.Clear();

            AllMessagesRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike RemoveAllFromDocument, this compares descriptor ids rather than document
        /// instances, and it skips messages that have no document. The result is lazy, so it
        /// reflects Messages at the time it is enumerated.
        /// </summary>
        public IEnumerable<IMessage> GetMessagesForDocument(ITranslatableDocument document)
        {
            return Messages.Where(message => message.Document != null && Equals(message.Document.Descriptor.Id, document.Descriptor.Id));
        }


        public IEnumerable<IMessage> GetMessagesForSegment(ITranslatableDocument document, ISegmentContainerNode segmentContainerNode)
        {
            return GetMessagesForSegment(document, segmentContainerNode, false);
        }


        /// <summary>
        /// Looks up the index using the segment's parent paragraph id and its own id. It returns an
        /// empty array if any link in that chain is null or the key is missing. When filtering is
        /// asked for, each message runs through IsMessageIgnored, which reads the document settings
        /// again.
        /// </summary>
        public IEnumerable<IMessage> GetMessagesForSegment(ITranslatableDocument document, ISegmentContainerNode segmentContainerNode, bool removeIgnoredMessages)
        {
            List<IMessage> messages;
            if (segmentContainerNode != null &&
                segmentContainerNode.Segment != null &&
                segmentContainerNode.Segment.ParentParagraphUnit != null &&
                _segmentMessagesIndex.TryGetValue(CreateIndexKey(document, segmentContainerNode.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, segmentContainerNode.Segment.Properties.Id), out messages))
            {
                return removeIgnoredMessages ? messages.Where(message => !IsMessageIgnored(message)) : messages;
            }

            return Array.Empty<IMessage>();
        }


        /// <summary>
        /// Looks up by ids directly and returns the stored list itself, not a copy.
        /// </summary>
        public IEnumerable<IMessage> GetMessagesForSegment(ITranslatableDocument document, ParagraphUnitId paragraphId, SegmentId segmentId)
        {
            List<IMessage> messages;
            if (!_segmentMessagesIndex.TryGetValue(CreateIndexKey(document, paragraphId, segmentId), out messages))
                return Array.Empty<IMessage>();

            return messages;
        }

        /// <summary>
        /// A message is indexed only when FromLocation has a SegmentId. Its ParagrahUnitId must
        /// then have a value, because .Value is read without a check. Messages from Report with no
        /// segment stay in the list only, so no segment lookup finds them.
        /// </summary>
        private void AddMessageInternal(IMessage message)
        {
            //add message to list
            Messages.Add(message);

            //add message to index (if location is defined)
            if (message.FromLocation != null)
            {
                var location = message.FromLocation;
                if (location.SegmentId != null)
                {
                    List<IMessage> messages;
                    if (!_segmentMessagesIndex.TryGetValue(CreateIndexKey(message.Document, location.ParagrahUnitId.Value, location.SegmentId.Value), out messages))
                    {
                        messages = new List<IMessage>(1);
                        _segmentMessagesIndex[CreateIndexKey(message.Document, location.ParagrahUnitId.Value,
                            location.SegmentId.Value)] = messages;
                    }
                    messages.Add(message);
                }
            }
        }

        /// <summary>
        /// Mirrors AddMessageInternal. The key is rebuilt from the message's document and
        /// FromLocation, so those must not change between add and remove, or the indexed entry is
        /// no longer found.
        /// </summary>
        private void RemoveMessageInternal(IMessage message)
        {
            //remove message from list
            Messages.Remove(message);

            if (message.FromLocation != null)
            {
                //remove message from index (if location is defined)
                var location = message.FromLocation;
                if (location.SegmentId != null)
                {
                    List<IMessage> messages;
                    var indexKey = CreateIndexKey(message.Document, location.ParagrahUnitId.Value, location.SegmentId.Value);

                    if (_segmentMessagesIndex.TryGetValue(indexKey, out messages))
                    {
                        messages.Remove(message);
                        if (messages.Count == 0)
                        {
                            _segmentMessagesIndex.Remove(indexKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins the descriptor id, paragraph id and segment id with colons, for example
        /// "docId:paraId:segId". A null document gives an empty first part, so such messages share
        /// keys of the form ":paraId:segId".
        /// </summary>
        private string CreateIndexKey(ITranslatableDocument document, ParagraphUnitId paragraphId, SegmentId segmentId)
        {
            return $"{document?.Descriptor.Id}:{paragraphId.Id}:{segmentId.Id}";
        }

        /// <summary>
        /// Only verification messages can be ignored. The test matches origin, both locations, text
        /// and type against the document's stored data. It returns false when that data cannot be
        /// loaded.
        /// </summary>
        public bool IsMessageIgnored(IMessage message)
        {
            if (!message.IsVerificationMessage)
            {
                return false;
            }

            var ignoredMessagesData = LoadIgnoredMessagesData(message.Document);
            return ignoredMessagesData != null && ignoredMessagesData.IsMessageIgnored(message.Origin, message.FromLocation, message.UptoLocation, message.Text,
                       message.MessageType);
        }


        /// <summary>
        /// Records each verification message as ignored in its own document's settings, saving once
        /// per message. MessagesChanged then fires with the messages that were actually recorded,
        /// even when that list is empty.
        /// </summary>
        public void IgnoreMessages(IEnumerable<IMessage> messages)
        {
            var messageCollection = new List<IMessage>(messages.Count());

            foreach (var message in messages)
            {
                if (message.IsVerificationMessage)
                {
                    var ignoredMessagesData = LoadIgnoredMessagesData(message.Document);
                    if (ignoredMessagesData != null)
                    {
                        ignoredMessagesData.IgnoreMessage(message.Origin, message.FromLocation, message.UptoLocation, message.Text, message.MessageType);
                        SaveIgnoredMessagesData(message.Document, ignoredMessagesData);

                        messageCollection.Add(message);
                    }
                }
            }

            OnMessagesChangedSafe(messageCollection);
        }


        public void RestoreMessages(IEnumerable<IMessage> messages)
        {
            RestoreMessage(messages, true);
        }


        /// <summary>
        /// Shared by RestoreMessages and RestoreInvalidMessages. The flag lets the second one skip
        /// this event and raise its own.
        /// </summary>
        private void RestoreMessage(IEnumerable<IMessage> messages, bool fireMessagesRestored)
        {
            var messageCollection = new List<IMessage>(messages.Count());

            foreach (var message in messages)
            {
                if (message.IsVerificationMessage)
                {
                    var ignoredMessagesData = LoadIgnoredMessagesData(message.Document);
                    if (ignoredMessagesData != null)
                    {
                        ignoredMessagesData.RestoreMessage(message.Origin, message.FromLocation, message.UptoLocation, message.Text, message.MessageType);
                        SaveIgnoredMessagesData(message.Document, ignoredMessagesData);

                        messageCollection.Add(message);
                    }
                }
            }

            if (fireMessagesRestored)
            {
                OnMessagesChangedSafe(messageCollection);
            }
        }


        /// <summary>
        /// Null documents and empty types always count as not ignored, and no settings are read for
        /// them.
        /// </summary>
        public bool IsMessageTypeIgnored(ITranslatableDocument document, string messageType)
        {
            if (document == null || string.IsNullOrEmpty(messageType))
            {
                return false;
            }

            var ignoredMessagesData = LoadIgnoredMessagesData(document);
            return ignoredMessagesData != null && ignoredMessagesData.IsMessageTypeIgnored(messageType);
        }


        /// <summary>
        /// The settings are saved before the event is raised, so handlers that ask
        /// IsMessageTypeIgnored already see the new state. The event carries a lazy filter over the
        /// document's messages with this exact type.
        /// </summary>
        public void IgnoreMessageType(ITranslatableDocument document, string messageType)
        {
            if (document == null || string.IsNullOrEmpty(messageType))
            {
                return;
            }

            var ignoredMessagesData = LoadIgnoredMessagesData(document);
            if (ignoredMessagesData == null)
            {
                return;
            }

            ignoredMessagesData.IgnoreMessageType(messageType);
            SaveIgnoredMessagesData(document, ignoredMessagesData);

            var messages = GetMessagesForDocument(document);
            var messagesWithMessageType = GetMessagesWithMessageType(messages, messageType);

            OnMessagesChangedSafe(messagesWithMessageType);
        }


        /// <summary>
        /// The matching messages are gathered before the type is restored. Both sequences are lazy,
        /// so they are actually evaluated when a handler enumerates them.
        /// </summary>
        public void RestoreMessageType(ITranslatableDocument document, string messageType)
        {
            if (document == null || string.IsNullOrEmpty(messageType))
            {
                return;
            }

            var ignoredMessagesData = LoadIgnoredMessagesData(document);
            if (ignoredMessagesData == null)
            {
                return;
            }

            var messages = GetMessagesForDocument(document);
            var messagesWithMessageType = GetMessagesWithMessageType(messages, messageType);

            ignoredMessagesData.RestoreMessageType(messageType);
            SaveIgnoredMessagesData(document, ignoredMessagesData);

            OnMessagesChangedSafe(messagesWithMessageType);
        }


        /// <summary>
        /// ToList fixes the set of ignored messages before their documents are reset. After the
        /// reset, IsMessageIgnored would return false for all of them. Both single-message and
        /// whole-type ignores are cleared in every document that had an ignored message.
        /// </summary>
        public void RestoreAllMessages()
        {
            var ignoredMessages = Messages.Where(message => IsMessageIgnored(message)).ToList();
            var documents = GetDocuments(ignoredMessages);
            foreach (var document in documents)
            {
                var ignoredMessagesData = LoadIgnoredMessagesData(document);
                if (ignoredMessagesData != null)
                {
                    ignoredMessagesData.RestoreAllMessages();
                    ignoredMessagesData.RestoreAllMessageTypes();
                    SaveIgnoredMessagesData(document, ignoredMessagesData);
                }
            }

            OnMessagesChangedSafe(ignoredMessages);
        }


        /// <summary>
        /// Builds a message from an operation report and adds it. Nothing is reported if either
        /// description is null or empty. With a segment, the location points at its target side.
        /// Without one, the location has no segment id, so the message is not indexed.
        /// </summary>
        public void Report(ErrorLevel errorLevel, string operationDescription, string messageDescription, ISegment segment, bool onlyAddNewMessage, ITranslatableDocument document, bool silent)
        {
            if (string.IsNullOrEmpty(operationDescription) || string.IsNullOrEmpty(messageDescription))
            {
                return;
            }

            var location =  new BilingualMessageLocation();
            if (segment != null)
            {
                location.ParagrahUnitId = segment.ParentParagraphUnit.Properties.ParagraphUnitId;
                location.SegmentId = segment.Properties.Id;
                location.SourceOrTarget = ContentRestriction.Target;
                location.ParagraphLocation = new TextLocation(segment);
            }

            var message = MessageFactory.CreateMessage(errorLevel, document, MessageKey.Unknown, messageDescription, document, operationDescription, location, location);

            // When onlyAddNewMessage is set, a message equal to an existing one in all five fields
            // checked by IsNewMessage is dropped.
            if (!onlyAddNewMessage || IsNewMessage(message))
            {
                Add(message, silent);
            }
        }

        /// <summary>
        /// Restores verification messages that were ignored one by one and whose location is no
        /// longer valid. These are the instance ignores whose positions were outdated by
        /// InvalidateSegments. A single MessagesChanged event reports them once the restore is
        /// done.
        /// </summary>
        public void RestoreInvalidMessages(IEnumerable<IMessage> messages)
        {
            var invalidMessages = messages.Where(x => x.IsVerificationMessage && GetMessageIgnoredStatus(x) == MessageIgnoredStatus.MessageInstanceIgnored && !x.IsLocationValid).ToList();
            RestoreMessage(invalidMessages, false);

            OnMessagesChangedSafe(invalidMessages);
        }

        /// <summary>
        /// Returns Unknown both for non-verification messages and when the document's ignore data
        /// cannot be loaded.
        /// </summary>
        public MessageIgnoredStatus GetMessageIgnoredStatus(IMessage message)
        {
            if (!message.IsVerificationMessage)
            {
                return MessageIgnoredStatus.Unknown;
            }

            var ignoredMessagesData = LoadIgnoredMessagesData(message.Document);
            if (ignoredMessagesData != null)
            {
                return ignoredMessagesData.GetMessageIgnoredStatus(message.Origin, message.FromLocation, message.UptoLocation, message.Text,
                    message.MessageType);
            }

            return MessageIgnoredStatus.Unknown;
        }

        /// <summary>
        /// True unless some existing message matches on all of Level, Key, Text, Source and Origin.
        /// For example, two reports with the same text but different levels both count as new. With
        /// an empty list, All returns true.
        /// </summary>
        private bool IsNewMessage(IMessage m)
        {
            return Messages.All(x => !Equals(x.Level, m.Level) ||
                                     !Equals(x.Key, m.Key) ||
                                     !Equals(x.Text, m.Text) ||
                                     !Equals(x.Source, m.Source) ||
                                     !Equals(x.Origin, m.Origin));
        }

        /// <summary>
        /// Any exception while reading the settings gives null, and every caller treats null as
        /// having nothing to read or change. When the settings group exists but holds no value yet,
        /// an empty data object is stored in it and returned.
        /// </summary>
        private IgnoredMessagesData LoadIgnoredMessagesData(ITranslatableDocument document)
        {
            try
            {
                var settings = GetIgnoredMessagesSettings(document);
                if (settings != null)
                {
                    if (settings.IgnoredMessagesData.Value == null)
                    {
                        // we need to initialize the value manually.
                        settings.IgnoredMessagesData.Value = new IgnoredMessagesData();
                    }

                    return settings.IgnoredMessagesData.Value;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Writes the object back into the same settings group. If the group cannot be reached, the
        /// write is quietly skipped.
        /// </summary>
        private void SaveIgnoredMessagesData(ITranslatableDocument document, IgnoredMessagesData ignoredMessagesData)
        {
            var settings = GetIgnoredMessagesSettings(document);
            if (settings != null)
            {
                settings.IgnoredMessagesData.Value = ignoredMessagesData;
            }
        }

        /// <summary>
        /// Returns null when the document, its descriptor or its settings bundle is null, or when
        /// getting the group throws.
        /// </summary>
        private IgnoredMessagesSettings GetIgnoredMessagesSettings(ITranslatableDocument document)
        {
            try
            {
                if (document != null && document.Descriptor != null && document.Descriptor.Settings != null)
                {
                    var settingsBundle = document.Descriptor.Settings;
                    return settingsBundle.GetSettingsGroup<IgnoredMessagesSettings>();
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Filters lazily with an exact, case-sensitive string comparison. Messages whose type is
        /// null never match, because callers reject empty types.
        /// </summary>
        private IEnumerable<IMessage> GetMessagesWithMessageType(IEnumerable<IMessage> messages, string messageType)
        {
            foreach (var message in messages)
            {
                if (Equals(message.MessageType, messageType))
                {
                    yield return message;
                }
            }
        }

        /// <summary>
        /// The HashSet ensures each document is loaded and saved only once in RestoreAllMessages,
        /// even when it has many ignored messages.
        /// </summary>
        private IEnumerable<ITranslatableDocument> GetDocuments(IEnumerable<IMessage> messages)
        {
            var documents = new HashSet<ITranslatableDocument>();

            var messagesWithDocument = messages.Where(message => message != null && message.Document != null);
            foreach (var messageWithDocument in messagesWithDocument)
            {
                documents.Add(messageWithDocument.Document);
            }

            return documents;
        }

        /// <summary>
        /// Empty batches raise no event. When called off the UI thread, the handlers are queued
        /// through BeginInvoke, and the call returns before they run.
        /// </summary>
        private void OnMessagesAddedSafe(IEnumerable<IMessage> messages, bool silent)
        {
            if (!messages.Any())
            {
                return;
            }
            if (_studioWindow.InvokeRequired)
            {
                _studioWindow.BeginInvoke(new MethodInvoker(() => OnMessagesAdded(messages, silent)));
                return;
            }

            OnMessagesAdded(messages, silent);
        }

        /// <summary>
        /// The view part is asked to show only when the add was not silent and the list is not
        /// empty. The name passed to EditorShowViewPartEvent tells it which view part to show.
        /// </summary>
        private void OnMessagesAdded(IEnumerable<IMessage> messages, bool silent)
        {
            MessagesAdded?.Invoke(this, new MessagesEventArgs(messages));

            if (Messages.Any() && !silent)
            {
                _eventAggregator.Publish(new EditorShowViewPartEvent("EditorView.MessagesViewPart"));
            }
        }

        /// <summary>
        /// Unlike the added path, this does not skip empty batches, so handlers may receive an
        /// empty list.
        /// </summary>
        private void OnMessagesRemovedSafe(IEnumerable<IMessage> messages)
        {
            OnEventSafe(MessagesRemoved, new MessagesEventArgs(messages));
        }

        private void OnMessagesChangedSafe(IEnumerable<IMessage> messages)
        {
            OnEventSafe(MessagesChanged, new MessagesEventArgs(messages));
        }

        /// <summary>
        /// Uses the same thread check as OnMessagesAddedSafe. The handler delegate is read when
        /// this method is called, so subscribers added before the queued call runs are not
        /// included.
        /// </summary>
        private void OnEventSafe<T>(EventHandler<T> eventHandler, T eventArgs) where T: EventArgs
        {
            if (_studioWindow.InvokeRequired)
            {
                _studioWindow.BeginInvoke(new MethodInvoker(() => OnEvent(eventHandler, eventArgs)));
                return;
            }

            OnEvent(eventHandler, eventArgs);
        }

        private void OnEvent<T>(EventHandler<T> eventHandler, T eventArgs) where T: EventArgs
        {
            eventHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Stores the flag and notifies listeners on the calling thread. The list and the index are
        /// not changed.
        /// </summary>
        public void OnIgnoredMessagesChanged(bool showIgnoredMessages)
        {
            ShowIgnoredMessages = showIgnoredMessages;
            ShowIgnoredMessagesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
