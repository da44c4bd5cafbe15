/*
 * Shows translation memory lookup results for the active segment of the active translatable
 * document, and exposes them to the rest of the editor through ITranslationMemoryWindow. OnInit
 * subscribes to editor, preference and event-aggregator events and builds the toolbar and context
 * menu. GetControl creates the display control on its first call and returns the same instance
 * afterwards. When the active document changes, document-level handlers are moved from the old
 * document to the new one, and then the provider, results, title and icon are refreshed.
 * Activation points the shared Copy, Select All, concordance, edit and delete actions at the
 * control, and deactivation clears them, while memory-upgrade events clean stale cascade messages
 * and cached results in all open documents.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.Core.Settings;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Events;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.TQE;
using Garletor.TranslationStudio.Editor.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    internal class TranslationMemoryViewPart : AbstractViewPart, ITranslationMemoryWindow
    {
        #region --- Private Member Variables ---

        private readonly IActionService _actionService;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorPreferences _editorPreferences;
        private readonly IMessagesService _messagesService;
        private readonly ILogger<TranslationMemoryViewPart> _logger;
        private readonly IEditorService _editorService;
        /// <summary>
        /// Created on the first call to GetControl and null until then, so several properties and
        /// handlers use null-conditional access or return early while it is missing.
        /// </summary>
        private TranslationMemoryViewPartControl _control;
        /// <summary>
        /// The document whose events this part is subscribed to. OnActiveDocumentChanged
        /// unsubscribes from it before replacing it.
        /// </summary>
        private ITranslatableDocument _activeDocument;
        /// <summary>
        /// Kept apart from the document so that ActiveSegmentChanged can be removed from the same
        /// view it was attached to, even after the document's active view has changed.
        /// </summary>
        private ITranslatableDocumentEditingView _activeEditingView;
        /// <summary>
        /// These handler delegates are created once in OnInit and reused for every subscribe and
        /// unsubscribe on documents and views.
        /// </summary>
        private EventHandler _activeSegmentChangedEventHandler;
        private SegmentTranslationEventHandler _segmentTranslationEventHandler;
        private EventHandler<SegmentUpdateEventArgs> _segmentUpdatedEventHandler;
        private AutoTranslatingStateChangedEventHandler _autoTranslatingStateChangedEventHandler;
        private IContextMenu _contextMenu;
        /// <summary>
        /// These actions are fetched by id from the action service. Their Handler is set to the
        /// control in OnActivate and reset to null in OnDeactivate.
        /// </summary>
        private IRetargetableAction _retargetableCopyAction;
        private IRetargetableAction _retargetableSelectAllAction;
        private IRetargetableAction _retargetableConcordanceAction;
        private IRetargetableAction _retargetableEditCurrentTuAction;
        private IRetargetableAction _retargetableDeleteCurrentTuAction;
        /// <summary>
        /// The settings group passed to OnInit. It is read only for debug logging when a segment is
        /// confirmed.
        /// </summary>
        private ISettingsGroup _settings;

        #endregion

        #region --- Constructors ---
        /// <summary>
        /// Only stores the dependencies. Subscriptions, command bars and handler delegates are set
        /// up later in OnInit.
        /// </summary>
        public TranslationMemoryViewPart(IActionService actionService, IInternalUIFactory internalUIFactory, 
            IEventAggregator eventAggregator, IEditorPreferences editorPreferences, IMessagesService messagesService,
            ILogger<TranslationMemoryViewPart> logger, IEditorService editorService)
        {
            _actionService = actionService;
            _internalUIFactory = internalUIFactory;
            _eventAggregator = eventAggregator;
            _editorPreferences = editorPreferences;
            _messagesService = messagesService;
            _logger = logger;
            _editorService = editorService;
        }

        #endregion

        #region --- ITranslationMemoryWindow implementation ---

        /// <summary>
        /// These events are re-raised from the control's events of the same names, with this view
        /// part as the sender; see the _control_ handlers near the end.
        /// </summary>
        public event EventHandler CurrentSearchResultChanged;
        public event EventHandler CurrentSearchResultComponentChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler SourceSelectionChanged;
        public event EventHandler TargetSelectionChanged;

        /// <summary>
        /// Set by UpdateTranslationProvider from the active document, and set to null when no
        /// translatable document is active.
        /// </summary>
        public IEditorTranslationProvider EditorTranslationProvider { get; private set; }

        public IEditorTranslationResults EditorTranslationResults
        {
            get { return _control?.EditorTranslationResults; }
        }

        public SearchResult CurrentSearchResult
        {
            get { return _control?.CurrentSearchResult; }
        }

        /// <summary>
        /// Both navigation flags report false until the control exists.
        /// </summary>
        public bool HasPreviousSearchResult => _control != null && _control.HasPreviousSearchResult;

        public bool HasNextSearchResult => _control != null && _control.HasNextSearchResult;

        public bool HasSearchResultN(int n)
        {
            return _control != null && _control.HasSearchResultN(n);
        }

        /// <summary>
        /// Advances the control to the next match. When the control reports that it moved and the
        /// active view has an active segment, the match is written into the active target segment
        /// through the document.
        /// </summary>
        public void SelectNextSearchResult()
        {
            if (_control?.SelectNextSearchResult() == false)
            {
                return;
            }

            if (ActiveEditingView != null && ActiveEditingView.HasActiveSegment)
            {
                _activeDocument.ApplySegmentTranslation(ActiveEditingView.ActiveTargetSegment, _control.CurrentSearchResult, true);
            }
        }

        /// <summary>
        /// Same flow as SelectNextSearchResult, but moving to the previous match.
        /// </summary>
        public void SelectPreviousSearchResult()
        {
            if (_control?.SelectPreviousSearchResult() == false)
            {
                return;
            }

            if (ActiveEditingView != null && ActiveEditingView.HasActiveSegment)
            {
                _activeDocument.ApplySegmentTranslation(ActiveEditingView.ActiveTargetSegment, _control.CurrentSearchResult, true);
            }
        }

        /// <summary>
        /// Selects the match at index n and writes it into the active target segment only when
        /// applyToActiveSegment is true and an editing view exists. A false return from the control
        /// stops before anything is applied.
        /// </summary>
        public void SelectSearchResultN(int n, bool applyToActiveSegment = true)
        {
            if (_control?.SelectSearchResultN(n) == false)
            {
                return;
            }

            if (ActiveEditingView != null && applyToActiveSegment)
            {
                _activeDocument.ApplySegmentTranslation(ActiveEditingView.ActiveTargetSegment, _control.CurrentSearchResult, true);
            }
        }

        public TranslationUnitComponent CurrentSearchResultComponent
        {
            get { return _control.CurrentSearchResultComponent; }
        }

        public ContentRange ActiveRange
        {
            get { return _control?.ActiveRange; }
        }

        public IDocumentFragment CopyActiveRange()
        {
            return _control.CopyActiveRange();
        }

        /// <summary>
        /// Raised by OnTranslationFinished whenever the active document's translation provider
        /// finishes a translation.
        /// </summary>
        public event EventHandler TranslationFinished;

        public void ToggleSourceTargetFocus()
        {
            _control.ToggleSourceTargetFocus();
        }

        public string SelectedText { get { return _control?.SelectedText; } }
        #endregion

        #region --- Overridden members ---

        /// <summary>
        /// Creates the handler delegates that OnActiveDocumentChanged and
        /// OnActiveEditingViewChanged attach, so it has to run before any document change is
        /// handled.
        /// </summary>
        protected override void OnInit(ISettingsGroup settings)
        {
            _settings = settings;
            // Internal upgrade notification. OnTranslationMemoryUpgraded ignores it until the
            // control exists.
            _eventAggregator.GetEvent<EditorTranslationMemoryUpgradedEvent>().Subscribe(OnTranslationMemoryUpgraded);
            // The memories the TM automation wizard (318) upgraded come in as the API's event.
            _eventAggregator.GetEvent<EditorUpgradeTranslationMemoryEvent>().Subscribe(e => OnTranslationMemoryUpgraded(new EditorTranslationMemoryUpgradedEvent(e.Uri)));
            // Document switches trigger resubscription of all document-level events; see
            // OnActiveDocumentChanged.
            _editorService.ActiveDocumentChanged += editorService_ActiveDocumentChanged;
            // Keeps the control's formatting display style in step with the editor preference
            // after the control is created.
            _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyleChanged += Settings_FormattingDisplayStyleChanged;
            _activeSegmentChangedEventHandler = OnActiveSegmentChanged;
            _segmentTranslationEventHandler = OnTranslatingSegment;
            _segmentUpdatedEventHandler = OnSegmentUpdated;
            _autoTranslatingStateChangedEventHandler = OnAutoTranslatingStateChanged;

            // Toolbar items refer to actions by id. Separators split the project-settings action,
            // the match navigation and apply actions, and the copy-source action into groups.
            var toolBar = CommandBars.ToolBars.AddToolBar("EditorView.TranslationMemoryToolBar",
                StringResources.TranslationMemoryViewPartToolBar_Name,
                StringResources.TranslationMemoryViewPartToolBar_Description);

            toolBar.AddRange(new ICommandBarItem[]
                                 {
                                     toolBar.CreateCommandBarAction("TMProjectSettingsContextAction", true),
                                     _internalUIFactory.CreateCommandBarSeparator("EditorView.TranslationMemoryToolBarOpenActionsSeparator"),
                                     toolBar.CreateCommandBarAction("SelectPreviousMatchAction"),
                                     toolBar.CreateCommandBarAction("SelectNextMatchAction"),
                                     toolBar.CreateCommandBarAction("ApplyActiveSegmentTranslationAction"),
                                     toolBar.CreateCommandBarAction("ApplyNonRepairedTranslationAction"),
                                     _internalUIFactory.CreateCommandBarSeparator("EditorView.TranslationMemoryToolBar.NavigationActions.Separator"),
                                     toolBar.CreateCommandBarAction("CopySourceToTargetAction"),
                                     _internalUIFactory.CreateCommandBarSeparator("TranslationMemoryViewPartToolBar_CopySourceToTargetSeparator")
                                 });

            // Shown when the control raises ShowCurrentSearchResultContextMenu. Its entries use
            // the same ids as the retargetable actions fetched next, whose handlers OnActivate
            // points at the control.
            _contextMenu = CommandBars.CreateContextMenu("TranslationMemoryViewPartContextMenu");
            _retargetableCopyAction = _actionService.GetRetargetableAction("Copy");
            _retargetableSelectAllAction = _actionService.GetRetargetableAction("SelectAllAction");
            _retargetableConcordanceAction = _actionService.GetRetargetableAction("ConcordanceSearchAction");
            _retargetableEditCurrentTuAction = _actionService.GetRetargetableAction("EditCurrentTranslationUnitAction");
            _retargetableDeleteCurrentTuAction = _actionService.GetRetargetableAction("DeleteCurrentTranslationUnitAction");
            _contextMenu.Add("Copy");
            _contextMenu.Add("SelectAllAction");
            _contextMenu.Add("ConcordanceSearchAction");
            _contextMenu.Add("EditCurrentTranslationUnitAction");
            _contextMenu.Add("DeleteCurrentTranslationUnitAction");
        }

        /// <summary>
        /// On the first call, builds the control, routes its events to this part's re-raising
        /// handlers, applies the current formatting style and sets the title. Later calls return
        /// that same instance without rewiring.
        /// </summary>
        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new TranslationMemoryViewPartControl(_editorPreferences, _messagesService)
                               {
                                   ActionService = _actionService
                               };
                _control.CurrentSearchResultChanged += _control_CurrentSearchResultChanged;
                _control.CurrentSearchResultComponentChanged += _control_CurrentSearchResultComponentChanged;
                _control.SelectionChanged += _control_SelectionChanged;
                _control.SourceSelectionChanged += _control_SourceSelectionChanged;
                _control.TargetSelectionChanged += _control_TargetSelectionChanged;
                _control.ShowCurrentSearchResultContextMenu += _control_ShowCurrentSearchResultContextMenu;
                _control.TranslationUnitChangesCommitted += _control_OnTranslationUnitChangesCommitted;
                // Starting value only. Later preference changes arrive through
                // Settings_FormattingDisplayStyleChanged.
                _control.FormattingDisplayStyle = (FormattingDisplayStyle)_editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle;
                UpdateTitle();
            }

            return _control;
        }

        /// <summary>
        /// For an upgraded memory identified by Uri, this first drops the matching
        /// missing-storage-file cascade message and its service messages. It then resets cached
        /// memories in every open translatable document that uses it, and finally re-reads the
        /// provider so the title and icon reflect the upgraded state.
        /// </summary>
        private void OnTranslationMemoryUpgraded(EditorTranslationMemoryUpgradedEvent e)
        {
            if (_control == null || _editorService == null)
            {
                return;
            }

            RemoveCascadeMessage(e.Uri);
            ClearTranslationCache(e.Uri);
            UpdateTranslationProvider();
        }

        #endregion

        #region TM upgrade events

        /// <summary>
        /// Runs CleanupCachedResults for each open document and skips documents that are not
        /// ITranslatableDocument.
        /// </summary>
        private void ClearTranslationCache(Uri uri)
        {
            foreach (var document in _editorService.Documents)
            {
                if (document is ITranslatableDocument translatableDocument)
                {
                    CleanupCachedResults(uri, translatableDocument);
                }
            }
        }

        /// <summary>
        /// Cascade messages of a side-by-side view are cleared for any uri. Translation memories
        /// are reset only when a file-based memory in the cascade has a Uri equal to the given one;
        /// the provider's status change is then published.
        /// </summary>
        private void CleanupCachedResults(Uri uri, ITranslatableDocument translatableDocument)
        {
            if (translatableDocument?.ActiveView is ISideBySideDocumentEditingView sideBySideView &&
                sideBySideView.ActiveSegmentTranslationResults?.CascadeMessages != null)
            {
                sideBySideView.ActiveSegmentTranslationResults.CascadeMessages.Clear();
            }

            if (translatableDocument.EditorTranslationProvider?.TranslationSearchCascade == null)
            {
                return;
            }

            var cacheEntries = translatableDocument.EditorTranslationProvider.TranslationSearchCascade.CascadeEntries;
            if (cacheEntries == null)
            {
                return;
            }

            var translationMemoriesContainingUri = cacheEntries
                .Select(cascade => cascade.ProjectCascadeEntryData.TranslationProviderItem)
                .Any(translationProvider => translationProvider.IsFileBasedTranslationMemory()
                                            && translationProvider.Uri == uri);
            if (translationMemoriesContainingUri)
            {
                translatableDocument.EditorTranslationProvider.ResetTranslationMemories();
                _eventAggregator.Publish(new EditorTranslationProviderStatusChangedEvent(translatableDocument.EditorTranslationProvider));
            }
        }

        /// <summary>
        /// Handles only a cascade message with code TmMissingStorageFile whose provider has the
        /// upgraded Uri. If one is found, every messages-service entry whose Origin equals that
        /// provider's Name is removed, and then the cascade message itself is removed from the
        /// shown results.
        /// </summary>
        private void RemoveCascadeMessage(Uri uri)
        {
            if (_control.EditorTranslationResults == null)
            {
                return;
            }

            var cascadeMessage = GetCascadeMessage(uri, CascadeMessageCode.TmMissingStorageFile);
            if (cascadeMessage == null)
            {
                return;
            }

            var messages = GetMessageServiceMessages(GetTranslationProviderFromCascadeMessage(cascadeMessage));

            if (messages != null)
            {
                // remove range now enumerates the collection and modifies it, so we need to pass in a list. 
                _messagesService.RemoveRange(messages.ToList());
            }
            _control.EditorTranslationResults.CascadeMessages.Remove(cascadeMessage);
        }

        /// <summary>
        /// Matches each message's Origin against the provider's Name. Returns null instead of an
        /// empty sequence when there is no provider, and RemoveCascadeMessage checks for that null.
        /// </summary>
        private IEnumerable<IMessage> GetMessageServiceMessages(ITranslationProvider translationProvider)
        {
            return translationProvider != null 
                ? _messagesService.Messages.Where(a => a.Origin != null && translationProvider.Name == a.Origin) 
                : null;
        }

        /// <summary>
        /// Compares Uris by their AbsoluteUri strings, so two separate Uri instances for the same
        /// address match. Returns the first message with the given code whose provider has that
        /// Uri, or null if there is none.
        /// </summary>
        private CascadeMessage GetCascadeMessage(Uri uri, CascadeMessageCode messageCode)
        {
            var projectMessage = _control.EditorTranslationResults.CascadeMessages
                .Select(message => new {message, provider = GetTranslationProviderFromCascadeMessage(message)})
                .Where(a => a.message.Code == messageCode &&
                            a.provider != null &&
                            a.provider.Uri != null &&
                            a.provider.Uri.AbsoluteUri == uri.AbsoluteUri)
                .Select(a => a.message);

            return projectMessage.FirstOrDefault();
        }

        /// <summary>
        /// Returns null when the message, its entry, the entry's language direction or that
        /// direction's provider is missing.
        /// </summary>
        private static ITranslationProvider GetTranslationProviderFromCascadeMessage(CascadeMessage cascadeMessage)
        {
            if (cascadeMessage?.Entry?.TranslationProviderLanguageDirection != null
                && cascadeMessage.Entry.TranslationProviderLanguageDirection.TranslationProvider != null)
            {
                return cascadeMessage.Entry.TranslationProviderLanguageDirection.TranslationProvider;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Ignored before the control exists. GetControl reads the current style when it creates
        /// the control, so a change made earlier still takes effect.
        /// </summary>
        private void Settings_FormattingDisplayStyleChanged(object sender, EventArgs e)
        {
            if (_control == null)
            {
                return;
            }

            _control.FormattingDisplayStyle = (FormattingDisplayStyle) _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle;
        }

        #region --- Private methods ---

        /// <summary>
        /// Reruns the document binding each time the part is shown, so the provider, results, title
        /// and icon match the document that is active at that moment.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            OnActiveDocumentChanged();
        }

        /// <summary>
        /// Reads every handler from _control, so the control must already exist when the part is
        /// activated. Each action is assigned only if the action service returned it in OnInit.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();

            if (_retargetableCopyAction != null)
            {
                _retargetableCopyAction.Handler = _control.CopyActionHandler;
            }

            if (_retargetableSelectAllAction != null)
            {
                _retargetableSelectAllAction.Handler = _control.SelectAllActionHandler;
            }

            if (_retargetableConcordanceAction != null)
            {
                _retargetableConcordanceAction.Handler = _control.GetConcordanceActionHandler(_editorService, 
                    _eventAggregator);
            }

            if (_retargetableEditCurrentTuAction != null)
            {
                _retargetableEditCurrentTuAction.Handler = _control.EditCurrentSearchResultActionHandler;
            }

            if (_retargetableDeleteCurrentTuAction != null)
            {
                _retargetableDeleteCurrentTuAction.Handler = _control.DeleteCurrentSearchResultActionHandler;
            }
        }

        /// <summary>
        /// Handlers are cleared only when the base class allows deactivation. On a false return
        /// they remain pointed at this control.
        /// </summary>
        public override bool OnDeactivate()
        {
            if (!base.OnDeactivate())
            {
                return false;
            }

            if (_retargetableCopyAction != null)
            {
                _retargetableCopyAction.Handler = null;
            }

            if (_retargetableSelectAllAction != null)
            {
                _retargetableSelectAllAction.Handler = null;
            }

            if (_retargetableConcordanceAction != null)
            {
                _retargetableConcordanceAction.Handler = null;
            }

            if (_retargetableEditCurrentTuAction != null)
            {
                _retargetableEditCurrentTuAction.Handler = null;
            }

            if (_retargetableDeleteCurrentTuAction != null)
            {
                _retargetableDeleteCurrentTuAction.Handler = null;
            }

            return true;
        }

        private void editorService_ActiveDocumentChanged(IDocument document)
        {
            OnActiveDocumentChanged();
        }

        /// <summary>
        /// When the active document's provider has cascades, the title lists the provider names
        /// formatted by Uri or language name. Otherwise it shows the no-memory title.
        /// </summary>
        private void UpdateTitle()
        {
            if (_activeDocument != null && _activeDocument.EditorTranslationProvider != null
                && _activeDocument.EditorTranslationProvider.HasCascades)
            {
                var provider = _activeDocument.EditorTranslationProvider;
                Title = string.Format(StringResources.TranslationMemoryViewPart_Title, GetTranslationProviderNames(provider));
            }
            else
            {
                Title = StringResources.TranslationMemoryViewPart_Title_NoTranslationMemory;
            }
        }

        private string GetTranslationProviderNames(IEditorTranslationProvider translationProvider)
        {
            return translationProvider.GetTranslationProviderNames(TranslationProviderNamesFormat.UriOrLanguageName);
        }

        private ITranslatableDocumentEditingView ActiveEditingView
        {
            get { return _activeDocument?.ActiveView; }
        }

        /// <summary>
        /// Handlers are removed from the previous document before _activeDocument is replaced and
        /// then added to the new one, so switching back and forth does not stack handlers on one
        /// document. Both sides use the same condition, a non-null provider, so a document without
        /// a provider is neither subscribed nor unsubscribed.
        /// </summary>
        private void OnActiveDocumentChanged()
        {
            if (_activeDocument?.EditorTranslationProvider != null)
            {
                _activeDocument.EditorTranslationProvider.PropertyChanged -= TranslationProvider_PropertyChanged;
                _activeDocument.EditorTranslationProvider.TranslationFinished -= OnTranslationFinished;
                _activeDocument.TranslatingSegment -= _segmentTranslationEventHandler;
                _activeDocument.SegmentUpdated -= _segmentUpdatedEventHandler;
                _activeDocument.AutoTranslatingStateChanged -= _autoTranslatingStateChangedEventHandler;
                _activeDocument.ActiveView.ActiveSegmentConfirmed -= OnActiveSegmentConfirmed;
            }

            _activeDocument = _editorService.ActiveDocument as ITranslatableDocument;

            // TQE settings come from the document's project settings. A null anywhere along that
            // chain passes null to the control.
            if (_control != null)
            {
                var tqeSettings = _activeDocument?.Descriptor?.Project?.Settings?.GetSettingsGroup<TqeProjectSettings>();
                _control.SetTqeSettings(tqeSettings);
            }

            if (_activeDocument?.EditorTranslationProvider != null)
            {
                _activeDocument.EditorTranslationProvider.PropertyChanged += TranslationProvider_PropertyChanged;
                _activeDocument.EditorTranslationProvider.TranslationFinished += OnTranslationFinished;
                _activeDocument.TranslatingSegment += _segmentTranslationEventHandler;
                _activeDocument.SegmentUpdated += _segmentUpdatedEventHandler;
                _activeDocument.AutoTranslatingStateChanged += _autoTranslatingStateChangedEventHandler;
                _activeDocument.ActiveView.ActiveSegmentConfirmed += OnActiveSegmentConfirmed;
            }

            // Without a control the subscriptions are still updated, but no provider or results
            // are pushed, because both following calls write to the control.
            if (_control == null)
            {
                return;
            }

            UpdateTranslationProvider();

            OnActiveEditingViewChanged();
        }

        /// <summary>
        /// Writes the confirmed segment to the memory when auto-update on confirm is enabled and
        /// the provider can update. Views without an active segment and locked segments are skipped
        /// before anything is logged or written.
        /// </summary>
        private void OnActiveSegmentConfirmed(object sender, EventArgs e)
        {
            var view = (ITranslatableDocumentEditingView)sender;
            if (!view.HasActiveSegment || view.ActiveTargetSegment.Segment.Properties.IsLocked)
            {
                return;
            }

            _logger.LogDebug($"Update segment to translationMemory. Segment id {view.ActiveTargetSegment.Segment.Properties.Id}, " +
                             $"paragraphId: {view.ActiveTargetSegment.Segment.ParentParagraphUnit?.Properties?.ParagraphUnitId}");

            _logger.LogDebug("GeneralTranslationMemorySettings: " + 
                             JsonConvert.SerializeObject(_settings.GetSetting<GeneralTranslationMemorySettings>("FileBasedTmUserName").Value));

            if (!_editorPreferences.AutomationUserSettings.AutoTmUpdateOnSegmentConfirm ||
                !view.Document.EditorTranslationProvider.CanUpdate)
            {
                return;
            }

            if (!view.ActiveSegmentTranslationResults.DoActiveTranslationResultsExist()) //no results for this segment
            {
                view.Document.UpdateSegmentToTranslationMemory(view.ActiveTargetSegment, false);
                return;
            }

            // The first flag is set when any result is an exact match. The second flag is set when
            // some exact match has a target that does not differ from the segment.
            var exactMatchExists = false;
            var exactMatchesWithTargetDiffers = false;
            var searchResults = view.ActiveSegmentTranslationResults.LookupResults.Results;
            if (searchResults != null)
            {
                exactMatchExists
                    = searchResults.FirstOrDefault(item => item.ScoringResult.IsExactMatch) != null;

                exactMatchesWithTargetDiffers
                    = searchResults.FirstOrDefault(item => item.ScoringResult.IsExactMatch && !item.ScoringResult.TargetSegmentDiffers) != null;
            }

            // The selected unit is passed only when every exact match has a differing target and
            // the result currently selected here is exact. Example: a single exact match with
            // TargetSegmentDiffers true that is also selected leads to an update against that
            // unit. If its target were equal, the second flag would be true and the plain update
            // below would run.
            if (exactMatchExists && !exactMatchesWithTargetDiffers && CurrentSearchResult?.ScoringResult != null && CurrentSearchResult.ScoringResult.IsExactMatch)
            {
                var tu = CurrentSearchResult.MemoryTranslationUnit;
                view.Document.UpdateSegmentToTranslationMemory(view.ActiveTargetSegment, tu);
                return;
            }

            view.Document.UpdateSegmentToTranslationMemory(view.ActiveTargetSegment, false);

            _logger.LogDebug($"Done updating segment to translation memory. Segment id {view.ActiveTargetSegment.Segment.Properties.Id}, " +
                             $"paragraphId: {view.ActiveTargetSegment.Segment.ParentParagraphUnit?.Properties?.ParagraphUnitId}");
        }

        /// <summary>
        /// Re-raises the provider's completion as this part's TranslationFinished, with this part
        /// as the sender.
        /// </summary>
        private void OnTranslationFinished(IEditorTranslationResults results)
        {
            TranslationFinished.Raise(this);
        }

        /// <summary>
        /// Moves ActiveSegmentChanged from the old view to the document's current view and pushes
        /// that view's current results right away. When there is no view, the control's results are
        /// cleared instead.
        /// </summary>
        private void OnActiveEditingViewChanged()
        {
            if (_activeEditingView != null)
            {
                _activeEditingView.ActiveSegmentChanged -= _activeSegmentChangedEventHandler;
            }

            _activeEditingView = _activeDocument?.ActiveView;
            if (_activeEditingView != null)
            {
                _activeEditingView.ActiveSegmentChanged += _activeSegmentChangedEventHandler;
                OnActiveSegmentChanged(_activeEditingView, EventArgs.Empty);
                return;
            }

            _control.EditorTranslationResults = null;
        }

        /// <summary>
        /// Both the provider refresh and the request to highlight the memory view are routed
        /// through the control's InvokeIfRequired.
        /// </summary>
        private void TranslationProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _control.InvokeIfRequired(() => UpdateTranslationProvider());
            _control.InvokeIfRequired(() => _eventAggregator.Publish<EditorShowViewPartEvent>(new EditorShowViewPartEvent("HighlightTmView")));
        }

        /// <summary>
        /// Copies the active document's provider to both this part and the control. Results are
        /// replaced only when an editing view is known. The control must exist, and every path ends
        /// by refreshing the title and icon.
        /// </summary>
        private void UpdateTranslationProvider()
        {
            if (_activeDocument != null)
            {
                EditorTranslationProvider = _activeDocument.EditorTranslationProvider;
                _control.EditorTranslationProvider = EditorTranslationProvider;

                if (_activeEditingView != null)
                {
                    _control.EditorTranslationResults = _activeEditingView.ActiveSegmentTranslationResults;
                }
            }
            else
            {
                EditorTranslationProvider = null;
                _control.EditorTranslationProvider = null;
                _control.EditorTranslationResults = null;
            }

            UpdateTitle();
            UpdateIcon();
        }

        /// <summary>
        /// Pushes the newly active segment's results to the control.
        /// </summary>
        private void OnActiveSegmentChanged(object sender, EventArgs e)
        {
            _control.EditorTranslationResults = _activeEditingView.ActiveSegmentTranslationResults;
        }

        /// <summary>
        /// Results for a segment being translated are shown only if that node is the same object as
        /// the active target segment. Results for any other segment are ignored.
        /// </summary>
        private void OnTranslatingSegment(ITranslatableDocument document, ISegmentContainerNode segmentNode,
                                          IEditorTranslationResults results)
        {
            if (_activeEditingView != null &&
                ReferenceEquals(segmentNode, _activeEditingView.ActiveTargetSegment))
            {
                _control.EditorTranslationResults = results;
            }
        }

        private void OnSegmentUpdated(object sender, SegmentUpdateEventArgs e)
        {
            _control?.ReportSegmentUpdate(e.Result);
        }

        /// <summary>
        /// Pauses control updates while the document is auto-translating, and resumes them when the
        /// flag turns false.
        /// </summary>
        private void OnAutoTranslatingStateChanged(bool autoTrnslating)
        {
            _control?.PauseUpdating(autoTrnslating);
        }

        /// <summary>
        /// After unit edits are committed in the control, the document's translation cache is
        /// cleared and the active segment is looked up again, so the window shows results based on
        /// the edited unit.
        /// </summary>
        private void _control_OnTranslationUnitChangesCommitted(object sender, EventArgs e)
        {
            if (_activeEditingView != null)
            {
                _activeDocument?.ClearTranslationCache();
                _activeEditingView.TryTranslateActiveSegment();
            }
        }

        private void _control_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
        }

        private void _control_SelectionChanged(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void _control_SourceSelectionChanged(object sender, EventArgs e)
        {
            SourceSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void _control_TargetSelectionChanged(object sender, EventArgs e)
        {
            TargetSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void _control_CurrentSearchResultComponentChanged(object sender, EventArgs e)
        {
            CurrentSearchResultComponentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the context menu built in OnInit at the location the control reports.
        /// </summary>
        private void _control_ShowCurrentSearchResultContextMenu(object sender, ContextMenuShowingEventArgs e)
        {
            _contextMenu.Show(e.Location);
        }

        /// <summary>
        /// True only when a provider is set and the control holds results that report HasResults.
        /// </summary>
        public bool HasResults => EditorTranslationProvider != null && EditorTranslationResults != null && EditorTranslationResults.HasResults;

        #endregion

        #region HACK: Updating Icon when state changes

        /// <summary>
        /// Picks the upgrade icon when a file-based memory in the active cascade is an
        /// ITranslationMemory that TranslationMemoryUpgradeUtil reports as needing the
        /// Asian-language upgrade, and the normal icon otherwise. The icon is left unchanged when
        /// no document is active.
        /// </summary>
        private void UpdateIcon()
        {
            var containsLegacyUpgradeTm = false;

            if (_activeDocument == null)
            {
                return;
            }

            var cacheEntries = _activeDocument.EditorTranslationProvider?.TranslationSearchCascade?.CascadeEntries;
            if (cacheEntries != null)
            {
                foreach (var cacheEntry in cacheEntries)
                {
                    var cascade = cacheEntry.ProjectCascadeEntryData.TranslationProviderItem;
                    if (cascade.IsFileBasedTranslationMemory())
                    {
                        containsLegacyUpgradeTm = cacheEntry
                            .TranslationProviderLanguageDirection
                            .TranslationProvider is ITranslationMemory tm && TranslationMemoryUpgradeUtil
                            .TranslationMemoryWithAsianLanguageRequiresUpgrade(tm);
                    }
                }
            }

            Icon = containsLegacyUpgradeTm ?
                Garletor.TranslationStudio.Common.ImageResources.UpgradeTranslationMemory :
                ImageResources.TranslationMemoryViewPart_Icon;
        }

        #endregion
    }
}
