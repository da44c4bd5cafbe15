/*
 * Presents the messages held by the messages service as a filtered, observable list of view
 * models, and exposes commands to delete, ignore, restore, navigate and apply suggested changes to
 * them. Every service event (add, remove, remove-all, change) and every filter toggle rebuilds the
 * list through Filter. Filter re-applies the level, active-document and ignored flags and then
 * tries to keep the previous selection. The filter is loaded from settings in OnInit and written
 * back in SaveState, and the active-document subscription starts only when GetControl first
 * creates the view. Documents that become active are tracked, so that segment splits, merges,
 * content changes and closing remove or invalidate their messages in the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using Garletor.TranslationStudio.Common;
using Garletor.Verification.Api;
using Garletor.Core.Settings;
using Garletor.Platform.UI.Command;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.Editor.Messages
{
    /// <summary>
    /// Serves as the data context of MessagesView, set in GetControl, and as the owner passed to
    /// the details window factory, so both views bind to the same selection, commands and filter
    /// state.
    /// </summary>
    internal class MessagesViewPart : AbstractViewPart, INotifyPropertyChanged
    {
        /// <summary>
        /// Settings key under which SaveState stores the filter bits as an int and from which
        /// OnInit reads them back.
        /// </summary>
        private const string MessagesFilterKey = "MessagesFilter";

        private readonly IEditorService _editorService;
        private readonly IMessageDetailsWindowFactory _windowFactory;
        private readonly IMessagesService _messagesService;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Documents whose split, merge, content-changed and closed events are subscribed;
        /// AddDocument keeps each one in the list at most once, and Document_Closed removes it
        /// again.
        /// </summary>
        private readonly List<ITranslatableDocument> _documents = new List<ITranslatableDocument>();

        private MessagesView _messagesView;
        /// <summary>
        /// Last document the editor reported as active; the segment split and merge handlers look
        /// up messages in this document.
        /// </summary>
        private ITranslatableDocument _activeDocument;
        /// <summary>
        /// Current filter as a bit set; each Show* property mirrors one bit, and SetFilter keeps
        /// the two in step.
        /// </summary>
        private MessagesFilter _messagesFilter;
        private bool _showError;
        private bool _showWarning;
        private bool _showInfo;
        private bool _showActive;
        private bool _showIgnored;
        /// <summary>
        /// Position of the selection in Messages, or -1 when nothing is selected; navigation,
        /// Change and TryRestoreSelection depend on it.
        /// </summary>
        private int _selectedIndex;
        /// <summary>
        /// Set when the segment-changed source reports an edit, and cleared by Change, Reset or
        /// assigning a new source; while it is set, Change and Reset are enabled.
        /// </summary>
        private bool _segmentChanged;
        /// <summary>
        /// Only ever incremented, by UpdateButtons; its value carries no meaning beyond having
        /// changed.
        /// </summary>
        private int _commandInvalidationToken;
        private MessageViewModel _selectedMessage;
        private ISuggestionProvider _suggestionProvider;
        private ISegmentChangedAware _segmentChangedAware;
        private IMessageDetailsWindow _detailsWindow;
        /// <summary>
        /// Message the details window acts on; it follows the selection only when details are
        /// shown, on navigation or after Change, so it can lag behind SelectedMessage.
        /// </summary>
        private MessageViewModel _activeMessage;

        /// <summary>
        /// Each service event handler simply reruns Filter, so the list tracks the service's
        /// messages; the editor's ActiveDocumentChanged subscription is deferred to GetControl.
        /// </summary>
        public MessagesViewPart(IMessagesService messagesService, IMessageService messageService, IEditorService editorService, IMessageDetailsWindowFactory windowFactory)
        {
            _messagesService = messagesService;
            _messageService = messageService;
            _editorService = editorService;
            _windowFactory = windowFactory;

            Messages = new System.Collections.ObjectModel.ObservableCollection<MessageViewModel>();

            DeleteMessagesCommand = new RelayCommand(DeleteMessages, CanDeleteMessages);
            DeleteAllMessagesCommand = new RelayCommand(DeleteAllMessages, CanDeleteAllMessages);
            ShowMessageDetailsCommand = new RelayCommand(ShowMessageDetails, CanShowMessageDetails);
            IgnoreMessagesCommand = new RelayCommand(IgnoreMessages, CanIgnoreMessages);
            IgnoreAllMessagesCommand = new RelayCommand(IgnoreAllMessages, CanIgnoreAllMessages);
            RestoreMessagesCommand = new RelayCommand(RestoreMessages, CanRestoreMessages);
            RestoreAllMessagesCommand = new RelayCommand(RestoreAllMessages, CanRestoreAllMessages);
            MoveNextCommand = new RelayCommand(MoveNext, CanMoveNext);
            MovePreviousCommand = new RelayCommand(MovePrevious, CanMovePrevious);
            ChangeCommand = new RelayCommand(Change, CanChange);
            ResetCommand = new RelayCommand(Reset, CanReset);
            CloseCommand = new RelayCommand(CloseMessageDetails);

            _messagesService.MessagesAdded += OnMessagesAdded;
            _messagesService.AllMessagesRemoved += OnAllMessagesRemoved;
            _messagesService.MessagesRemoved += OnMessagesRemoved;
            _messagesService.MessagesChanged += OnMessagesChanged;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Multi-selection bound from the view and enumerated as MessageViewModel items; the
        /// delete, ignore and restore enable checks read it first and fall back to SelectedMessage
        /// when it is null.
        /// </summary>
        public IEnumerable SelectedMessages { get; set; }
        public ICommand DeleteMessagesCommand { get; }
        public ICommand DeleteAllMessagesCommand { get; }
        public ICommand ShowMessageDetailsCommand { get; }
        public ICommand IgnoreMessagesCommand { get; }
        public ICommand RestoreMessagesCommand { get; }
        public ICommand IgnoreAllMessagesCommand { get; }
        public ICommand RestoreAllMessagesCommand { get; }
        public ICommand ChangeCommand { get; }
        public ICommand ResetCommand { get; }
        public ICommand MoveNextCommand { get; }
        public ICommand MovePreviousCommand { get; }
        public ICommand CloseCommand { get; }
        public MessageViewModel SelectedMessage
        {
            get { return _selectedMessage; }
            // A message that belongs to a document makes that document active in the editor, moves
            // the editor to the message location and updates _selectedIndex; null or a message
            // without a document only sets the field and leaves _selectedIndex as it was.
            set
            {
                _selectedMessage = value;

                if (_selectedMessage != null && _selectedMessage.Message.Document != null)
                {
                    _editorService.ActiveDocument = _selectedMessage.Message.Document;

                    _selectedMessage.Message.Document.ActiveView.JumpToMessageLocation(_selectedMessage.Message);

                    _selectedIndex = Messages.IndexOf(_selectedMessage);
                }

                OnPropertyChanged("SelectedMessage");
            }
        }
        public MessageViewModel ActiveMessage
        {
            get { return _activeMessage; }
            set
            {
                _activeMessage = value; OnPropertyChanged("ActiveMessage");
            }
        }
        /// <summary>
        /// Read-only counter the view can bind to; each change signals that command enable states
        /// should be checked again.
        /// </summary>
        public int CommandInvalidationToken
        {
            get { return _commandInvalidationToken; }
        }
        public System.Collections.ObjectModel.ObservableCollection<MessageViewModel> Messages { get; }
        /// <summary>
        /// Each Show* setter acts only on a real change: it raises its own notification and then
        /// rebuilds the list through SetFilter.
        /// </summary>
        public bool ShowError
        {
            get { return _showError; }
            set
            {
                if (_showError != value)
                {
                    _showError = value;
                    OnPropertyChanged("ShowError");
                    SetFilter(MessagesFilter.ShowError, value);
                }
            }
        }
        public bool ShowWarning
        {
            get { return _showWarning; }
            set
            {
                if (_showWarning != value)
                {
                    _showWarning = value;
                    OnPropertyChanged("ShowWarning");
                    SetFilter(MessagesFilter.ShowWarning, value);
                }
            }
        }
        public bool ShowInfo
        {
            get { return _showInfo; }
            set
            {
                if (_showInfo != value)
                {
                    _showInfo = value;
                    OnPropertyChanged("ShowInfo");
                    SetFilter(MessagesFilter.ShowInfo, value);
                }
            }
        }
        public bool ShowActive
        {
            get { return _showActive; }
            set
            {
                if (_showActive != value)
                {
                    _showActive = value;
                    OnPropertyChanged("ShowActive");
                    SetFilter(MessagesFilter.ShowActive, value);
                }
            }
        }
        public bool ShowIgnored
        {
            get { return _showIgnored; }
            set
            {
                if (_showIgnored != value)
                {
                    _showIgnored = value;
                    OnPropertyChanged("ShowIgnored");
                    SetFilter(MessagesFilter.ShowIgnored, value);
                    // Unlike the other toggles, this one is also passed on to the messages
                    // service.
                    _messagesService.OnIgnoredMessagesChanged(value);
                }
            }
        }
        public ISuggestionProvider SuggestionProvider
        {
            get { return _suggestionProvider; }
            // The old provider is unsubscribed before the new one is subscribed, so a replaced
            // provider no longer triggers UpdateButtons here, and setting the same provider twice
            // leaves a single subscription.
            set
            {
                if (_suggestionProvider != null)
                {
                    _suggestionProvider.SuggestionChanged -= OnSuggestionProviderSuggestionChanged;
                }

                _suggestionProvider = value;

                if (_suggestionProvider != null)
                {
                    _suggestionProvider.SuggestionChanged += OnSuggestionProviderSuggestionChanged;
                }

                OnPropertyChanged("SuggestionProvider");
            }
        }
        public ISegmentChangedAware SegmentChangedAware
        {
            get { return _segmentChangedAware; }
            set
            {
                if (_segmentChangedAware != null)
                {
                    _segmentChangedAware.SegmentChanged -= OnSegmentChangedAwareSegmentChanged;
                }
                _segmentChangedAware = value;
                if (_segmentChangedAware != null)
                {
                    _segmentChangedAware.SegmentChanged += OnSegmentChangedAwareSegmentChanged;
                }

                // A newly assigned source has not reported any edit yet, so a pending flag left
                // over from the previous source is dropped.
                _segmentChanged = false;

                OnPropertyChanged("SegmentChangedAware");
            }
        }
        /// <summary>
        /// Example: with Origin "Spelling" the result is the title resource followed by " -
        /// Spelling"; a null or empty Origin leaves the resource unchanged.
        /// </summary>
        public string MessageTitle
        {
            get
            {
                string result = StringResources.VerificationMessageForm_Title;

                if (SelectedMessage != null && !string.IsNullOrEmpty(SelectedMessage.Origin))
                {
                    result = result + " - " + SelectedMessage.Origin;
                }

                return result;
            }
        }


        #region Public Methods

        /// <summary>
        /// Called when the details window gets closed
        /// </summary>
        public void OnWindowClosed()
        {
            // Forgetting the window makes the next ShowMessageDetails create a new one instead of
            // bringing a closed window to the front.
            _detailsWindow = null;
        }

        #endregion

        #region implement abstract methods

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);

            // 31 serves both as the default when nothing is stored and as the replacement for a
            // stored 0; with no bits set, Filter would hide every error, warning and note, because
            // each of those levels needs its own bit.
            int messageFilter = settings.GetSetting(MessagesFilterKey, 31).Value;

            if (messageFilter == 0)
            {
                messageFilter = 31;
            }

            _messagesFilter = (MessagesFilter)messageFilter;

            // The backing fields are set directly rather than through the properties, so no
            // per-flag notifications or repeated Filter runs happen; the list is built once below.
            _showError = _messagesFilter.HasFlag(MessagesFilter.ShowError);
            _showWarning = _messagesFilter.HasFlag(MessagesFilter.ShowWarning);
            _showInfo = _messagesFilter.HasFlag(MessagesFilter.ShowInfo);
            _showActive = _messagesFilter.HasFlag(MessagesFilter.ShowActive);
            _showIgnored = _messagesFilter.HasFlag(MessagesFilter.ShowIgnored);

            _messagesService.OnIgnoredMessagesChanged(_showIgnored);

            Filter();
        }

        public override void SaveState(ISettingsGroup settings)
        {
            base.SaveState(settings);

            // Only the combined bit set is persisted; the individual Show* fields are derived from
            // it again in OnInit.
            settings.GetSetting(MessagesFilterKey, 31).Value = (int)_messagesFilter;
        }

        /// <summary>
        /// Creates the view lazily and only once; the active-document subscription is tied to that
        /// first call, so document tracking and active-document updates begin only after the
        /// control is requested.
        /// </summary>
        public override IInternalUIControl GetControl()
        {
            if (_messagesView == null)
            {
                _editorService.ActiveDocumentChanged += OnActiveDocumentChanged;

                _messagesView = new MessagesView { DataContext = this };
            }

            return _messagesView;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Sets or clears one bit and rebuilds the list. Example: for a flag whose value is 8, a
        /// current value of 7 becomes 15 when turned on, and 15 becomes 7 when turned off.
        /// </summary>
        private void SetFilter(MessagesFilter filter, bool toggleOn)
        {
            _messagesFilter = toggleOn ?
                  _messagesFilter = (MessagesFilter)((int)_messagesFilter | (int)filter)
                : _messagesFilter = (MessagesFilter)((int)_messagesFilter & ~(int)filter);

            Filter();
        }

        /// <summary>
        /// Rebuilds Messages from scratch out of the service's messages; view models are recreated
        /// on every call, so the selection has to be restored afterwards by message identity.
        /// </summary>
        private void Filter()
        {
            // The selection's position is remembered before the list is cleared, preferring the
            // first multi-selected item; TryRestoreSelection falls back to this position when the
            // selected message is no longer shown.
            _selectedIndex = -1;

            if (SelectedMessages != null && SelectedMessages.Cast<MessageViewModel>().Any())
            {
                MessageViewModel selectedMessageViewModel = SelectedMessages.Cast<MessageViewModel>().First();

                _selectedIndex = Messages.IndexOf(selectedMessageViewModel);
            }
            else if (SelectedMessage != null)
            {
                _selectedIndex = Messages.IndexOf(SelectedMessage);
            }

            // The underlying message is kept rather than the view model, because the view models
            // are about to be replaced.
            IMessage selectedMessage = _selectedMessage?.Message;

            Messages.Clear();

            foreach (IMessage message in _messagesService.Messages)
            {
                // A message starts visible and each rule below can only switch it off, so every
                // rule that applies must allow it.
                bool show = true;
                bool messageIgnored = false;

                // With ShowActive set, messages from any document other than the editor's active
                // one are hidden; without it, the document plays no part.
                if (message.Document != _editorService.ActiveDocument)
                {
                    show &= !_messagesFilter.HasFlag(MessagesFilter.ShowActive);
                }

                // Ignored messages are shown only when ShowIgnored is set, and only those are
                // marked IsIgnored; messages that are not ignored keep IsIgnored false.
                if (_messagesService.IsMessageIgnored(message))
                {
                    messageIgnored = _messagesFilter.HasFlag(MessagesFilter.ShowIgnored);
                    show &= messageIgnored;
                }

                // Levels other than Error, Warning and Note pass these three checks untouched.
                if (message.Level == ErrorLevel.Error)
                {
                    show &= _messagesFilter.HasFlag(MessagesFilter.ShowError);
                }

                // Example: a warning from the active document that is not ignored is shown only if
                // ShowWarning is set; if it comes from another document while ShowActive is set,
                // it stays hidden whatever ShowWarning says.
                if (message.Level == ErrorLevel.Warning)
                {
                    show &= _messagesFilter.HasFlag(MessagesFilter.ShowWarning);
                }

                if (message.Level == ErrorLevel.Note)
                {
                    show &= _messagesFilter.HasFlag(MessagesFilter.ShowInfo);
                }

                if (show)
                {
                    var messageViewModel = new MessageViewModel(message)
                    {
                        IsIgnored = messageIgnored
                    };

                    Messages.Add(messageViewModel);
                }
            }

            // Selection is restored first, so the title, icon and command states computed next see
            // the final list and selection.
            TryRestoreSelection(selectedMessage);
            UpdateTitle();
            UpdateButtons();
        }

        /// <summary>
        /// Enabled only while the filtered list shows at least one message; the deletion itself is
        /// left to the service's RemoveAll.
        /// </summary>
        private bool CanDeleteAllMessages()
        {
            return Messages.Any();
        }

        private void DeleteAllMessages()
        {
            _messagesService.RemoveAll();
        }

        private bool CanDeleteMessages()
        {
            return SelectedMessages != null && SelectedMessages.Cast<MessageViewModel>().Any()
                || SelectedMessage != null;
        }

        /// <summary>
        /// A non-empty multi-selection is removed as a range, otherwise the single selected message
        /// is removed; Filter is not called here, unlike in the ignore and restore commands.
        /// </summary>
        private void DeleteMessages()
        {
            if (SelectedMessages != null && SelectedMessages.Cast<MessageViewModel>().Any())
            {
                IEnumerable<IMessage> messages = SelectedMessages.Cast<MessageViewModel>().Select(m => m.Message);

                _messagesService.RemoveRange(messages);
            }
            else if (SelectedMessage != null)
            {
                _messagesService.Remove(SelectedMessage.Message);
            }
        }

        /// <summary>
        /// Works on the whole message type of the selected message within its document: enabled
        /// only for a verification message whose type is currently ignored there, the mirror image
        /// of CanIgnoreAllMessages.
        /// </summary>
        private bool CanRestoreAllMessages()
        {
            return SelectedMessage != null
                && SelectedMessage.Message.IsVerificationMessage
                && _messagesService.IsMessageTypeIgnored(SelectedMessage.Message.Document, SelectedMessage.Message.MessageType);
        }

        /// <summary>
        /// Returns early without a selection or when the message has no type; the list is rebuilt
        /// afterwards because ignored state affects visibility.
        /// </summary>
        private void RestoreAllMessages()
        {
            if (SelectedMessage == null) return;
            if (SelectedMessage.Message.MessageType == null) return;

            _messagesService.RestoreMessageType(SelectedMessage.Message.Document, SelectedMessage.Message.MessageType);

            Filter();
        }

        private bool CanIgnoreAllMessages()
        {
            return SelectedMessage != null
                && SelectedMessage.Message.IsVerificationMessage
                && !_messagesService.IsMessageTypeIgnored(SelectedMessage.Message.Document, SelectedMessage.Message.MessageType);
        }

        /// <summary>
        /// Ignores the selected message's type for its document, then rebuilds the list so the new
        /// ignored state passes through the ShowIgnored rule.
        /// </summary>
        private void IgnoreAllMessages()
        {
            if (SelectedMessage == null) return;

            _messagesService.IgnoreMessageType(SelectedMessage.Message.Document, SelectedMessage.Message.MessageType);

            Filter();
        }

        /// <summary>
        /// Without a multi-selection, the single selected message must be an ignored verification
        /// message; with one, every selected message must be. Example: selecting two ignored
        /// verification messages and one message that is not ignored disables the command.
        /// </summary>
        private bool CanRestoreMessages()
        {
            if (SelectedMessages == null || !SelectedMessages.Cast<MessageViewModel>().Any())
            {
                return SelectedMessage != null
                    && SelectedMessage.Message.IsVerificationMessage
                    && _messagesService.GetMessageIgnoredStatus(SelectedMessage.Message) == MessageIgnoredStatus.Ignored;
            }

            var messages = SelectedMessages.Cast<MessageViewModel>().Select(x => x.Message);
            return messages.Any()
                && messages.All(x => x.IsVerificationMessage
                    && _messagesService.GetMessageIgnoredStatus(x) == MessageIgnoredStatus.Ignored);
        }

        /// <summary>
        /// Only the selected verification messages that the service reports as ignored are passed
        /// on, so a mixed selection restores just its ignored part; nothing happens while
        /// SelectedMessages is null.
        /// </summary>
        private void RestoreMessages()
        {
            if (SelectedMessages == null) 
                return;

            IEnumerable<IMessage> messages = SelectedMessages.Cast<MessageViewModel>()
                .Where(m => m.Message.IsVerificationMessage && _messagesService.IsMessageIgnored(m.Message))
                .Select(m => m.Message);

            _messagesService.RestoreMessages(messages);

            Filter();
        }

        /// <summary>
        /// An empty but non-null multi-selection disables the command instead of falling back to
        /// SelectedMessage; otherwise every selected message must be a verification message that is
        /// not ignored yet.
        /// </summary>
        private bool CanIgnoreMessages()
        {
            if (SelectedMessages == null)
            {
                return SelectedMessage != null && SelectedMessage.Message.IsVerificationMessage;
            }
            
            var messages = SelectedMessages.Cast<MessageViewModel>().Select(x => x.Message);
            return messages.Any() && messages.All(m => m.IsVerificationMessage && !_messagesService.IsMessageIgnored(m));
        }

        private void IgnoreMessages()
        {
            if (SelectedMessages == null) 
                return;

            IEnumerable<IMessage> messages = SelectedMessages.Cast<MessageViewModel>()
                .Where(m => m.Message.IsVerificationMessage)
                .Select(m => m.Message);

            _messagesService.IgnoreMessages(messages);

            Filter();
            // After exactly one message is ignored, the selection advances to the next one when
            // there is one, so repeated use steps through the list.
            if (messages.Count() == 1 && CanMoveNext())
            {
                MoveNext();
            }
        }

        private bool CanShowMessageDetails()
        {
            return SelectedMessage != null && SelectedMessage.Message.IsVerificationMessage;
        }

        /// <summary>
        /// A single details window is reused: the first call creates and shows it with this view
        /// part as owner, and later calls bring it to the front; either way ActiveMessage is first
        /// set to the current selection.
        /// </summary>
        private void ShowMessageDetails()
        {
            ActiveMessage = SelectedMessage;

            if (_detailsWindow == null)
            {
                _detailsWindow = _windowFactory.Create(this);
                _detailsWindow.Show();
            }
            else
            {
                _detailsWindow.BringToFront();
            }            
        }

        /// <summary>
        /// Needs a selection that is not the last item. Example: with 3 messages and _selectedIndex
        /// 1, MoveNext selects index 2, after which the check fails because 2 is not below 2.
        /// </summary>
        private bool CanMoveNext()
        {
            return Messages.Count > 0 && _selectedIndex >= 0 && _selectedIndex < Messages.Count - 1;
        }

        private void MoveNext()
        {
            // Going through the SelectedMessage setter also activates the message's document and
            // moves the editor to its location.
            SelectedMessage = Messages[++_selectedIndex];
            ActiveMessage = SelectedMessage;
        }

        private bool CanMovePrevious()
        {
            // Index 0 or no selection (-1) disables moving back.
            return Messages.Count > 0 && _selectedIndex > 0;
        }

        private void MovePrevious()
        {
            SelectedMessage = Messages[--_selectedIndex];
            ActiveMessage = SelectedMessage;
        }

        private bool CanChange()
        {
            // A pending segment edit enables Change on its own once there is an active message;
            // otherwise a suggestion must exist, and the active message must be a verification
            // message that is not ignored and whose location is still valid.
            if (ActiveMessage == null) return false;
            if (_segmentChanged) return true;

            bool hasSuggestion = _suggestionProvider != null && _suggestionProvider.HasSuggestion();
            bool hasMessage = !_messagesService.IsMessageIgnored(ActiveMessage.Message);
            bool isVerificationMessage = ActiveMessage.Message.IsVerificationMessage;
            bool locationIsValid = ActiveMessage.Message.IsLocationValid;

            return hasSuggestion && hasMessage && isVerificationMessage && locationIsValid;
        }

        /// <summary>
        /// Applies one of two edits to the active message's document: the manually edited segment
        /// if the source reports an edit and both target ids, or else the provider's suggestion;
        /// the edited segment wins when both are available.
        /// </summary>
        private void Change()
        {
            ITranslatableDocument document = ActiveMessage.Message.Document;

            if (_segmentChangedAware != null && _segmentChangedAware.HasSegmentChanged
                && _segmentChangedAware.TargetParagraphId.HasValue
                && _segmentChangedAware.TargetSegmentId.HasValue)
            {
                ParagraphUnitId paragraphUnitId = _segmentChangedAware.TargetParagraphId.Value;
                SegmentId segmentId = _segmentChangedAware.TargetSegmentId.Value;
                var segmentContainerNode = document.NativeBilingualDocument.Target.GetSegment(paragraphUnitId, segmentId);
                // The range runs from the first content node after the segment's start node up to
                // its end node, so the segment's whole target content is replaced by the edited
                // markup.
                var range = new Garletor.DesktopEditor.EditorApi.ContentRange(new Garletor.DesktopEditor.EditorApi.Position(Garletor.DesktopEditor.EditorApi.ContentNodeIterator.GetNextContentNode(segmentContainerNode.StartNode)),
                                                                        new Garletor.DesktopEditor.EditorApi.Position(segmentContainerNode.EndNode));
                document.ReplaceTargetRangeWithMarkup(range, _segmentChangedAware.EditedSegment, StringResources.TranslatableDocument_ReplaceText_OperationName);
            }
            else if (_suggestionProvider != null)
            {
                Suggestion suggestion = _suggestionProvider.GetSuggestion();
                if (suggestion == null)
                    return;

                var range = GetContentRange(document, suggestion.FromLocation, suggestion.UptoLocation);

                // A range that cannot be resolved ends the command with a warning, and no edit is
                // made.
                if (range == null)
                {
                    _messageService.ShowWarning(StringResources.MessagesViewPartControl_SuggestedChangeCannotBeApplied);
                    return;
                }

                document.ReplaceTargetRangeWithMarkup(range, suggestion.SuggestionMarkup, StringResources.TranslatableDocument_ReplaceText_OperationName);

                // The replacement can move or remove content that other messages point at, so the
                // verification messages in the same segment get their location validity
                // recomputed.
                UpdateIsLocationValid(document, suggestion.FromLocation);
            }

            // The index is captured before VerifySegment so the same position can be reselected
            // afterwards, even if _selectedIndex changes in between, for example through Filter.
            int selectedIndex = _selectedIndex;
            document.ActiveView.VerifySegment();

            // Example: with 4 messages and index 2 still in range, the third message is
            // reselected; if the current index has moved past the end of the list, the last
            // message is selected instead.
            if (selectedIndex >= 0 && selectedIndex < Messages.Count)
            {
                SelectedMessage = Messages[selectedIndex];
            }
            else if (Messages.Count > 0 && _selectedIndex >= Messages.Count)
            {
                SelectedMessage = Messages[Messages.Count - 1];
            }

            // ActiveMessage follows the new selection, and the pending edit flag is cleared
            // because the edit has been applied.
            ActiveMessage = SelectedMessage;
            _segmentChanged = false;

            UpdateButtons();
        }

        private void CloseMessageDetails()
        {
            _detailsWindow.Close();
            _detailsWindow = null;
        }

        private bool CanReset()
        {
            // Reset is offered only while an edit is pending and a message is selected.
            return _segmentChanged && SelectedMessage != null;
        }

        private void Reset()
        {
            // Without a source there is nothing to reset, and the pending flag is left as it is.
            if (_segmentChangedAware == null) return;

            _segmentChangedAware.ResetSegment();
            _segmentChanged = false;

            UpdateButtons();
        }

        private void OnSegmentChangedAwareSegmentChanged(object sender, System.EventArgs e)
        {
            // Any reported segment edit marks a pending change, which enables Change and Reset.
            _segmentChanged = true;
            UpdateButtons();
        }

        private void OnSuggestionProviderSuggestionChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // The commands' enable checks depend on fields that raise no notifications of their
            // own; incrementing and announcing the token gives bound listeners a reason to query
            // them again.
            ++_commandInvalidationToken;
            OnPropertyChanged("CommandInvalidationToken");
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnMessagesAdded(object sender, MessagesEventArgs e)
        {
            // Each service event rebuilds the whole list; the event data is not inspected.
            Filter();
        }

        private void OnMessagesRemoved(object sender, MessagesEventArgs e)
        {
            Filter();
        }

        private void OnAllMessagesRemoved(object sender, System.EventArgs e)
        {
            Filter();
        }

        private void OnMessagesChanged(object sender, MessagesEventArgs e)
        {
            Filter();
        }

        private void OnActiveDocumentChanged(IDocument document)
        {
            // A document that is not translatable becomes null here, and AddDocument skips null,
            // but Filter still runs so the ShowActive rule uses the new active document.
            _activeDocument = document as ITranslatableDocument;
            AddDocument(_activeDocument);

            Filter();
        }

        /// <summary>
        /// Compares by reference so each document's events are subscribed only once, however often
        /// it becomes active.
        /// </summary>
        private void AddDocument(ITranslatableDocument document)
        {
            if (document == null) return;

            foreach (ITranslatableDocument existing in _documents)
            {
                if (existing == document) return;
            }

            _documents.Add(document);
            document.Closed += Document_Closed;
            document.SegmentSplit += _Document_SegmentSplit;
            document.SegmentsMerged += document_SegmentsMerged;
            document.TranslatableDocumentContentChanged += document_TranslatableDocumentContentChanged;
        }

        private void document_TranslatableDocumentContentChanged(object sender, TranslatableDocumentContentChangedEventArgs e)
        {
            // The changed segments are handed to the service to invalidate; the list is not
            // rebuilt here.
            _messagesService.InvalidateSegments((ITranslatableDocument)sender, e.ChangedSegments);
        }

        private void _Document_SegmentSplit(object sender, SegmentSplitEventArgs e)
        {
            // Messages recorded against the segment id that was split are removed from the
            // service; they are looked up in the last active document, not the sender.
            _messagesService.RemoveRange(_messagesService.GetMessagesForSegment(_activeDocument, e.ParagraphUnitId, e.OldSegmentId));
        }

        private void document_SegmentsMerged(object sender, SegmentsMergeEventArgs e)
        {
            // Each segment id that took part in the merge has its messages removed, with one
            // lookup per id.
            foreach (SegmentId segmentId in e.OldSegmentIds)
            {
                _messagesService.RemoveRange(_messagesService.GetMessagesForSegment(_activeDocument, e.ParagraphUnitId, segmentId));
            }
        }

        /// <summary>
        /// Undoes every subscription AddDocument made and stops tracking the document, then removes
        /// all of its messages from the service; Closed is detached even when the document is not
        /// translatable.
        /// </summary>
        private void Document_Closed(IDocument document)
        {
            document.Closed -= Document_Closed;

            ITranslatableDocument translatableDocument = document as ITranslatableDocument;
            if (translatableDocument != null)
            {
                translatableDocument.SegmentSplit -= _Document_SegmentSplit;
                translatableDocument.SegmentsMerged -= document_SegmentsMerged;
                translatableDocument.TranslatableDocumentContentChanged -= document_TranslatableDocumentContentChanged;

                _documents.Remove(translatableDocument);
            }

            _messagesService.RemoveAllFromDocument(document);
        }

        /// <summary>
        /// Maps both message locations to the nearest positions in the target; returns null when
        /// either position is missing or the lookup throws, which Change reports as a warning.
        /// </summary>
        private Garletor.DesktopEditor.EditorApi.ContentRange GetContentRange(ITranslatableDocument document, IMessageLocation fromLocation, IMessageLocation uptoLocation)
        {
            try
            {
                Garletor.DesktopEditor.EditorApi.Position fromPosition = document.NativeBilingualDocument.Target.GetNearestPosition(fromLocation);
                Garletor.DesktopEditor.EditorApi.Position uptoPosition = document.NativeBilingualDocument.Target.GetNearestPosition(uptoLocation);

                if (fromPosition != null && uptoPosition != null)
                    return new Garletor.DesktopEditor.EditorApi.ContentRange(fromPosition, uptoPosition);
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// A message stays valid only if both its start and end paragraph locations are still
        /// valid; a location without paragraph or segment ids, or a segment that cannot be found,
        /// leaves every message untouched, and non-verification messages are never changed.
        /// </summary>
        private void UpdateIsLocationValid(ITranslatableDocument document, IMessageLocation location)
        {
            if (!location.ParagrahUnitId.HasValue || !location.SegmentId.HasValue) return;

            Garletor.DesktopEditor.EditorApi.ISegmentContainerNode segmentContainerNode =
                document.NativeBilingualDocument.Target.GetSegment(location.ParagrahUnitId.Value, location.SegmentId.Value);

            if (segmentContainerNode == null) return;

            var affectedMessages = _messagesService.GetMessagesForSegment(document, segmentContainerNode);

            foreach (IMessage affectedMessage in affectedMessages)
            {
                if (affectedMessage.IsVerificationMessage)
                {
                    affectedMessage.IsLocationValid = affectedMessage.FromLocation.ParagraphLocation.IsValid
                        && affectedMessage.UptoLocation.ParagraphLocation.IsValid;
                }
            }
        }

        /// <summary>
        /// Tries in order the same message by reference, then the same position, then the last item
        /// if the old position is past the end; fields are set directly rather than through
        /// SelectedMessage, so the editor does not jump or switch documents on every rebuild.
        /// </summary>
        private void TryRestoreSelection(IMessage previouslySelectedMessage)
        {
            if (previouslySelectedMessage != null)
            {
                MessageViewModel existingMessageViewModel =
                    Messages.FirstOrDefault(m => m.Message == previouslySelectedMessage);

                if (existingMessageViewModel != null)
                {
                    _selectedMessage = existingMessageViewModel;
                    _selectedIndex = Messages.IndexOf(existingMessageViewModel);

                    OnPropertyChanged("SelectedMessage");

                    return;
                }

                if (_selectedIndex >= 0 && _selectedIndex < Messages.Count)
                {
                    _selectedMessage = Messages[_selectedIndex];

                    OnPropertyChanged("SelectedMessage");

                    return;
                }

                // Example: 5 messages with index 4 selected; once that message is deleted, 4
                // remain, index 4 is out of range, so index 3 is selected.
                if (_selectedIndex >= Messages.Count && Messages.Count > 0)
                {
                    _selectedIndex = Messages.Count - 1;
                    _selectedMessage = Messages[_selectedIndex];

                    OnPropertyChanged("SelectedMessage");

                    return;
                }
            }

            // Reached when nothing was selected, the list is empty, or the old message is gone and
            // no position was remembered; the result is no selection and index -1.
            _selectedMessage = null;
            _selectedIndex = -1;

            OnPropertyChanged("SelectedMessage");
        }

        /// <summary>
        /// The title shows the visible count, and the icon reflects the most severe level present.
        /// Example: 0 errors, 2 warnings and 5 notes give the warning icon and a description built
        /// from 0, 2 and 5.
        /// </summary>
        private void UpdateTitle()
        {
            Title = string.Format(StringResources.MessagesWindow_Title, Messages.Count);

            // Counts are indexed by each level's integer value, so the array needs a slot for
            // every ErrorLevel value that can occur.
            int[] counts = new int[4];
            foreach (MessageViewModel messageViewModel in Messages)
            {
                counts[(int)messageViewModel.Message.Level]++;
            }

            Icon = counts[(int)ErrorLevel.Error] > 0 ? Garletor.TranslationStudio.Common.ImageResources.error :
                counts[(int)ErrorLevel.Warning] > 0 ? Garletor.TranslationStudio.Common.ImageResources.warning :
                counts[(int)ErrorLevel.Note] > 0 ? Garletor.TranslationStudio.Common.ImageResources.information :
                    ImageResources.MessagesViewPart_Icon;

            Description = string.Format(StringResources.MessagesWindow_Description,
                counts[(int)ErrorLevel.Error], counts[(int)ErrorLevel.Warning], counts[(int)ErrorLevel.Note]);
        }

        #endregion
    }
}
