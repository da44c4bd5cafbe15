/*
 * Runs a side panel that gets AI translation suggestions for the editor's active segment and draws
 * them as WPF inline content. Editor and document events are queued on the view's dispatcher and
 * reach OnChangeSegment. That method either reuses a per-document cache entry keyed by segment,
 * prompt and model, or starts TranslateAsync. Translate builds a TranslationContext, waits for
 * term recognition when termbases are in use, and calls the provider. Each returned item becomes a
 * TranslationItemResult whose Span shows text, tags, terms and a diff against the current target.
 * Applying a suggestion writes it into the target and stores a snapshot, which later edits are
 * measured against for edit-distance telemetry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Newtonsoft.Json;
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Commands;
using OpenAI.Provider.Controls;
using OpenAI.Provider.Model;
using OpenAI.Provider.Plugin;
using OpenAI.Provider.Services;
using OpenAI.Provider.Telemetry;
using OpenAI.Provider.Telemetry.Interfaces;
using OpenAI.Provider.Telemetry.Models;
using OpenAI.Provider.View;
using NLog;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectAutomation.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults;
using SegmentComparer;
using SegmentComparer.Structure;
using Color = System.Windows.Media.Color;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;
using Language = Garletor.Core.Globalization.Language;
using Path = System.Windows.Shapes.Path;
using Section = SegmentComparer.Structure.Section;
using Tag = SegmentComparer.Structure.Tag;
using Text = SegmentComparer.Structure.Text;

namespace OpenAI.Provider.ViewModel
{
    /// <summary>
    /// Bound to TranslationView as its data context. Dispose detaches the ActiveDocumentChanged and
    /// Opened handlers that the constructor attaches.
    /// </summary>
    public class TranslationViewModel : BaseModel, IDisposable
    {
        private readonly EditorController _editorController;
        /// <summary>
        /// Supplies the Connection whose Model, Name and Provider are stamped into metadata,
        /// telemetry and cache keys. OpenSettings replaces that Connection.
        /// </summary>
        private readonly IAIProvider _iaProvider;
        /// <summary>
        /// This visitor is shared and stateful. Each VisitSegment call replaces Text, Elements and
        /// TagMappings, so every read must follow the visit it belongs to, with no other visit in
        /// between.
        /// </summary>
        private readonly SegmentVisitor _segmentVisitor;
        private readonly SegmentBuilder _segmentBuilder;
        private readonly TranslationView _view;
        private readonly PathInfo _pathInfo;
        private readonly AIProviderSettings _settings;
        /// <summary>
        /// Not readonly because OpenSettings rebuilds the telemetry service when the join-program
        /// setting changes.
        /// </summary>
        private ITelemetryService _telemetryService;
        private readonly CustomerExperienceSettings _customerExperienceSettings;

        /// <summary>
        /// Holds one DocumentCache per document id, which is the id of the document's first file.
        /// Entries are kept while this view model lives, so going back to a document reuses its
        /// cached suggestions.
        /// </summary>
        private readonly List<DocumentCache> _documentCacheList = new List<DocumentCache>();
        /// <summary>
        /// Unique segment ids with a provider request still running. TranslateAsync refuses to
        /// start a second request for an id that is already listed here.
        /// </summary>
        private readonly List<string> _segmentsInProcess = new List<string>();
        private readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly SegmentComparer.Comparer _comparer;
        private readonly Providers.VisualTagTypesProvider _visualTagTypesProvider;
        private readonly Providers.Terminology.TerminologyProvider _terminologyProvider;

        private ICommand _openSettingsCommand;
        private ICommand _applyTranslationCommand;
        private ICommand _copyTranslationCommand;
        private ICommand _searchFromLanguageCommand;
        private ICommand _selectNextTranslationCommand;
        private ICommand _selectPreviousTranslationCommand;
        private ICommand _selectTranslation01Command;
        private ICommand _selectTranslation02Command;
        private ICommand _selectTranslation03Command;
        private ICommand _selectTranslation04Command;
        private ICommand _selectTranslation05Command;
        private ICommand _switchFocusOnViewCommand;
        /// <summary>
        /// Control that had focus before SwitchFocusOnView moved focus into the panel. The next
        /// call gives focus back to it.
        /// </summary>
        private Control _focusedControl;
        /// <summary>
        /// Tracks which side SwitchFocusOnView moves focus to next. It flips on every call.
        /// </summary>
        private bool _switched;
        private ObservableCollection<Prompt> _prompts;
        private Prompt _selectedPrompt;
        private IStudioDocument _activeDocument;
        private List<SearchFromItem> _searchFromLanguages;
        private Image _sourceLanguageFlag;
        private Image _targetLanguageFlag;
        /// <summary>
        /// Last segment id that OnChangeSegment handled. Setting it to an empty string makes the
        /// next segmentChanged=true call process the segment again.
        /// </summary>
        private string _currentUniqueSegmentId;
        private ObservableCollection<VisualTagType> _visualTagTypes;
        private VisualTagType _selectedVisualTagType;
        private bool _displayComparison;
        private bool _displayTranslationMessage;
        private bool _displayCopilotLogo;
        private string _translationMessage;
        /// <summary>
        /// Cache entry for the current document. GetTranslationCacheItem, AddTranslationCacheItem
        /// and the adaptation tracking all assume ActivateDocument has set it.
        /// </summary>
        private DocumentCache _activeDocumentCache;
        private List<TranslationItemResult> _translationItemResults;
        private TranslationItemResult _selectedTranslationItemResult;
        private string _selectedModel;
        private string _selectedConnectionName;
        private Language _documentSourceLanguage;
        private Language _documentTargetLanguage;
        /// <summary>
        /// A new instance is created on every segment change and every document open.
        /// TermRecognitionCompleted completes it, and Translate awaits it before reading term
        /// recognition results.
        /// </summary>
        private TaskCompletionSource<bool> _termRecognitionCompletedTcs;

        /// <summary>
        /// Subscribes to editor events, loads prompts and tag display types from settings, and then
        /// activates the document that is already open.
        /// </summary>
        public TranslationViewModel(TranslationView view, EditorController editorController, ITelemetryService telemetryService, IAIProvider iaProvider, AIProviderSettings settings, CustomerExperienceSettings customerExperienceSettings,
            SegmentVisitor segmentVisitor, SegmentBuilder segmentBuilder, Comparer comparer, Providers.Terminology.TerminologyProvider terminologyProvider, Providers.VisualTagTypesProvider visualTagTypesProvider, PathInfo pathInfo)
        {
            _view = view;
            _editorController = editorController;
            _editorController.ActiveDocumentChanged += EditorController_ActiveDocumentChanged;
            _editorController.Opened += EditorController_Opened;
            _editorController.TermRecognitionResultsController.TermRecognitionCompleted += TermRecognitionResultsController_TermRecognitionCompleted;
            _telemetryService = telemetryService;

            DisplayCopilotLogo = true;
            _pathInfo = pathInfo;
            _comparer = comparer;
            _terminologyProvider = terminologyProvider;
            _visualTagTypesProvider = visualTagTypesProvider;
            _settings = settings;
            _customerExperienceSettings = customerExperienceSettings;
            _iaProvider = iaProvider;
            _segmentVisitor = segmentVisitor;
            // Prompts must be set before SelectedPrompt, because the SelectedPrompt setter loops
            // over _prompts. That setter also rewrites the settings file and queues
            // OnChangeSegment(false).
            Prompts = new ObservableCollection<OpenAI.Provider.API.Models.Prompt>(_settings.Prompts);
            SelectedPrompt = Prompts.FirstOrDefault(a => a.Selected);
            VisualTagTypes = new ObservableCollection<VisualTagType>(_visualTagTypesProvider.VisualTagTypes);
            // Uses the saved VisualTagType id, or the "noTagText" entry when no type has that id.
            // The setter saves settings only when the chosen id differs from the saved one.
            SelectedVisualTagType = VisualTagTypes?.FirstOrDefault(a => a.Id == _settings.VisualTagType) ?? VisualTagTypes?.FirstOrDefault(a => a.Id == "noTagText");
            _segmentBuilder = segmentBuilder;
            // Must run after the providers and settings are assigned, because ActivateDocument
            // reads connection details and then queues OnChangeSegment.
            ActivateDocument(_editorController.ActiveDocument);
            // The value comes from settings, so if it changes, the setter raises PropertyChanged
            // and then returns before writing the file or rebuilding spans.
            DisplayComparison = settings.DisplayComparison;
        }

        /// <summary>
        /// Each command is created on first access and kept in its field, so bindings always get
        /// the same instance.
        /// </summary>
        public ICommand OpenSettingsCommand => _openSettingsCommand ?? (_openSettingsCommand = new CommandHandler(OpenSettings));

        public ICommand ApplyTranslationCommand => _applyTranslationCommand ?? (_applyTranslationCommand = new CommandHandler(ApplyTranslation));

        public ICommand CopyTranslationCommand => _copyTranslationCommand ?? (_copyTranslationCommand = new CommandHandler(CopyTranslation));

        public ICommand SelectNextTranslationCommand => _selectNextTranslationCommand ?? (_selectNextTranslationCommand = new CommandHandler(SelectNextTranslation));

        public ICommand SelectPreviousTranslationCommand => _selectPreviousTranslationCommand ?? (_selectPreviousTranslationCommand = new CommandHandler(SelectPreviousTranslation));

        public ICommand SelectTranslation01Command => _selectTranslation01Command ?? (_selectTranslation01Command = new CommandHandler(SelectTranslation01));

        public ICommand SelectTranslation02Command => _selectTranslation02Command ?? (_selectTranslation02Command = new CommandHandler(SelectTranslation02));

        public ICommand SelectTranslation03Command => _selectTranslation03Command ?? (_selectTranslation03Command = new CommandHandler(SelectTranslation03));

        public ICommand SelectTranslation04Command => _selectTranslation04Command ?? (_selectTranslation04Command = new CommandHandler(SelectTranslation04));

        public ICommand SelectTranslation05Command => _selectTranslation05Command ?? (_selectTranslation05Command = new CommandHandler(SelectTranslation05));

        public ICommand SwitchFocusOnViewCommand => _switchFocusOnViewCommand ?? (_switchFocusOnViewCommand = new CommandHandler(SwitchFocusOnView));

        public ICommand SearchFromLanguageCommand => _searchFromLanguageCommand ?? (_searchFromLanguageCommand = new CommandHandler(SearchFromLanguage));

        /// <summary>
        /// Set to true here in the constructor. TranslateAsync sets it to false at the start of
        /// every lookup, and no code in this class sets it back to true.
        /// </summary>
        public bool DisplayCopilotLogo
        {
            get => _displayCopilotLogo;
            set
            {
                _displayCopilotLogo = value;
                OnPropertyChanged(nameof(DisplayCopilotLogo));
            }
        }

        public List<TranslationItemResult> TranslationItemResults
        {
            get => _translationItemResults;
            set
            {
                _translationItemResults = value;
                // Only an empty list shows the message. Null gives null?.Count == 0, which is
                // false, so clearing the results with null hides the message.
                DisplayTranslationMessage = _translationItemResults?.Count == 0;
                OnPropertyChanged(nameof(TranslationItemResults));
                // TranslationSuggestionsCount and IsSelectedTranslationItemResult are derived from
                // the list, so they are notified along with it.
                OnPropertyChanged(nameof(TranslationSuggestionsCount));
                OnPropertyChanged(nameof(IsSelectedTranslationItemResult));
            }
        }

        public TranslationItemResult SelectedTranslationItemResult
        {
            get => _selectedTranslationItemResult;
            set
            {
                _selectedTranslationItemResult = value;
                OnPropertyChanged(nameof(SelectedTranslationItemResult));
                OnPropertyChanged(nameof(IsSelectedTranslationItemResult));
            }
        }

        public bool IsSelectedTranslationItemResult => _selectedTranslationItemResult != null;

        /// <summary>
        /// There are two guards. An unchanged value does nothing. A value already equal to the
        /// setting only raises PropertyChanged. Any other value is saved, and the current cache
        /// entry's spans are rebuilt, because each span already contains either diff or plain
        /// rendering.
        /// </summary>
        public bool DisplayComparison
        {
            get => _displayComparison;
            set
            {
                if (_displayComparison == value)
                {
                    return;
                }

                _displayComparison = value;
                OnPropertyChanged(nameof(DisplayComparison));

                if (_settings.DisplayComparison == _displayComparison)
                {
                    return;
                }

                _settings.DisplayComparison = _displayComparison;
                // Serializes the whole settings object and overwrites the provider settings file.
                File.WriteAllText(_pathInfo.ProviderSettingsFilePath, JsonConvert.SerializeObject(_settings));

                // Spans are not redrawn on their own. The cached entry for this segment, prompt
                // and model gets new spans, and the list is reassigned so the grid rebinds.
                var translationItem = GetTranslationCacheItem();
                if (translationItem != null)
                {
                    UpdateTranslationCacheItem(translationItem);
                    TranslationItemResults = translationItem.TranslationItemResults;
                    SelectedTranslationItemResult = TranslationItemResults?.FirstOrDefault();
                }
            }
        }

        public Image SourceLanguageFlag
        {
            get => _sourceLanguageFlag;
            set
            {
                _sourceLanguageFlag = value;
                OnPropertyChanged(nameof(SourceLanguageFlag));
            }
        }

        public Image TargetLanguageFlag
        {
            get => _targetLanguageFlag;
            set
            {
                _targetLanguageFlag = value;
                OnPropertyChanged(nameof(TargetLanguageFlag));
            }
        }

        public Language DocumentSourceLanguage
        {
            get => _documentSourceLanguage;
            set
            {
                _documentSourceLanguage = value;
                OnPropertyChanged(nameof(DocumentSourceLanguage));
            }
        }

        public Language DocumentTargetLanguage
        {
            get => _documentTargetLanguage;
            set
            {
                _documentTargetLanguage = value;
                OnPropertyChanged(nameof(DocumentTargetLanguage));
            }
        }

        /// <summary>
        /// Returns 0 when the list is null.
        /// </summary>
        public int TranslationSuggestionsCount => TranslationItemResults?.Count ?? 0;

        public string SelectedConnectionName
        {
            get => _selectedConnectionName;
            set
            {
                if (_selectedConnectionName == value)
                {
                    return;
                }

                _selectedConnectionName = value;
                OnPropertyChanged(nameof(SelectedConnectionName));
            }
        }

        public string SelectedModel
        {
            get => _selectedModel;
            set
            {
                if (_selectedModel == value)
                {
                    return;
                }

                _selectedModel = value;
                OnPropertyChanged(nameof(SelectedModel));
            }
        }

        public List<SearchFromItem> SearchFromLanguages
        {
            get => _searchFromLanguages;
            set
            {
                _searchFromLanguages = value;
                OnPropertyChanged(nameof(SearchFromLanguages));
            }
        }

        /// <summary>
        /// Ignores a value equal to the current prompt. Otherwise it marks the prompt as selected
        /// and rewrites settings. OnChangeSegment(false) then skips its same-segment guard, so the
        /// cache lookup or auto-translate runs again under the new prompt name.
        /// </summary>
        public Prompt SelectedPrompt
        {
            get => _selectedPrompt;
            set
            {
                if (_selectedPrompt == value)
                {
                    return;
                }

                _selectedPrompt = value;
                if (_selectedPrompt != null)
                {
                    // Compares prompts by Name, so any prompt that shares the selected prompt's
                    // name keeps its current Selected flag.
                    foreach (var prompt in _prompts)
                    {
                        if (prompt.Name != _selectedPrompt?.Name)
                        {
                            prompt.Selected = false;
                        }
                    }

                    _selectedPrompt.Selected = true;
                }

                OnPropertyChanged(nameof(SelectedPrompt));
                File.WriteAllText(_pathInfo.ProviderSettingsFilePath, JsonConvert.SerializeObject(_settings));
                OnChangeSegment(false);
            }
        }

        public ObservableCollection<Prompt> Prompts
        {
            get => _prompts;
            set
            {
                if (_prompts == value)
                {
                    return;
                }

                _prompts = value;
                OnPropertyChanged(nameof(Prompts));
            }
        }

        public ObservableCollection<VisualTagType> VisualTagTypes
        {
            get => _visualTagTypes;
            set
            {
                _visualTagTypes = value;
                OnPropertyChanged(nameof(VisualTagTypes));
            }
        }

        /// <summary>
        /// Expects a non-null value, because Id is read after PropertyChanged is raised. Unlike
        /// DisplayComparison there is no equality guard, so PropertyChanged is raised every time.
        /// </summary>
        public VisualTagType SelectedVisualTagType
        {
            get => _selectedVisualTagType;
            set
            {
                _selectedVisualTagType = value;
                OnPropertyChanged(nameof(SelectedVisualTagType));

                if (_settings.VisualTagType == _selectedVisualTagType.Id)
                {
                    return;
                }

                // Saves the new id and rebuilds the current cache entry's spans, because tag text
                // and tag visibility are decided when the spans are built.
                _settings.VisualTagType = _selectedVisualTagType.Id;
                File.WriteAllText(_pathInfo.ProviderSettingsFilePath, JsonConvert.SerializeObject(_settings));

                var translationItem = GetTranslationCacheItem();
                if (translationItem != null)
                {
                    UpdateTranslationCacheItem(translationItem);
                    TranslationItemResults = translationItem.TranslationItemResults;
                    SelectedTranslationItemResult = TranslationItemResults?.FirstOrDefault();
                }
            }
        }

        public bool DisplayTranslationMessage
        {
            get => _displayTranslationMessage;
            set
            {
                _displayTranslationMessage = value;
                OnPropertyChanged(nameof(DisplayTranslationMessage));
            }
        }

        public string TranslationMessage
        {
            get => _translationMessage;
            set
            {
                _translationMessage = value;
                OnPropertyChanged(nameof(TranslationMessage));
            }
        }

        /// <summary>
        /// True only when the active document's project has a termbase configuration with at least
        /// one enabled termbase. It is false when there is no document or no project.
        /// </summary>
        private bool TermbasesEnabled
        {
            get
            {
                var termbaseConfiguration = _activeDocument?.Project?.GetTermbaseConfiguration(false);
                return termbaseConfiguration != null && termbaseConfiguration.Termbases.Any(termbase => termbase.Enabled);
            }
        }

        /// <summary>
        /// A fresh completion source makes Translate wait for this document's term recognition.
        /// Clearing the id stops OnChangeSegment from skipping the segment it already handled.
        /// </summary>
        private void EditorController_Opened(object sender, DocumentEventArgs e)
        {
            _termRecognitionCompletedTcs = new TaskCompletionSource<bool>();
            _currentUniqueSegmentId = string.Empty;
            OnChangeSegment(true);
        }

        /// <summary>
        /// Clears the handled-segment id first, so the new document's active segment is always
        /// processed even when its id matches the previous one.
        /// </summary>
        private void EditorController_ActiveDocumentChanged(object sender, DocumentEventArgs e)
        {
            _currentUniqueSegmentId = string.Empty;
            ActivateDocument(e.Document);
        }

        /// <summary>
        /// Moves the event subscriptions from the old document to the new one and loads languages,
        /// flags, connection details and the cache entry. Any exception is tracked and logged but
        /// not rethrown. If the exception happens before the subscription step, the new document
        /// gets no handlers.
        /// </summary>
        private void ActivateDocument(IStudioDocument document)
        {
            var methodName = "ActivateDocument";

            if (_activeDocument != null)
            {
                _activeDocument.ActiveSegmentContentIsReady -= ActiveDocument_ActiveSegmentContentIsReady;
                _activeDocument.ActiveSegmentChanged -= ActiveDocument_ActiveSegmentChanged;
                _activeDocument.SegmentTranslated -= ActiveDocument_SegmentTranslated;
                _activeDocument.ContentChanged -= ActiveDocument_ContentChanged;

                // Reports a pending adaptation for the old document while _activeDocument still
                // points to it, because the report looks the segment up in
                // _activeDocument.SegmentPairs. A null id never matches a stored non-null
                // SegmentId, so any edited snapshot is reported.
                AddTrackingEventAdaptedResult(null, "OnChangeSegment");
            }

            _activeDocument = document;
            // A null document only detaches the old handlers, and the panel keeps whatever it last
            // showed.
            if (_activeDocument == null)
            {
                return;
            }

            try
            {
                // The source language comes from the project info and the target language from the
                // first file. Either can be null, and every later use is null-conditional.
                DocumentSourceLanguage = _activeDocument.Project?.GetProjectInfo()?.SourceLanguage;
                DocumentTargetLanguage = _activeDocument.Files?.FirstOrDefault()?.Language;

                SourceLanguageFlag = DocumentSourceLanguage?.GetFlagImage(true, 1f, 24);
                TargetLanguageFlag = DocumentTargetLanguage?.GetFlagImage(true, 1f, 24);

                // Runs after the flags are set so the two search items pick up this document's
                // flag images.
                Initalize_SearchFromCombobox();

                SelectedModel = _iaProvider.Connection.Model;
                SelectedConnectionName = _iaProvider.Connection.Name;

                // The first file's id identifies the document cache, so documents with the same
                // first file share one cache entry.
                var documentId = _activeDocument.Files?.FirstOrDefault()?.Id.ToString();
                var documentName = _activeDocument.Files?.FirstOrDefault()?.Name;

                // Reuses an existing entry for this id, or creates an empty one that stores the
                // culture names.
                _activeDocumentCache = _documentCacheList.FirstOrDefault(a => a.DocumentId == documentId);
                if (_activeDocumentCache == null)
                {
                    _activeDocumentCache = new DocumentCache
                    {
                        DocumentId = documentId,
                        SourceLanguageId = DocumentSourceLanguage?.CultureInfo.Name,
                        TargetLanguageId = DocumentTargetLanguage?.CultureInfo.Name,
                        TranslationItems = new List<TranslationItem>()
                    };
                    _documentCacheList.Add(_activeDocumentCache);
                }

                _logger.Info("Method: {methodName}, DocumentId: {documentId}, Name: {documentName}", methodName, documentId, documentName);

                // Subscribes only after _activeDocumentCache is set, because every document
                // handler reads it.
                _activeDocument.ActiveSegmentContentIsReady += ActiveDocument_ActiveSegmentContentIsReady;
                _activeDocument.ActiveSegmentChanged += ActiveDocument_ActiveSegmentChanged;
                _activeDocument.SegmentTranslated += ActiveDocument_SegmentTranslated;
                _activeDocument.ContentChanged += ActiveDocument_ContentChanged;

                OnChangeSegment(true);
            }
            catch (Exception ex)
            {
                _telemetryService.TrackException(ex);
                _logger.Error("Method: {methodName}, Exception: {@ex}", methodName, ex);
            }
        }

        /// <summary>
        /// Creates the source and target search items once. After that, each call only replaces
        /// their flag images, because the list outlives a single document.
        /// </summary>
        private void Initalize_SearchFromCombobox()
        {
            if (SearchFromLanguages == null)
            {
                SearchFromLanguages = new List<SearchFromItem>
                {
                    new SearchFromItem
                    {
                        Name = PluginResources.SearchFromItem_Search_from_Source,
                        Flag = SourceLanguageFlag,
                        IsSource = true
                    },
                    new SearchFromItem
                    {
                        Name = PluginResources.SearchFromItem_Search_from_Target,
                        Flag = TargetLanguageFlag,
                        IsSource = false
                    }
                };
            }

            // Looks the items up by IsSource, not by position, to find which flag to refresh.
            var sourceItem = SearchFromLanguages?.FirstOrDefault(a => a.IsSource);
            if (sourceItem != null)
            {
                sourceItem.Flag = SourceLanguageFlag;
            }

            var targetItem = SearchFromLanguages?.FirstOrDefault(a => !a.IsSource);
            if (targetItem != null)
            {
                targetItem.Flag = TargetLanguageFlag;
            }
        }

        /// <summary>
        /// Runs at ContextIdle after the editor confirms a segment. It only acts when the origin
        /// system is the provider name resource and the origin type is "nmt" or "tm". It stamps the
        /// model and provider into metadata, sends usage telemetry with word counts, and logs the
        /// target text.
        /// </summary>
        private void ActiveDocument_SegmentTranslated(object sender, EventArgs e)
        {
            _view.Dispatcher.BeginInvoke(new Action(() =>
            {
                var segmentPair = _activeDocument?.GetActiveSegmentPair();
                if (segmentPair?.Properties?.TranslationOrigin == null)
                {
                    return;
                }

                var translationOrigin = segmentPair.Properties.TranslationOrigin;
                var originSystem = translationOrigin?.OriginSystem;
                var originType = translationOrigin?.OriginType;

                if (originSystem == PluginResources.OpenAProvider_Name && (originType == "nmt" || originType == "tm"))
                {
                    // Word counts are computed one after the other on the dispatcher thread,
                    // because GetWordCounts blocks until the async count finishes.
                    var sourceWordCounts = GetWordCounts(segmentPair.Source, (CultureCode)DocumentSourceLanguage?.CultureInfo);
                    var targetWordCounts = GetWordCounts(segmentPair.Target, (CultureCode)DocumentTargetLanguage?.CultureInfo);

                    segmentPair.Target.Properties.TranslationOrigin.SetMetaData("ai_model", _iaProvider.Connection.Model);
                    segmentPair.Target.Properties.TranslationOrigin.SetMetaData("ai_provider", _iaProvider.Connection.Provider);

                    _telemetryService.TrackAIPromptResultUsed(DocumentSourceLanguage?.CultureInfo.Name, DocumentTargetLanguage?.CultureInfo.Name,
                        SelectedPrompt?.Name, _iaProvider.Connection.Model, SelectedPrompt?.IncludeComment ?? false, sourceWordCounts, targetWordCounts);

                    // Logs the text the visitor just produced for the target, with
                    // "ApplyTranslation" as the method name.
                    _segmentVisitor.VisitSegment(segmentPair.Target);
                    var processId = GetUniqueSegmentId(segmentPair);
                    _logger.Info("Method: {methodName}, ProcessId: {processId}, Text: {text}, Model: {model}",
                        "ApplyTranslation", processId, _segmentVisitor.Text, _iaProvider.Connection.Model);
                }
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Runs at ContextIdle after any content change. It marks the current snapshot as adapted
        /// when the target was typed over a translation from this provider. It then rebuilds the
        /// cached spans so the diff matches the edited target.
        /// </summary>
        private void ActiveDocument_ContentChanged(object sender, DocumentContentEventArgs e)
        {
            _view.Dispatcher.BeginInvoke(new Action(() =>
            {
                var segmentPair = _activeDocument?.GetActiveSegmentPair();
                if (segmentPair?.Properties?.TranslationOrigin != null)
                {
                    var translationOrigin = segmentPair.Properties.TranslationOrigin;
                    var originSystem = translationOrigin?.OriginSystem;
                    var originType = translationOrigin?.OriginType;
                    var originBeforeAdaptation = translationOrigin?.OriginBeforeAdaptation;
                    var originSystemBeforeAdaptation = originBeforeAdaptation?.OriginSystem;
                    var originTypeBeforeAdaptation = originBeforeAdaptation?.OriginType;

                    // Every condition must hold. A snapshot exists and is not yet adapted. The
                    // origin is now "interactive" with no system. The origin before adaptation was
                    // this provider, with type "nmt" or "tm".
                    if (_activeDocumentCache?.TranslationAdapted != null
                        && !_activeDocumentCache.TranslationAdapted.IsAdapted
                        && originType == "interactive"
                        && originSystem == null
                        && (originTypeBeforeAdaptation == "nmt" || originTypeBeforeAdaptation == "tm")
                        && originSystemBeforeAdaptation == PluginResources.OpenAProvider_Name)
                    {
                        // The visitor is reused for both texts, so each Text value is captured
                        // right after its own visit.
                        _segmentVisitor.VisitSegment(segmentPair.Target);
                        var updatedText = _segmentVisitor.Text;

                        _segmentVisitor.VisitSegment(_activeDocumentCache.TranslationAdapted.OriginalSegment);
                        var originalText = _segmentVisitor.Text;

                        // Any ordinal or culture difference marks the snapshot as adapted. For
                        // example, "Hello" edited to "Hello!" sets IsAdapted to true, while
                        // retyping the same text leaves it false.
                        if (string.Compare(originalText, updatedText, StringComparison.InvariantCulture) != 0)
                        {
                            _activeDocumentCache.TranslationAdapted.IsAdapted = true;
                        }
                    }
                }

                // Runs whether or not the origin check passed, so spans follow every edit to the
                // current segment.
                var translationItem = GetTranslationCacheItem();
                if (translationItem != null)
                {
                    UpdateTranslationCacheItem(translationItem);
                }
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Blocks the calling thread until SegmentOperations finishes the async word count, then
        /// returns its result.
        /// </summary>
        private WordCounts GetWordCounts(ISegment segment, CultureCode cultureCode)
        {
            var task = SegmentOperations.GetWordCountAsync(segment, cultureCode);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Returns an empty string, not null, when the key is missing, so callers can store the
        /// result directly.
        /// </summary>
        private static string GetMetaData(ITranslationOrigin translationOrigin, string key)
        {
            var value = string.Empty;
            if (translationOrigin.MetaDataContainsKey(key))
            {
                value = translationOrigin.GetMetaData(key);
            }

            return value;
        }

        /// <summary>
        /// The completion source is replaced before OnChangeSegment runs, so a lookup for the new
        /// segment waits for that segment's term recognition and not an earlier one.
        /// </summary>
        private void ActiveDocument_ActiveSegmentChanged(object sender, EventArgs e)
        {
            _termRecognitionCompletedTcs = new TaskCompletionSource<bool>();
            OnChangeSegment(true);
        }

        /// <summary>
        /// Passes segmentChanged=true, so if the segment already has the current id this event does
        /// nothing.
        /// </summary>
        private void ActiveDocument_ActiveSegmentContentIsReady(object sender, EventArgs e)
        {
            OnChangeSegment(true);
        }

        /// <summary>
        /// The core segment-change path, run at ContextIdle. With segmentChanged=true it skips a
        /// segment that is already current. With false, as after a prompt change, it always
        /// re-runs. It reports any adaptation of the previous segment, takes a new snapshot, and
        /// then shows cached results, starts auto-translate, or clears the panel.
        /// </summary>
        private void OnChangeSegment(bool segmentChanged)
        {
            var methodName = "OnChangeSegment";
            _view.Dispatcher.BeginInvoke(new Action(() =>
            {
                var segmentPair = _activeDocument?.GetActiveSegmentPair();
                if (segmentPair == null)
                {
                    return;
                }

                var uniqueSegmentId = GetUniqueSegmentId(segmentPair);
                if (segmentChanged && _currentUniqueSegmentId == uniqueSegmentId)
                {
                    return;
                }

                _currentUniqueSegmentId = uniqueSegmentId;

                // Order matters. The previous segment's adaptation must be reported before
                // SetDocumentCacheTranslationAdapted replaces the snapshot with one for the new
                // segment.
                AddTrackingEventAdaptedResult(uniqueSegmentId, methodName);
                SetDocumentCacheTranslationAdapted(uniqueSegmentId, segmentPair);

                var translationItem = GetTranslationCacheItem();
                // The cache is used only when UseCachedResults is on and the entry has at least
                // one result. Spans are rebuilt first because the target may have changed since
                // they were created.
                if (_settings.UseCachedResults && translationItem?.TranslationItemResults != null && translationItem.TranslationItemResults.Count > 0)
                {
                    UpdateTranslationCacheItem(translationItem);
                    TranslationItemResults = translationItem.TranslationItemResults;
                    SelectedTranslationItemResult = TranslationItemResults?.FirstOrDefault();
                }
                else if (_settings.AutoTranslate)
                {
                    // Passes true so IgnoreTranslated can skip segments that are already
                    // confirmed.
                    TranslateAsync(true);
                }
                else
                {
                    // With nothing to show, the list is set to null and the message is forced on,
                    // because null does not turn it on.
                    TranslationItemResults = null;
                    SelectedTranslationItemResult = null;
                    UpdateTranslationMessage(true, PluginResources.TranslationMessage_No_matches_found_or_no_lookup_performed);
                }
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Keeps the existing snapshot when it already belongs to this segment. Otherwise it takes
        /// a new snapshot, but only when the target came from this provider with origin type "nmt".
        /// Any other origin clears the snapshot.
        /// </summary>
        private void SetDocumentCacheTranslationAdapted(string uniqueSegmentId, ISegmentPair segmentPair)
        {
            if (_activeDocumentCache == null || _activeDocumentCache.TranslationAdapted?.SegmentId == uniqueSegmentId)
            {
                return;
            }

            var translationOrigin = segmentPair.Properties.TranslationOrigin;
            var originSystem = translationOrigin?.OriginSystem;
            var originType = translationOrigin?.OriginType;

            if (originType == "nmt" && originSystem == PluginResources.OpenAProvider_Name)
            {
                // Stores the model recorded in the segment's metadata, or an empty string if none
                // was recorded, so telemetry names the model that produced the text.
                var modelName = GetMetaData(translationOrigin, "ai_model");
                _activeDocumentCache.TranslationAdapted = new TranslationAdapted
                {
                    SegmentId = uniqueSegmentId,
                    IsAdapted = false,
                    ModelName = modelName,
                    OriginalSegment = segmentPair.Target.Clone() as ISegment
                };
            }
            else
            {
                _activeDocumentCache.TranslationAdapted = null;
            }
        }

        /// <summary>
        /// Sends adaptation telemetry for the snapshot's segment once the user has left it. It
        /// needs a snapshot with a segment id different from currentSegmentId, IsAdapted set by
        /// ContentChanged, a non-empty edited target and an edit distance above zero. Sending
        /// clears IsAdapted, so each edit is reported once.
        /// </summary>
        private void AddTrackingEventAdaptedResult(string currentSegmentId, string methodName)
        {
            if (_activeDocumentCache?.TranslationAdapted == null
                || _activeDocumentCache.TranslationAdapted.SegmentId == currentSegmentId
                || !_activeDocumentCache.TranslationAdapted.IsAdapted
                || _activeDocumentCache.TranslationAdapted.OriginalSegment == null)
            {
                return;
            }

            // Splits the stored id back into its parts. For example, "pu7[3]" gives paragraph unit
            // "pu7" and segment "3".
            var segmentId = GetSegmentId(_activeDocumentCache.TranslationAdapted.SegmentId, out var paragraphUnitId);
            // Scans every segment pair of the document. If the segment is no longer found, nothing
            // is reported.
            var segmentPair = _activeDocument.SegmentPairs.FirstOrDefault(a =>
                a.Properties.Id.Id == segmentId && a.GetParagraphUnitProperties().ParagraphUnitId.Id == paragraphUnitId);
            if (segmentPair == null)
            {
                return;
            }

            // Separate visitors give plain text for the empty check and for the log, without
            // touching the shared _segmentVisitor.
            var originalVisitor = new LanguagePlatformSegmentVisitor(DocumentTargetLanguage?.CultureInfo, false);
            originalVisitor.VisitSegment(_activeDocumentCache.TranslationAdapted.OriginalSegment);

            var updatedVisitor = new LanguagePlatformSegmentVisitor(DocumentTargetLanguage?.CultureInfo, false);
            updatedVisitor.VisitSegment(segmentPair.Target);

            // An emptied target is not reported, and IsAdapted stays true.
            if (string.IsNullOrEmpty(updatedVisitor.Segment.ToPlain()))
            {
                return;
            }

            var editDistance = GetEditDistance(_activeDocumentCache.TranslationAdapted.OriginalSegment, segmentPair.Target, (CultureCode)DocumentTargetLanguage?.CultureInfo);
            // A distance of zero means no measurable change, so IsAdapted stays true and a later
            // call checks the segment again.
            if (editDistance.Distance > 0d)
            {
                _activeDocumentCache.TranslationAdapted.IsAdapted = false;

                var sourceWordCounts = GetWordCounts(segmentPair.Source, (CultureCode)DocumentSourceLanguage?.CultureInfo);
                var targetWordCounts = GetWordCounts(segmentPair.Target, (CultureCode)DocumentTargetLanguage?.CultureInfo);

                _telemetryService.TrackAIPromptResultAdapted(DocumentSourceLanguage?.CultureInfo.Name, DocumentTargetLanguage?.CultureInfo.Name,
                    _activeDocumentCache.TranslationAdapted.ModelName, editDistance, sourceWordCounts, targetWordCounts);

                _logger.Info("Method: {methodName}, ProcessId: {processId}, EditDistance: {editDistance}, OriginalSegmentText: {originalSegmentText}, UpdatedSegmentText: {updatedSegmentText}",
                    methodName, _activeDocumentCache.TranslationAdapted.SegmentId, editDistance, originalVisitor.Segment.ToPlain(), updatedVisitor.Segment.ToPlain());
            }
        }

        /// <summary>
        /// Uses default compute parameters and blocks until the async edit distance is ready.
        /// </summary>
        private EditDistance GetEditDistance(ISegment previousSegment, ISegment updatedSegment, CultureCode cultureCode)
        {
            var computeParams = new EditDistanceComputeParams();
            var task = SegmentOperations.GetEditDistanceAsync(previousSegment, updatedSegment, cultureCode, computeParams);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Splits text into Text sections and "Term" tag sections, one term at a time, skipping
        /// forbidden terms. Each term is searched only in the Text sections still left, so earlier
        /// matches are not split again. With terms "car" then "red", "red car" becomes ["red ",
        /// car], then [red, " ", car].
        /// </summary>
        private List<Section> MarkupTermEntries(List<TermEntry> termEntries, string text)
        {
            var sections = new List<Section> { new Text { Value = text } };
            try
            {
                if (termEntries != null)
                {
                    foreach (var termEntry in termEntries)
                    {
                        // Entries without terms add nothing.
                        if (termEntry.Terms.Count <= 0)
                        {
                            continue;
                        }

                        foreach (var term in termEntry.Terms)
                        {
                            if (term.IsForbidden)
                            {
                                continue;
                            }

                            var updatedSections = new List<Section>();
                            foreach (var section in sections)
                            {
                                if (section is Text textSection)
                                {
                                    // Regex.Escape makes the term match literally, and the default
                                    // options make matching case-sensitive, so "Car" does not
                                    // match the term "car".
                                    var regex = new Regex(Regex.Escape(term.Text));
                                    var matches = regex.Matches(textSection.Value);
                                    if (matches.Count > 0)
                                    {
                                        // The index is the end of the previous match. Text between
                                        // matches becomes its own Text section, and empty gaps are
                                        // dropped.
                                        var index = 0;
                                        foreach (Match match in matches)
                                        {
                                            var before = textSection.Value.Substring(index, match.Index - index);
                                            if (!string.IsNullOrEmpty(before))
                                            {
                                                updatedSections.Add(new Text { Value = before });
                                            }

                                            var matchText = textSection.Value.Substring(match.Index, match.Length);
                                            updatedSections.Add(new Tag { Name = "Term", Text = matchText, Type = Tag.TagType.TagPlaceholder });
                                            index = match.Index + match.Length;
                                        }

                                        // Adds the text after the last match. In the example
                                        // above, matching "red" in "red " leaves " " as the
                                        // trailing section.
                                        if (index < textSection.Value.Length)
                                        {
                                            var after = textSection.Value.Substring(index);
                                            updatedSections.Add(new Text { Value = after });
                                        }
                                    }
                                    else
                                    {
                                        updatedSections.Add(section);
                                    }
                                }
                                else
                                {
                                    updatedSections.Add(section);
                                }
                            }

                            sections = updatedSections;
                        }
                    }
                }

                return sections;
            }
            catch (Exception ex)
            {
                _logger.Error("Method: {methodName}, Exception: {@ex}", "MarkupTermEntries()", ex);
                return new List<Section> { new Text { Value = text } };
            }
        }

        /// <summary>
        /// Builds the inline content for one suggestion. When DisplayComparison is on and there are
        /// diff units, each unit is coloured by type: identical, new or removed. Otherwise the
        /// suggestion's own elements are drawn with term markup. lockedLevel counts open locked
        /// tags, so text inside them is drawn in gray.
        /// </summary>
        private Span CreateSpanFromResults(List<ComparisonUnit> comparisonTextUnits, List<Element> elements, string comment, List<TermEntry> termEntries)
        {
            var span = new Span();
            var lockedLevel = 0;

            // GetComparisonTextUnits returns no units when the current target has no elements, so
            // an empty target always uses the plain branch.
            if (DisplayComparison && comparisonTextUnits.Count > 0)
            {
                foreach (var comparisonUnit in comparisonTextUnits)
                {
                    switch (comparisonUnit.Type)
                    {
                        case ComparisonUnit.ComparisonType.Identical:
                            {
                                // Consecutive Text sections are joined and sent to term markup
                                // before each tag and at the end of the unit, so a term split
                                // across sections is still found.
                                var identicalText = string.Empty;
                                foreach (var section in comparisonUnit.Sections)
                                {
                                    if (section is Text text)
                                    {
                                        identicalText += text.Value;
                                    }
                                    else if (section is Tag tag)
                                    {
                                        if (!string.IsNullOrEmpty(identicalText))
                                        {
                                            AddTermMarkup(termEntries, identicalText, span, lockedLevel > 0 ? Colors.Gray : Colors.Black, false);
                                            identicalText = string.Empty;
                                        }

                                        // The level changes before the tag is drawn. Text after an
                                        // opening locked tag turns gray, and text after the
                                        // matching close turns black again.
                                        UpdateLockedLevel(tag.Id == "locked", tag.Type == Tag.TagType.TagOpen, ref lockedLevel);

                                        if (_settings.IncludeTags)
                                        {
                                            var border = GetBorderElement(tag, Colors.Black, Colors.DarkMagenta);
                                            if (border != null)
                                            {
                                                span.Inlines.Add(border);
                                            }
                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(identicalText))
                                {
                                    AddTermMarkup(termEntries, identicalText, span, lockedLevel > 0 ? Colors.Gray : Colors.Black, false);
                                }

                                break;
                            }
                        // New text is always RoyalBlue. The locked level is tracked here but does
                        // not gray new text.
                        case ComparisonUnit.ComparisonType.New:
                            {
                                var newText = string.Empty;
                                foreach (var section in comparisonUnit.Sections)
                                {
                                    if (section is Text text)
                                    {
                                        newText += text.Value;
                                    }
                                    else if (section is Tag tag)
                                    {
                                        if (!string.IsNullOrEmpty(newText))
                                        {
                                            AddTermMarkup(termEntries, newText, span, Colors.RoyalBlue, false);
                                            newText = string.Empty;
                                        }

                                        UpdateLockedLevel(tag.Id == "locked", tag.Type == Tag.TagType.TagOpen, ref lockedLevel);

                                        if (_settings.IncludeTags)
                                        {
                                            var border = GetBorderElement(tag, Colors.Black, Colors.RoyalBlue);
                                            if (border != null)
                                            {
                                                span.Inlines.Add(border);
                                            }
                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(newText))
                                {
                                    AddTermMarkup(termEntries, newText, span, Colors.RoyalBlue, false);
                                }

                                break;
                            }
                        // Removed text is drawn red with strikethrough and gets no term markup.
                        case ComparisonUnit.ComparisonType.Removed:
                            {
                                foreach (var section in comparisonUnit.Sections)
                                {
                                    if (section is Text text)
                                    {
                                        var run = GetRun(Colors.Red, true, text.Value);
                                        span.Inlines.Add(run);
                                    }
                                    else if (section is Tag tag)
                                    {
                                        UpdateLockedLevel(tag.Id == "locked", tag.Type == Tag.TagType.TagOpen, ref lockedLevel);

                                        if (_settings.IncludeTags)
                                        {
                                            var border = GetBorderElement(tag, Colors.Black, Colors.Red);
                                            if (border != null)
                                            {
                                                span.Inlines.Add(border);
                                            }
                                        }
                                    }
                                }

                                break;
                            }
                        // Any comparison type other than Identical, New or Removed throws
                        // ArgumentOutOfRangeException.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }

                // The model's comment goes under the suggestion in both branches.
                if (!string.IsNullOrEmpty(comment))
                {
                    AddTranslationComment(comment, span);
                }
            }
            else
            {
                foreach (var element in elements)
                {
                    if (element is ElementText elementText)
                    {
                        // Only ElementText gets term markup. Terms in placeholders are not marked.
                        var sections = MarkupTermEntries(termEntries, elementText.Text);
                        foreach (var section in sections)
                        {
                            if (section is Text text)
                            {
                                var run = new Run
                                {
                                    Text = text.Value,
                                    Foreground = new SolidColorBrush(lockedLevel > 0 ? Colors.Gray : Colors.Black)
                                };
                                span.Inlines.Add(run);
                            }
                            else if (section is Tag tag)
                            {
                                var termBorder = GetTermBorder(tag.Text, lockedLevel > 0 ? Colors.Gray : Colors.Black);
                                span.Inlines.Add(termBorder);
                            }
                        }
                    }
                    else if (element is ElementGenericPlaceholder genericPlaceholder)
                    {
                        span.Inlines.Add(new Run
                        {
                            Text = genericPlaceholder.TextEquivalent,
                            Foreground = new SolidColorBrush(lockedLevel > 0 ? Colors.Gray : Colors.Black)
                        });
                    }
                    else
                    {
                        // Elements other than ElementLocked pass false, so tag pairs and
                        // placeholders never change the locked level.
                        var elementLocked = element as ElementLocked;
                        var isOpening = elementLocked != null && elementLocked.Type == Element.TagType.TagOpen;
                        UpdateLockedLevel(elementLocked != null, isOpening, ref lockedLevel);

                        // With IncludeTags off, tags are not drawn at all, but the locked level is
                        // still tracked.
                        if (_settings.IncludeTags)
                        {
                            var border = GetBorder(element, Colors.Black, Colors.DarkMagenta);
                            if (border != null)
                            {
                                span.Inlines.Add(border);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(comment))
                {
                    AddTranslationComment(comment, span);
                }
            }

            return span;
        }

        /// <summary>
        /// Only locked tags count. An opening adds one and a closing subtracts one, so open, open,
        /// close leaves level 1 and the text stays gray.
        /// </summary>
        private static void UpdateLockedLevel(bool isLockedTag, bool isOpening, ref int lockedLevel)
        {
            if (!isLockedTag)
            {
                return;
            }

            if (isOpening)
            {
                lockedLevel++;
            }
            else
            {
                lockedLevel--;
            }
        }

        /// <summary>
        /// Sends text through MarkupTermEntries and adds runs for plain parts and bordered blocks
        /// for terms. If building a term border throws, the term is added as a plain run, so its
        /// text is kept.
        /// </summary>
        private void AddTermMarkup(List<TermEntry> termEntries, string text, Span span, Color foreground, bool strikethrough)
        {
            var sections = MarkupTermEntries(termEntries, text);
            foreach (var section in sections)
            {
                if (section is Text textSection)
                {
                    var run = GetRun(foreground, strikethrough, textSection.Value);
                    span.Inlines.Add(run);
                }
                else if (section is Tag tag)
                {
                    try
                    {
                        var termBorder = GetTermBorder(tag.Text, foreground);
                        span.Inlines.Add(termBorder);
                    }
                    catch
                    {
                        var run = GetRun(foreground, strikethrough, tag.Text);
                        span.Inlines.Add(run);
                    }
                }
            }
        }

        /// <summary>
        /// The colour is applied through a new SolidColorBrush, and strikethrough is added only
        /// when asked for.
        /// </summary>
        private static Run GetRun(Color foreground, bool strikethrough, string text)
        {
            var run = new Run
            {
                Text = text,
                Foreground = new SolidColorBrush(foreground)
            };

            if (strikethrough)
            {
                run.TextDecorations = TextDecorations.Strikethrough;
            }

            return run;
        }

        /// <summary>
        /// Draws a term as text with a green top line and short green ticks at its left and right
        /// ends. Despite its name, the borderBrush parameter sets the text colour, and the green is
        /// fixed.
        /// </summary>
        private Border GetTermBorder(string text, Color borderBrush)
        {
            var border = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Green),
                BorderThickness = new Thickness(0, 1.5, 0, 0),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Stretch,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, -3)
            };

            var textBlock = new TextBlock
            {
                Text = text,
                Foreground = new SolidColorBrush(borderBrush),
                Background = new SolidColorBrush(Colors.Transparent),
                FontFamily = new FontFamily("Arial Unicode MS"),
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Stretch,
                FontSize = 13
            };

            var grid = new Grid
            {
                Margin = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Stretch
            };

            var leftPath = new Path
            {
                Stroke = new SolidColorBrush(Colors.Green),
                StrokeThickness = 2,
                Fill = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };

            var rightPath = new Path
            {
                Stroke = new SolidColorBrush(Colors.Green),
                StrokeThickness = 2,
                Fill = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Top
            };

            grid.Children.Add(leftPath);
            grid.Children.Add(rightPath);

            // The right tick's position depends on the measured text width, so measuring must come
            // first.
            var size = MeasureString(textBlock);
            leftPath.Data = Geometry.Parse("m1,0 l0,2");
            // Uses InvariantCulture so a fractional width is written with a dot. A width of 40.5
            // gives "m39.5,0 l0, 2".
            rightPath.Data = Geometry.Parse("m" + (size.Width - 1d).ToString(CultureInfo.InvariantCulture) + ",0 l0, 2");
            leftPath.Width = size.Width;
            rightPath.Width = size.Width;

            grid.Children.Add(textBlock);
            border.Child = grid;

            return border;
        }

        /// <summary>
        /// Builds the visual for a segment element. It returns null for "hideTag", and callers then
        /// skip the tag. Locked elements become a lock icon. Other elements show text chosen by
        /// VisualTagType, an unknown type leaves the text empty, and the shape's width is the
        /// measured text plus 10.
        /// </summary>
        private Border GetBorder(Element element, Color borderBrush, Color background)
        {
            if (_settings.VisualTagType == "hideTag")
            {
                return null;
            }

            var border = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Transparent),
                BorderThickness = new Thickness(0),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 0, -1),
                Height = 16
            };

            var grid = new Grid();

            // A locked element returns early with only the icon. It gets no text, so it is not
            // measured.
            if (element is ElementLocked)
            {
                var image = new System.Windows.Controls.Image();
                RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
                RenderOptions.SetEdgeMode(image, EdgeMode.Aliased);
                var uri = new Uri("pack://application:,,,/OpenAI.Provider;component/Resource/lock.ico");
                image.Source = new BitmapImage(uri);
                grid.Children.Add(image);
                border.Child = grid;
                return border;
            }

            var textBlock = new TextBlock
            {
                Foreground = new SolidColorBrush(Colors.White),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                Padding = new Thickness(2, 0, 2, 0),
                FontFamily = new FontFamily("Arial Unicode MS"),
                FontSize = 12
            };

            var path = new Path
            {
                Stroke = new SolidColorBrush(borderBrush),
                StrokeThickness = 0.5,
                Stretch = Stretch.UniformToFill,
                Fill = new SolidColorBrush(background),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };

            grid.Children.Add(path);
            grid.Children.Add(textBlock);

            // Tag pairs show their id, a blank, trimmed display text, or the full content,
            // depending on the setting.
            if (element is ElementTagPair tagPair)
            {
                switch (_settings.VisualTagType)
                {
                    case "tagId":
                        textBlock.Text = tagPair.TagId;
                        break;
                    case "noTagText":
                        textBlock.Text = " ";
                        break;
                    case "partialTagText":
                        textBlock.Text = NormalizePartialTagTextDisplay(tagPair.DisplayText);
                        break;
                    case "fullTagText":
                        textBlock.Text = tagPair.TagContent;
                        break;
                }

                // Opening and closing tags get mirrored outline shapes, and the text is aligned
                // toward the tag's flat side.
                switch (tagPair.Type)
                {
                    case Element.TagType.TagOpen:
                        path.Data = Geometry.Parse("m0,10 l2,0 l20,20 l-20,20 l-2,0 l0,-40");
                        textBlock.TextAlignment = TextAlignment.Left;
                        break;
                    case Element.TagType.TagClose:
                        path.Data = Geometry.Parse("m0,20 l20,-20 l2,0 l0,40 l-2,0 l-20,-20");
                        textBlock.TextAlignment = TextAlignment.Right;
                        break;
                }
            }

            // Placeholders show the same text choices as tag pairs, but are drawn in a filled,
            // bordered box instead of an outline.
            if (element is ElementPlaceholder placeholder)
            {
                switch (_settings.VisualTagType)
                {
                    case "tagId":
                        textBlock.Text = placeholder.TagId;
                        break;
                    case "noTagText":
                        textBlock.Text = " ";
                        break;
                    case "partialTagText":
                        textBlock.Text = NormalizePartialTagTextDisplay(placeholder.DisplayText);
                        break;
                    case "fullTagText":
                        textBlock.Text = placeholder.TagContent;
                        break;
                }

                border.BorderBrush = new SolidColorBrush(borderBrush);
                border.BorderThickness = new Thickness(0.5);
                border.Background = new SolidColorBrush(background);
            }

            // Generic placeholders have no id, so "tagId" shows a blank like "noTagText". Both
            // text modes show the text equivalent.
            if (element is ElementGenericPlaceholder genericPlaceholder)
            {
                switch (_settings.VisualTagType)
                {
                    case "tagId":
                        textBlock.Text = " ";
                        break;
                    case "noTagText":
                        textBlock.Text = " ";
                        break;
                    case "partialTagText":
                        textBlock.Text = genericPlaceholder.TextEquivalent;
                        break;
                    case "fullTagText":
                        textBlock.Text = genericPlaceholder.TextEquivalent;
                        break;
                }

                border.BorderBrush = new SolidColorBrush(borderBrush);
                border.BorderThickness = new Thickness(0.5);
                border.Background = new SolidColorBrush(background);
            }

            // Widens the shape to fit whatever text was chosen.
            var size = MeasureString(textBlock);
            path.Width = size.Width + 10;
            border.Child = grid;

            return border;
        }

        /// <summary>
        /// Does the same as GetBorder, but for diff Tag sections. Locked tags are found by the Id
        /// "locked", and the tag's full Text is shown as a tooltip.
        /// </summary>
        private Border GetBorderElement(Tag tag, Color borderBrush, Color background)
        {
            if (_settings.VisualTagType == "hideTag")
            {
                return null;
            }

            var border = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Transparent),
                BorderThickness = new Thickness(0),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 0),
                Height = 16
            };

            var grid = new Grid();

            if (tag.Id == "locked")
            {
                var image = new System.Windows.Controls.Image();
                RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
                RenderOptions.SetEdgeMode(image, EdgeMode.Aliased);
                var uri = new Uri("pack://application:,,,/OpenAI.Provider;component/Resource/lock.ico");
                image.Source = new BitmapImage(uri);
                grid.Children.Add(image);
                border.Child = grid;
                return border;
            }

            var textBlock = new TextBlock
            {
                Foreground = new SolidColorBrush(Colors.White),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                Padding = new Thickness(2, 0, 2, 0),
                FontFamily = new FontFamily("Arial Unicode MS"),
                FontSize = 12,
                ToolTip = tag.Text
            };

            var path = new Path
            {
                Stroke = new SolidColorBrush(borderBrush),
                StrokeThickness = 0.5,
                Stretch = Stretch.UniformToFill,
                Fill = new SolidColorBrush(background),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };

            grid.Children.Add(path);
            grid.Children.Add(textBlock);

            // The display name falls back to the tag text, with a bare carriage return or line
            // feed shown as the two characters "\r". A tag with no name and Text "\n" is labelled
            // "\r".
            var tagText = string.IsNullOrEmpty(tag.Name)
                ? (tag.Text == "\r" || tag.Text == "\n" ? "\\r" : tag.Text)
                : tag.Name;
            textBlock.Text = tagText;

            switch (_settings.VisualTagType)
            {
                case "tagId":
                    textBlock.Text = tag.Id;
                    break;
                case "noTagText":
                    textBlock.Text = " ";
                    break;
                case "partialTagText":
                    textBlock.Text = NormalizePartialTagTextDisplay(tagText);
                    break;
                case "fullTagText":
                    // "fullTagText" prefers the raw Text and uses the display name only when Text
                    // is empty.
                    textBlock.Text = string.IsNullOrEmpty(tag.Text) ? tagText : tag.Text;
                    break;
            }

            // Placeholder and text placeholder tags get a bordered box. Other types keep the
            // transparent border.
            if (tag.Type == Tag.TagType.TagOpen)
            {
                path.Data = Geometry.Parse("m0,10 l2,0 l20,20 l-20,20 l-2,0 l0,-40");
                textBlock.TextAlignment = TextAlignment.Left;
            }
            else if (tag.Type == Tag.TagType.TagClose)
            {
                path.Data = Geometry.Parse("m0,20 l20,-20 l2,0 l0,40 l-2,0 l-20,-20");
                textBlock.TextAlignment = TextAlignment.Right;
            }
            else if (tag.Type == Tag.TagType.TagPlaceholder || tag.Type == Tag.TagType.TextPlaceholder)
            {
                border.BorderBrush = new SolidColorBrush(borderBrush);
                border.BorderThickness = new Thickness(0.5);
                border.Background = new SolidColorBrush(background);
            }

            var size = MeasureString(textBlock);
            path.Width = size.Width + 10;
            border.Child = grid;

            return border;
        }

        /// <summary>
        /// Removes angle brackets and slashes from the trimmed tag text. "&lt;/b&gt;" becomes "b"
        /// and "&lt;br/&gt;" becomes "br". Longer patterns are removed first, so the spaced forms
        /// "&lt; /" and "/ &gt;" go completely.
        /// </summary>
        private string NormalizePartialTagTextDisplay(string tagName)
        {
            tagName = tagName.Trim();
            tagName = tagName.Replace("< /", string.Empty);
            tagName = tagName.Replace("</", string.Empty);
            tagName = tagName.Replace("/ >", string.Empty);
            tagName = tagName.Replace("/>", string.Empty);
            tagName = tagName.Replace(">", string.Empty);
            tagName = tagName.Replace("<", string.Empty);
            return tagName;
        }

        /// <summary>
        /// Measures the TextBlock's text with its own font and the DPI of its visual, so shapes
        /// sized from it match the drawn text.
        /// </summary>
        private Size MeasureString(TextBlock textBlock)
        {
            var formattedText = new FormattedText(
                textBlock.Text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize,
                Brushes.Black,
                new NumberSubstitution(),
                VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);

            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Adds two line breaks, then the comment with leading whitespace trimmed, in gray at half
        /// a point below the span's font size.
        /// </summary>
        private static void AddTranslationComment(string comment, Span span)
        {
            span.Inlines.Add(new LineBreak());
            span.Inlines.Add(new LineBreak());

            var fontSize = span.FontSize - 0.5;
            var run = new Run
            {
                Text = comment.TrimStart(),
                Foreground = new SolidColorBrush(Colors.Gray),
                FontWeight = FontWeights.Normal,
                FontSize = fontSize
            };
            span.Inlines.Add(run);
        }

        /// <summary>
        /// Looks up the cache entry for the active segment, under the selected prompt's name and
        /// SelectedModel. It returns null when there is no active segment or no entry, and expects
        /// _activeDocumentCache to be set.
        /// </summary>
        private TranslationItem GetTranslationCacheItem()
        {
            var segmentPair = _activeDocument?.GetActiveSegmentPair();
            if (segmentPair == null)
            {
                return null;
            }

            var processId = GetUniqueSegmentId(segmentPair);
            return _activeDocumentCache.TranslationItems.FirstOrDefault(a =>
                a.ProcessId == processId && a.PromptName == SelectedPrompt?.Name && a.ModelName == SelectedModel);
        }

        /// <summary>
        /// Opens the settings dialog modally and ignores anything but OK. After OK it can clear
        /// every document's cache and reloads prompts, model, comparison and tag display. It
        /// replaces the provider connection and rebuilds telemetry when asked, logs the result, and
        /// then refreshes the current results.
        /// </summary>
        private void OpenSettings(object param)
        {
            var methodName = "OpenSettings";

            var settingsWindow = new SettingsWindow();
            // The connections file is read again on every open, so edits made outside the panel
            // appear in the dialog.
            var connectionsJson = File.ReadAllText(_pathInfo.ConnectionsFilePath);
            var configuration = JsonConvert.DeserializeObject<AIConfiguration>(connectionsJson);
            var settingsViewModel = new SettingsViewModel(settingsWindow, _activeDocument?.Project, configuration, _settings, _customerExperienceSettings, _visualTagTypesProvider, _pathInfo);
            settingsWindow.DataContext = settingsViewModel;

            var result = settingsWindow.ShowDialog();
            if (result != true)
            {
                return;
            }

            if (settingsViewModel.ClearCache)
            {
                // Clears the suggestions of every document, not only the active one. The
                // DocumentCache entries themselves are kept.
                foreach (var documentCache in _documentCacheList)
                {
                    documentCache.TranslationItems.Clear();
                }
            }

            // A new collection is assigned so the Prompts setter sees a different reference and
            // notifies the view. If no prompt is marked Selected, the first one is used.
            Prompts = new ObservableCollection<Prompt>(_settings.Prompts);
            SelectedPrompt = Prompts.FirstOrDefault(a => a.Selected) ?? Prompts.FirstOrDefault();
            // SelectedModel changes before the connection does, and it is part of the cache key,
            // so later lookups use the new model.
            SelectedModel = settingsViewModel.SelectedConnection?.Model;
            SelectedConnectionName = settingsViewModel.SelectedConnection?.Name;
            DisplayComparison = settingsViewModel.DisplayComparison;
            SelectedVisualTagType = settingsViewModel.SelectedVisualTagType;

            // The provider uses the dialog's connection from this point on, including for requests
            // that start later.
            _iaProvider.Connection = settingsViewModel.SelectedConnection;

            if (settingsViewModel.UpdatedAPIKey)
            {
                var trackingEvent = new TrackingEvent("AI Config saved");
                _telemetryService.TrackEvent(trackingEvent);
            }

            if (settingsViewModel.UpdatedJoinProgram)
            {
                var assemblyLoader = new AssemblyLoader();
                var manifestReader = new ManifestReader();
                var telemetryHelper = new TelemetryHelper(assemblyLoader, manifestReader);
                _telemetryService = telemetryHelper.GetTelemetryService(_customerExperienceSettings);
            }

            // Logs connection details but records only whether the API key is empty.
            _logger.Info("Method: {methodName}, Load Connection: {{Name: {Name}, Provider: {Provider}, Endpoint: {Endpoint}, Model: {Model}, ApiKeyIsNullOrEmpty: {ApiKeyIsNullOrEmpty}}}",
                methodName,
                _iaProvider.Connection?.Name ?? "[empty]",
                _iaProvider.Connection?.Provider ?? "[empty]",
                _iaProvider.Connection?.Endpoint ?? "[empty]",
                _iaProvider.Connection?.Model ?? "[empty]",
                string.IsNullOrEmpty(_iaProvider.Connection?.ApiKey));
            _logger.Info("Method: {methodName}, Save Settings: {@Settings}", methodName, _settings);
            _logger.Info("Method: {methodName}, Save Customer Experience: {{JoinProgram: {JoinProgram}}}", methodName, _customerExperienceSettings.JoinProgram);

            // When a display-related setting changed and caching is on, the cached entry is
            // redrawn. Otherwise auto-translate runs. For example, with UseCachedResults on,
            // nothing changed and AutoTranslate on, a new lookup starts.
            if (_settings.UseCachedResults
                && (settingsViewModel.UpdatedSelectedVisualTagType
                    || settingsViewModel.UpdatedDisplayComparison
                    || settingsViewModel.UpdatedIncludeTags
                    || settingsViewModel.UpdatedUseTerminologyProvider
                    || settingsViewModel.UpdatedUseCachedResults
                    || settingsViewModel.UpdatedSelectedConnection))
            {
                var translationItem = GetTranslationCacheItem();
                if (translationItem != null)
                {
                    UpdateTranslationCacheItem(translationItem);
                    TranslationItemResults = translationItem.TranslationItemResults;
                    SelectedTranslationItemResult = TranslationItemResults?.FirstOrDefault();
                }
            }
            else if (_settings.AutoTranslate)
            {
                TranslateAsync(true);
            }
        }

        /// <summary>
        /// Writes a suggestion into the target at ContextIdle. It sets the segment to Draft, stamps
        /// the origin and metadata, sends content and properties to the document, and refreshes
        /// cached spans. It then stores a new snapshot so later edits can be measured.
        /// </summary>
        private void ApplyTranslation(object param)
        {
            // The grid can pass the row's item as the parameter. Otherwise the selected suggestion
            // is used.
            var translationResult = param as TranslationItemResult ?? SelectedTranslationItemResult;
            var segmentPair = _activeDocument?.GetActiveSegmentPair();

            _view.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The segment pair is read now, before queuing. A locked segment or no active
                // segment leaves the target unchanged.
                if (segmentPair == null || segmentPair.Properties.IsLocked)
                {
                    return;
                }

                // With IncludeTags off, tags are removed from the suggestion before it replaces
                // the target.
                var segment = _settings.IncludeTags
                    ? translationResult.Segment
                    : _segmentVisitor.GetSegmentWithoutTags(translationResult.Segment);
                var updatedSegment = _segmentVisitor.GetUpdatedSegment(segment);

                // The target is cleared and refilled with a clone of each markup item from the
                // updated segment.
                segmentPair.Target.Clear();
                foreach (var markupData in updatedSegment)
                {
                    segmentPair.Target.Add(markupData.Clone() as IAbstractMarkupData);
                }

                segmentPair.Properties.ConfirmationLevel = ConfirmationLevel.Draft;

                // An existing origin is cloned into its own OriginBeforeAdaptation before the
                // fields below overwrite it. ContentChanged later reads that earlier origin. A
                // segment with no origin gets a new one from the builder.
                if (segmentPair.Properties.TranslationOrigin != null)
                {
                    var originBeforeAdaptation = (ITranslationOrigin)segmentPair.Properties.TranslationOrigin.Clone();
                    segmentPair.Properties.TranslationOrigin.OriginBeforeAdaptation = originBeforeAdaptation;
                }
                else
                {
                    segmentPair.Properties.TranslationOrigin = _segmentBuilder.CreateTranslationOrigin();
                }

                var translationOrigin = segmentPair.Target.Properties.TranslationOrigin;
                // TranslationMatchValue goes through its text form into a byte, so it must be
                // between 0 and 255, or byte.Parse throws.
                translationOrigin.MatchPercent = byte.Parse(_settings.TranslationMatchValue.ToString());
                translationOrigin.OriginSystem = PluginResources.OpenAProvider_Name;
                translationOrigin.OriginType = _settings.TranslationOriginType;
                translationOrigin.IsStructureContextMatch = false;
                translationOrigin.TextContextMatchLevel = TextContextMatchLevel.None;

                translationOrigin.SetMetaData("last_modified_by", PluginResources.OpenAProvider_Name);
                translationOrigin.SetMetaData("ai_model", _iaProvider.Connection.Model);
                translationOrigin.SetMetaData("ai_provider", _iaProvider.Connection.Provider);
                // The time is UTC in the invariant date format, so it reads the same on any
                // locale.
                translationOrigin.SetMetaData("modified_on", FormatAsInvariantDateTime(DateTime.UtcNow));

                // Content and properties are pushed separately, so the document gets both the new
                // text and the new origin.
                _activeDocument.UpdateSegmentPair(segmentPair);
                _activeDocument.UpdateSegmentPairProperties(segmentPair, segmentPair.Properties);

                var translationItem = GetTranslationCacheItem();
                UpdateTranslationCacheItem(translationItem);

                // Replaces any earlier snapshot with the text just applied, which later edits are
                // measured against.
                _activeDocumentCache.TranslationAdapted = new TranslationAdapted
                {
                    SegmentId = GetUniqueSegmentId(segmentPair),
                    IsAdapted = false,
                    ModelName = _iaProvider.Connection.Model,
                    OriginalSegment = segmentPair.Target.Clone() as ISegment
                };
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Copies the suggestion's plain text, as produced by the visitor, to the clipboard.
        /// </summary>
        private void CopyTranslation(object param)
        {
            var translationResult = param as TranslationItemResult ?? SelectedTranslationItemResult;
            _segmentVisitor.VisitSegment(translationResult.Segment);
            Clipboard.SetText(_segmentVisitor.Text);
        }

        /// <summary>
        /// Selects a row by index and applies its suggestion. It only acts in full-row selection
        /// mode and for indexes from 0 to Count - 1, so with three suggestions index 4 does
        /// nothing.
        /// </summary>
        private void SelectTranslationSuggestion(int rowIndex)
        {
            var dataGrid = _view.TranslationSuggestionsDataGrid;
            if (dataGrid.SelectionUnit != DataGridSelectionUnit.FullRow)
            {
                return;
            }

            if (rowIndex < 0 || rowIndex > dataGrid.Items.Count - 1)
            {
                return;
            }

            var item = dataGrid.Items[rowIndex];
            dataGrid.SelectedItem = item;

            // A row that has not been generated has no container. Scrolling to it creates one, and
            // then the lookup is retried.
            var row = dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) as DataGridRow;
            if (row == null)
            {
                dataGrid.ScrollIntoView(item);
                row = dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) as DataGridRow;
            }

            if (row != null)
            {
                row.IsSelected = true;
                dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[rowIndex], dataGrid.Columns[0]);
                row.Focus();
                row.ForceCursor = true;
                Keyboard.Focus(row);
                dataGrid.ScrollIntoView(row);

                // Selecting a row through this path also writes that suggestion into the target.
                ApplyTranslation(dataGrid.SelectedItem);
            }
        }

        /// <summary>
        /// Finds the current row from its container. If there is no container, the index is 0, so
        /// the call selects row 1.
        /// </summary>
        private void SelectNextTranslation(object param)
        {
            var translationResult = param as TranslationItemResult ?? SelectedTranslationItemResult;
            var dataGrid = _view.TranslationSuggestionsDataGrid;
            var row = dataGrid.ItemContainerGenerator.ContainerFromItem(translationResult) as DataGridRow;
            var index = row?.GetIndex() ?? 0;
            SelectTranslationSuggestion(index + 1);
        }

        /// <summary>
        /// With no container the index is 0, so the target is -1, which the range check ignores.
        /// </summary>
        private void SelectPreviousTranslation(object param)
        {
            var translationResult = param as TranslationItemResult ?? SelectedTranslationItemResult;
            var dataGrid = _view.TranslationSuggestionsDataGrid;
            var row = dataGrid.ItemContainerGenerator.ContainerFromItem(translationResult) as DataGridRow;
            var index = row?.GetIndex() ?? 0;
            SelectTranslationSuggestion(index - 1);
        }

        /// <summary>
        /// The five shortcut commands map to rows 0 to 4.
        /// </summary>
        private void SelectTranslation01(object param)
        {
            SelectTranslationSuggestion(0);
        }

        private void SelectTranslation02(object param)
        {
            SelectTranslationSuggestion(1);
        }

        private void SelectTranslation03(object param)
        {
            SelectTranslationSuggestion(2);
        }

        private void SelectTranslation04(object param)
        {
            SelectTranslationSuggestion(3);
        }

        private void SelectTranslation05(object param)
        {
            SelectTranslationSuggestion(4);
        }

        /// <summary>
        /// Each call moves focus the other way. The first call saves the editor's focused control
        /// and moves focus to the selected suggestion row, or to the options button when there are
        /// no results. The next call gives focus back to the saved control.
        /// </summary>
        private void SwitchFocusOnView(object param)
        {
            var methodName = "SwitchFocusOnView";

            if (!_switched)
            {
                _focusedControl = ApplicationInstance.GetFocusedControl();

                if (TranslationItemResults?.Count > 0)
                {
                    SortAwareDataGrid dataGrid = _view.TranslationSuggestionsDataGrid;
                    // When results exist, the grid's SelectedIndex is used directly as an index,
                    // so a row must already be selected.
                    var item = dataGrid.Items[dataGrid.SelectedIndex];
                    dataGrid.SelectedItem = item;

                    var row = dataGrid.ItemContainerGenerator.ContainerFromIndex(dataGrid.SelectedIndex) as DataGridRow;
                    if (row == null)
                    {
                        dataGrid.ScrollIntoView(item);
                        row = dataGrid.ItemContainerGenerator.ContainerFromIndex(dataGrid.SelectedIndex) as DataGridRow;
                    }

                    if (row != null)
                    {
                        _view.Focus();
                        dataGrid.Focus();
                        row.IsSelected = true;
                        dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[dataGrid.SelectedIndex], dataGrid.Columns[0]);
                        row.Focus();
                        row.ForceCursor = true;
                        Keyboard.Focus(row);
                        dataGrid.ScrollIntoView(row);
                    }
                }
                else
                {
                    var optionsButton = _view.OptionsButton;
                    optionsButton.Focus();
                    Keyboard.Focus(optionsButton);
                    optionsButton.ForceCursor = true;
                }

                _logger.Error("Method: {methodName}, Focused Control: {controlName}", methodName, "AI Assistant View");
            }
            else
            {
                _focusedControl?.Focus();
                _logger.Error("Method: {methodName}, Focused Control: {controlName}", methodName, "Editor Controller View");
            }

            // Flips on every call, whether or not a row could be focused.
            _switched = !_switched;
        }

        /// <summary>
        /// Refreshes the cached source and target XML and rebuilds every result's span against the
        /// current target. Spans are built only once, so this must run after target edits and
        /// display-setting changes. Locked segments and a null entry are skipped.
        /// </summary>
        private void UpdateTranslationCacheItem(TranslationItem translationItem)
        {
            var segmentPair = _activeDocument?.GetActiveSegmentPair();
            if (segmentPair == null || segmentPair.Properties.IsLocked)
            {
                return;
            }

            if (translationItem == null)
            {
                return;
            }

            // Elements is read after the target visit, so the diff compares against the target and
            // not the source.
            _segmentVisitor.VisitSegment(segmentPair.Source);
            translationItem.SourceSegmentXml = _segmentVisitor.GetXml(_settings.IncludeTags);

            _segmentVisitor.VisitSegment(segmentPair.Target);
            translationItem.TargetSegmentXml = _segmentVisitor.GetXml(_settings.IncludeTags);
            var targetElements = _segmentVisitor.Elements;

            if (translationItem.TranslationItemResults != null)
            {
                foreach (var translationItemResult in translationItem.TranslationItemResults)
                {
                    var comparisonTextUnits = GetComparisonTextUnits(targetElements, translationItemResult.Elements);
                    translationItemResult.Span = CreateSpanFromResults(comparisonTextUnits, translationItemResult.Elements, translationItemResult.Comment, translationItem.TermEntries);
                }
            }
        }

        /// <summary>
        /// Formats with the invariant culture, so metadata does not depend on the user's locale.
        /// </summary>
        private string FormatAsInvariantDateTime(DateTime date)
        {
            return date.ToString(DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// A manual lookup passes false, so IgnoreTranslated does not block it.
        /// </summary>
        private void SearchFromLanguage(object param)
        {
            TranslateAsync(false);
        }

        /// <summary>
        /// Starts a provider lookup for the active segment. It stops on no segment, a request
        /// already running, a locked segment, or a missing or invalid connection. In auto mode with
        /// IgnoreTranslated on, a segment past Draft or Unspecified shows the no-matches message
        /// instead. Otherwise it marks the id busy, shows "Searching...", runs Translate, and
        /// clears the busy marks afterwards.
        /// </summary>
        private async void TranslateAsync(bool isAutoTranslate)
        {
            DisplayCopilotLogo = false;
            // The logo and results are cleared before any guard, so an early return still leaves
            // the panel empty.
            ResetTranslationResults();

            var segmentPair = _activeDocument?.GetActiveSegmentPair();
            if (segmentPair == null)
            {
                return;
            }

            var processId = GetUniqueSegmentId(segmentPair);
            if (_segmentsInProcess.Contains(processId))
            {
                return;
            }

            if ((segmentPair.Properties?.IsLocked ?? false) || _iaProvider.Connection == null || !_iaProvider.Connection.IsValid())
            {
                return;
            }

            if (isAutoTranslate && _settings.IgnoreTranslated
                && segmentPair.Properties?.ConfirmationLevel != ConfirmationLevel.Draft
                && segmentPair.Properties?.ConfirmationLevel != ConfirmationLevel.Unspecified)
            {
                UpdateTranslationMessage(true, PluginResources.TranslationMessage_No_matches_found_or_no_lookup_performed);
                return;
            }

            // Marks the segment as in flight until the continuation removes it.
            _segmentsInProcess.Add(processId);
            UpdateTranslationMessage(true, "Searching...");

            // Translate runs on the thread pool. The continuation runs on a pool thread too, and
            // UpdateTranslationMessage sends its changes to the dispatcher.
            await Task.Run(() => Translate(processId)).ContinueWith(task =>
            {
                // A faulted task shows the message and empties the whole busy list, which also
                // releases other segments' marks.
                if (task.IsFaulted)
                {
                    UpdateTranslationMessage(true, PluginResources.TranslationMessage_No_matches_found_or_no_lookup_performed);
                    _segmentsInProcess.Clear();
                    return;
                }

                // Removes the response's id as well as this call's id. The two match for responses
                // built by Translate.
                if (!string.IsNullOrEmpty(task.Result?.Item2?.ProcessId))
                {
                    _segmentsInProcess.Remove(task.Result.Item2.ProcessId);
                }

                _segmentsInProcess.Remove(processId);

                if (_segmentsInProcess.Count == 0)
                {
                    // The message is updated only when no other request is still running. Success
                    // passes display=false and hides it, and anything else shows it.
                    UpdateTranslationMessage(task.Result?.Item1 != true, PluginResources.TranslationMessage_No_matches_found_or_no_lookup_performed);
                }
            });
        }

        /// <summary>
        /// Uses synchronous Invoke so the old results are gone before the caller continues.
        /// </summary>
        private void ResetTranslationResults()
        {
            _view.Dispatcher.Invoke(DispatcherPriority.ContextIdle, new Action(() =>
            {
                TranslationItemResults = null;
                SelectedTranslationItemResult = null;
            }));
        }

        /// <summary>
        /// Runs off the UI thread. It reads the active segment, collects recognised terms when
        /// termbases and the terminology setting are on, and calls the provider. On success it
        /// caches the results on the UI thread and shows them if the segment is still active. An
        /// empty source XML returns (false, null).
        /// </summary>
        private async Task<Tuple<bool, ITranslationResponse>> Translate(string processId)
        {
            var methodName = "Translate";

            var segmentPair = _activeDocument?.GetActiveSegmentPair();
            var sourceSegment = segmentPair.Source;
            _segmentVisitor.VisitSegment(sourceSegment);
            var sourceSegmentText = _segmentVisitor.Text;
            // XML is always taken with tags, whatever IncludeTags is, so the provider sees the
            // full structure.
            var sourceXml = _segmentVisitor.GetXml(true);
            var hasXmlTags = _segmentVisitor.HasXmlTags;
            var hasLockedTags = _segmentVisitor.HasLockedTags;

            var targetSegment = segmentPair.Target;
            _segmentVisitor.VisitSegment(targetSegment);
            var targetXml = _segmentVisitor.GetXml(true);

            if (!string.IsNullOrEmpty(sourceXml))
            {
                var termEntries = new List<TermEntry>();
                if (TermbasesEnabled && _settings.UseTerminologyProvider)
                {
                    // Waits until TermRecognitionCompleted completes the current source. With no
                    // source it goes on at once.
                    await (_termRecognitionCompletedTcs?.Task ?? Task.FromResult(true));

                    var config = _activeDocument?.Project?.GetTermbaseConfiguration(false);
                    if (config != null)
                    {
                        var sourceLanguageMapping = _terminologyProvider.GetLanguageMapping(config.LanguageIndexes, (CultureCode)DocumentSourceLanguage, out var sourceTermbaseIndex);
                        var targetLanguageMapping = _terminologyProvider.GetLanguageMapping(config.LanguageIndexes, (CultureCode)DocumentTargetLanguage, out var targetTermbaseIndex);

                        // Terms are collected only when both document languages map to termbase
                        // indexes.
                        if (sourceLanguageMapping != null && targetLanguageMapping != null)
                        {
                            var terms = _editorController.TermRecognitionResultsController.GetTermRecognitionResults();
                            foreach (var recognitionResult in terms)
                            {
                                var termResult = _terminologyProvider.GetTermResult(recognitionResult.Entry.Languages, sourceLanguageMapping, recognitionResult.Text, targetLanguageMapping);
                                termEntries.Add(termResult);
                            }
                        }
                    }
                }

                var context = new TranslationContext
                {
                    ProcessId = processId,
                    SourceLanguage = DocumentSourceLanguage?.CultureInfo.Name,
                    TargetLanguage = DocumentTargetLanguage?.CultureInfo.Name,
                    SourceXml = sourceXml,
                    TargetXml = targetXml,
                    IncludeTranslation = _settings.IncludeTranslation,
                    HasXmlTags = hasXmlTags,
                    HasLockedTags = hasLockedTags,
                    PromptText = SelectedPrompt?.Text,
                    PromptName = SelectedPrompt?.Name,
                    PromptModel = _iaProvider.Connection?.Model,
                    IncludeComment = SelectedPrompt?.IncludeComment ?? false,
                    CommentPrompt = SelectedPrompt?.CommentPrompt,
                    SegmentId = segmentPair.Properties.Id.Id,
                    ParagraphUnitId = segmentPair.GetParagraphUnitProperties().ParagraphUnitId.Id,
                    TermEntries = termEntries,
                    SegmentPair = segmentPair
                };

                try
                {
                    // The provider call runs as its own pool task, and the result is awaited.
                    var response = await Task.Run(() => GetTranslation(context));
                    if (response != null && response.Successful)
                    {
                        // Invoke is synchronous, so the results are cached before Translate
                        // returns (true, response).
                        _view.Dispatcher.Invoke(DispatcherPriority.ContextIdle, new Action(() =>
                        {
                            var translationResults = GetTranslationResults(response, context.SegmentPair, context.TermEntries);
                            AddTranslationCacheItem(context, translationResults);

                            var activeSegmentPair = _activeDocument?.GetActiveSegmentPair();
                            // The user may have moved on during the request. Results for another
                            // segment are cached but not shown, so going back to that segment can
                            // show them from the cache.
                            if (response.SegmentId == activeSegmentPair?.Properties?.Id.Id
                                && response.ParagraphUnitId == activeSegmentPair?.GetParagraphUnitProperties()?.ParagraphUnitId.Id)
                            {
                                TranslationItemResults = translationResults;
                                SelectedTranslationItemResult = translationResults.FirstOrDefault();
                            }

                            // Reports the count of the list now shown, which is 0 when it is null.
                            _telemetryService.TrackAIPromptUsed(context, TranslationItemResults?.Count ?? 0);
                        }));

                        return new Tuple<bool, ITranslationResponse>(true, response);
                    }

                    // An unsuccessful response is logged and tracked, then falls through to
                    // (false, null).
                    _logger.Error("Method: {methodName}, Exception: {@ex}", methodName, response?.Error);
                    _telemetryService.TrackDisplayedException(new Exception(response?.Error?.Message));
                }
                catch (Exception ex)
                {
                    _logger.Error("Method: {methodName}, Exception: {@ex}", methodName, ex);
                    _telemetryService.TrackDisplayedException(ex);

                    // The error response carries the context's ids, so the continuation can clear
                    // this segment's busy mark.
                    var errorResponse = new TranslationResponse
                    {
                        Error = new ErrorResponse { Message = ex.Message },
                        MetaData = null,
                        ParagraphUnitId = context.ParagraphUnitId,
                        SegmentId = context.SegmentId,
                        ProcessId = context.ProcessId
                    };

                    return new Tuple<bool, ITranslationResponse>(false, errorResponse);
                }
            }

            return new Tuple<bool, ITranslationResponse>(false, null);
        }

        /// <summary>
        /// Adds or refreshes the cache entry. It looks the entry up by the segment, prompt and
        /// model of the context, and a new entry takes its keys from the context.
        /// </summary>
        private TranslationItem AddTranslationCacheItem(TranslationContext context, List<TranslationItemResult> translationItemResults)
        {
            var translationItem = _activeDocumentCache.TranslationItems.FirstOrDefault(a =>
                a.ProcessId == context.ProcessId && a.PromptName == context.PromptName && a.ModelName == context.PromptModel);
            if (translationItem == null)
            {
                translationItem = new TranslationItem
                {
                    ProcessId = context.ProcessId,
                    PromptName = context.PromptName,
                    ModelName = context.PromptModel
                };
                _activeDocumentCache.TranslationItems.Add(translationItem);
            }

            // Overwrites the entry's XML, terms and results, so a repeated lookup replaces earlier
            // suggestions instead of adding to them.
            translationItem.SourceSegmentXml = context.SourceXml;
            translationItem.TargetSegmentXml = context.TargetXml;
            translationItem.TermEntries = context.TermEntries;
            translationItem.TranslationItemResults = translationItemResults;

            return translationItem;
        }

        /// <summary>
        /// Synchronous dispatcher call, so it can be called from any thread. PropertyChanged is
        /// raised twice for each property, once by its setter and once here.
        /// </summary>
        private void UpdateTranslationMessage(bool display, string message)
        {
            _view.Dispatcher.Invoke(DispatcherPriority.ContextIdle, new Action(() =>
            {
                TranslationMessage = message;
                OnPropertyChanged(nameof(TranslationMessage));
                DisplayTranslationMessage = display;
                OnPropertyChanged(nameof(DisplayTranslationMessage));
            }));
        }

        /// <summary>
        /// Combines paragraph unit and segment ids as "paragraph[segment]", for example "pu7[3]". A
        /// null pair gives "[]".
        /// </summary>
        private string GetUniqueSegmentId(ISegmentPair segmentPair)
        {
            var paragraphUnitId = segmentPair?.GetParagraphUnitProperties()?.ParagraphUnitId.Id;
            var segmentId = segmentPair?.Properties?.Id.Id;
            return paragraphUnitId + "[" + segmentId + "]";
        }

        /// <summary>
        /// Reverses GetUniqueSegmentId by splitting at the first "[" and trimming the trailing "]".
        /// The input must contain "[", or Substring throws.
        /// </summary>
        private static string GetSegmentId(string uniqueSegmentId, out string paragraphUnitId)
        {
            paragraphUnitId = uniqueSegmentId.Substring(0, uniqueSegmentId.IndexOf("[", StringComparison.Ordinal));
            var segmentId = uniqueSegmentId.Substring(uniqueSegmentId.IndexOf("[", StringComparison.Ordinal) + 1);
            segmentId = segmentId.TrimEnd(']');
            return segmentId;
        }

        /// <summary>
        /// Turns each returned metadata item into one suggestion. The source and target are visited
        /// again on every iteration, because the visits at the end of the loop replace the
        /// visitor's state. Each result keeps the translated segment, its elements, its tag
        /// mappings and a span diffed against the current target.
        /// </summary>
        private List<TranslationItemResult> GetTranslationResults(ITranslationResponse response, ISegmentPair segmentPair, List<TermEntry> termEntries)
        {
            var translationItemResults = new List<TranslationItemResult>();
            foreach (var metaDataItem in response.MetaData)
            {
                _segmentVisitor.VisitSegment(segmentPair.Source);
                var sourceTagMappings = _segmentVisitor.TagMappings;

                _segmentVisitor.VisitSegment(segmentPair.Target);
                var targetTagMappings = _segmentVisitor.TagMappings;
                var targetElements = _segmentVisitor.Elements;

                // Finds target tag mappings whose Id is not among the source mappings and adds
                // them, so UpdateSegment can also resolve tags that exist only in the target.
                var missingTagMappings =
                    from tagMapping in targetTagMappings
                    let item = sourceTagMappings.FirstOrDefault(a => a.Id == tagMapping.Id)
                    where item == null
                    select tagMapping;

                foreach (var tagMapping in missingTagMappings)
                {
                    sourceTagMappings.Add(tagMapping);
                }

                // Builds a new segment from the target's structure and the returned text, using
                // the combined mappings.
                var translatedSegment = _segmentVisitor.UpdateSegment(segmentPair.Target, metaDataItem.Value, sourceTagMappings);
                _segmentVisitor.VisitSegment(translatedSegment);
                var translatedElements = _segmentVisitor.Elements;

                var comparisonTextUnits = GetComparisonTextUnits(targetElements, translatedElements);

                var translationItemResult = new TranslationItemResult
                {
                    Comment = metaDataItem.Comment,
                    Span = CreateSpanFromResults(comparisonTextUnits, translatedElements, metaDataItem.Comment, termEntries),
                    Segment = translatedSegment,
                    TagMappings = _segmentVisitor.TagMappings,
                    Elements = translatedElements
                };

                translationItemResults.Add(translationItemResult);
            }

            return translationItemResults;
        }

        /// <summary>
        /// Returns an empty list when the original has no elements, which sends
        /// CreateSpanFromResults to plain rendering. Otherwise both element lists are turned into
        /// sections and compared by _comparer.
        /// </summary>
        private List<ComparisonUnit> GetComparisonTextUnits(List<Element> original, List<Element> updated)
        {
            if (original.Count <= 0)
            {
                return new List<ComparisonUnit>();
            }

            var originalSections = GetSegmentSections(original);
            var updatedSections = GetSegmentSections(updated);

            var comparisonResult = _comparer.CompareSegment("0", originalSections, updatedSections, true, 3, true, 0);
            return comparisonResult.ComparisonUnits.ToList();
        }

        /// <summary>
        /// Maps elements to diff sections. Text and generic placeholders become Text. Tag pairs and
        /// placeholders become Tags named by id or display text according to VisualTagType. Locked
        /// markers become Tags with Id "locked", which the renderers recognise. Other element types
        /// are dropped.
        /// </summary>
        private List<Section> GetSegmentSections(List<Element> elements)
        {
            var sections = new List<Section>();
            foreach (var element in elements)
            {
                if (element is ElementText elementText)
                {
                    sections.Add(new Text { Value = elementText.Text });
                }
                else if (element is ElementTagPair tagPair)
                {
                    sections.Add(new Tag
                    {
                        Id = tagPair.TagId,
                        Name = _settings.VisualTagType == "tagId" ? tagPair.TagId : tagPair.DisplayText,
                        Text = tagPair.TagContent,
                        Type = tagPair.Type == Element.TagType.TagOpen ? Tag.TagType.TagOpen : Tag.TagType.TagClose
                    });
                }
                else if (element is ElementPlaceholder placeholder)
                {
                    sections.Add(new Tag
                    {
                        Id = placeholder.TagId,
                        Name = _settings.VisualTagType == "tagId" ? placeholder.TagId : placeholder.DisplayText,
                        Text = placeholder.TagContent,
                        Type = Tag.TagType.TagPlaceholder
                    });
                }
                else if (element is ElementGenericPlaceholder genericPlaceholder)
                {
                    sections.Add(new Text { Value = genericPlaceholder.TextEquivalent });
                }
                else if (element is ElementLocked elementLocked)
                {
                    var isOpening = elementLocked.Type == Element.TagType.TagOpen;
                    sections.Add(new Tag
                    {
                        Id = "locked",
                        Name = "locked",
                        Text = isOpening ? "<locked>" : "</locked>",
                        Type = isOpening ? Tag.TagType.TagOpen : Tag.TagType.TagClose
                    });
                }
            }

            return sections;
        }

        private async Task<ITranslationResponse> GetTranslation(ITranslationContext context)
        {
            var translationResponse = await _iaProvider.GetTranslationResponse(context);
            return translationResponse;
        }

        /// <summary>
        /// TrySetResult ignores completions after the first, so repeated events, or events with no
        /// lookup waiting, do nothing.
        /// </summary>
        private void TermRecognitionResultsController_TermRecognitionCompleted(object sender, EventArgs e)
        {
            _termRecognitionCompletedTcs?.TrySetResult(true);
        }

        /// <summary>
        /// Detaches the two editor controller handlers added in the constructor. Document-level
        /// handlers stay attached to the active document.
        /// </summary>
        public void Dispose()
        {
            if (_editorController != null)
            {
                _editorController.ActiveDocumentChanged -= EditorController_ActiveDocumentChanged;
                _editorController.Opened -= EditorController_Opened;
            }
        }
    }
}
