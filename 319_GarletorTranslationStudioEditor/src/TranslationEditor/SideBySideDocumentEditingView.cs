using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;
using Garletor.TranslationStudio.Editor.SpellChecker;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The side-by-side view of a translatable document: its source and target in the side-by-side editor, one row
    /// for each segment pair. It tracks the active segment (the target segment that holds the caret), moves between
    /// segments, confirms them, and marks the spelling errors the document's on-the-fly spell checker finds. The view
    /// is its own reference in the document's view collection.
    /// </summary>
    public class SideBySideDocumentEditingView : AbstractTranslatableDocumentView, ISideBySideDocumentEditingView, IDocumentViewReference
    {
        public const string ViewId = "SideBySideDocumentEditingView";

        private readonly TranslatableDocument _document;
        private readonly IEditorPreferences _editorPreferences;
        private readonly ILogger _log;
        private readonly ILoggerFactory _loggerFactory;
        private readonly SpellingErrorSegmentTextMarks _spellingErrorMarks = new SpellingErrorSegmentTextMarks();
        private SideBySideEditControlBase _sideBySideEditor;
        private ISegmentContainerNode _activeTargetSegment;
        private bool _isInitialized;
        private bool _autoScrollSource = true;
        private IEditorTranslationResults _activeSegmentTranslationResults;
        private SideBySideEditorCompositionRoot _compositionRoot;
        private IRetargetableActionHandlersManager _actionHandlersManager;
        private IActionService _actionService;
        private bool _isActive;
        private IDisposable _revisionMarkerSelected;
        private IIntellisenseEditing _intellisense;
        private AutoCorrect.AutoCorrectService _autoCorrect;
        private KeyEventArgs _targetKeyDown;
        private Autopropagate.ISegmentAutopropagater _autopropagater;
        private AutopropagateService _autopropagateService;

        public SideBySideDocumentEditingView(TranslatableDocument document, IEditorPreferences editorPreferences, ILoggerFactory loggerFactory)
        {
            _document = document;
            _editorPreferences = editorPreferences;
            _log = loggerFactory?.CreateLogger<SideBySideDocumentEditingView>();
            _loggerFactory = loggerFactory;
        }

        #region Events

        public event EventHandler ActiveSegmentChanged;
        public event DocumentEditingViewEventHandler SelectionChanged;
        public event DocumentEditingViewEventHandler ActiveOutlineNodeChanged;
        public event EventHandler<RowChangedEventArgs> SelectedRowChanged;
        public event EventHandler<EventArgs> AllSelectedRowsCleared;

        /// <summary>
        /// A segment was confirmed in the view.
        /// </summary>
        public event EventHandler ActiveSegmentConfirmed;

        /// <summary>
        /// Editing of the source was turned on or off.
        /// </summary>
        public event EventHandler SourceEditingToggled;

        public event EventHandler<Api.Implementation.Editor.EventArgs.SegmentLockChangedEventArgs> SegmentLocked;

        public event EventHandler<Api.Implementation.Editor.EventArgs.SegmentLockChangedEventArgs> SegmentUnlocked;

        #endregion

        #region IDocumentViewReference Members

        public string Id => ViewId;

        public string Name => PluginResources.EditorService_Name;

        public string Description => PluginResources.EditorService_Description;

        public bool IsInitialized => _isInitialized;

        public IDocumentView DocumentView => this;

        /// <summary>
        /// The side-by-side view is the editor's own, made by the document rather than by a plug-in's provider.
        /// </summary>
        public IDocumentViewProvider Provider { get; } = new SideBySideDocumentEditingViewProvider();

        #endregion

        #region The document and its editor

        public ITranslatableDocument Document => _document;

        /// <summary>
        /// The document's undo history, which the editor's undo and redo act on.
        /// </summary>
        public TranslatableDocument DocumentImpl => _document;

        /// <summary>
        /// The side-by-side editor; null until the view's control is made.
        /// </summary>
        public SideBySideEditControlBase SideBySideEditor => _sideBySideEditor;

        ISideBySideEditor ISideBySideDocumentEditingView.SideBySideEditor => _sideBySideEditor;

        public IFrameworkEditControl SourceEditControl => _sideBySideEditor?.Source;

        public IFrameworkEditControl TargetEditControl => _sideBySideEditor?.Target;

        /// <summary>
        /// Auto-suggest in the target (the suggestion, tag formatting and term windows); not editable until the document is
        /// shown.
        /// </summary>
        public IIntellisenseEditing Intellisense => _intellisense ??= StudioPluginManager.Resolve<IIntellisenseEditingFactory>().CreateIntellisenseEditing(this);

        /// <summary>
        /// The target side of the document.
        /// </summary>
        public IFrameworkDocument TargetDocument => _document.NativeBilingualDocument?.Target;

        /// <summary>
        /// The target side's selection as a range; null without an editor. Setting it makes the row of the range's
        /// segment the active one and selects the range.
        /// </summary>
        public ContentRange ActiveTargetRange
        {
            get
            {
                var selection = TargetEditControl?.Selection;
                return selection != null && selection.IsValid ? new ContentRange(selection) : null;
            }
            set
            {
                var target = TargetEditControl;
                if (target == null || value?.From.Node == null)
                {
                    return;
                }
                ActivateSegment(value.From.Node as ISegmentContainerNode ?? value.From.Node.ParentFirstOrDefault<ISegmentContainerNode>(), false, false);
                target.Selection.MoveTo(value);
                target.Selection.ScrollIntoView();
            }
        }

        /// <summary>
        /// While on, the source side scrolls with the target's active segment.
        /// </summary>
        public bool AutoScrollSource
        {
            get => _autoScrollSource;
            set => _autoScrollSource = value;
        }

        /// <summary>
        /// While on, the tags of the target segments can't be deleted or moved.
        /// </summary>
        public bool EnableTagProtection
        {
            get => _editorPreferences != null && _editorPreferences.EnableTagProtection;
            set
            {
                if (_editorPreferences != null)
                {
                    _editorPreferences.EnableTagProtection = value;
                }
            }
        }

        #endregion

        #region Initialization and the control

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);
            _isInitialized = true;
        }

        /// <summary>
        /// Makes the side-by-side editor and shows the document in it; a document still loading is shown once it
        /// has loaded.
        /// </summary>
        public override Control CreateControl()
        {
            var languageFonts = _editorPreferences?.LanguageFontSettings?.LanguageFonts ?? new Dictionary<string, FontName>();
            _sideBySideEditor = new SideBySideEditControlBase(languageFonts, _editorPreferences) { Dock = DockStyle.Fill, AutomationId = "SideBySideEditor" };
            _sideBySideEditor.Target.ActiveRowChanged += Target_ActiveRowChanged;
            _sideBySideEditor.Target.SelectionChanged += EditControl_SelectionChanged;
            _sideBySideEditor.Source.SelectionChanged += EditControl_SelectionChanged;
            _document.SegmentSpellingChecked += Document_SegmentSpellingChecked;
            if (_document.NativeBilingualDocument != null)
            {
                ShowDocument();
            }
            else
            {
                _document.Loaded += Document_Loaded;
            }
            return _sideBySideEditor;
        }

        /// <summary>
        /// A segment whose lock changed is told as locked or unlocked.
        /// </summary>
        private void NativeBilingualDocument_SegmentPropertiesChanged(object sender, SegmentPropertiesChangedEventArgs e)
        {
            if (e.OldProperties == null || e.NewProperties == null || e.OldProperties.IsLocked == e.NewProperties.IsLocked)
            {
                return;
            }
            var args = new Api.Implementation.Editor.EventArgs.SegmentLockChangedEventArgs(e.ParagraphUnitId, e.NewProperties.Id);
            (e.NewProperties.IsLocked ? SegmentLocked : SegmentUnlocked)?.Invoke(this, args);
        }

        private void Document_Loaded(Api.Editor.IDocument document)
        {
            _document.Loaded -= Document_Loaded;
            ShowDocument();
        }

        /// <summary>
        /// Hides the rows of the segments a merge across paragraphs left empty (their origin's merge status says their
        /// paragraph was merged), as the user's automation settings ask.
        /// </summary>
        private void HideEmptyMergedParagraphs()
        {
            var rows = _sideBySideEditor.Target.Rows.Where(row => row.IsSegment && !row.SegmentContainer.Segment.Any()
                && row.SegmentContainer.Segment.Properties.TranslationOrigin?.GetMetaData(TranslationStudioConstants.MergeStatus) == TranslationStudioConstants.MergedParagraph)
                .Select(row => row.RowNumber).ToList();
            _sideBySideEditor.Source.HideRows(rows);
            _sideBySideEditor.Target.HideRows(rows);
        }

        private void ShowDocument()
        {
            _sideBySideEditor.SetDocument(_document.NativeBilingualDocument, false);
            _document.NativeBilingualDocument.SegmentPropertiesChanged += NativeBilingualDocument_SegmentPropertiesChanged;
            if (_editorPreferences?.AutomationUserSettings.HideEmptyMergedParagraphs == true)
            {
                HideEmptyMergedParagraphs();
            }
            UpdateActiveSegment();
            // The editor's own handlers of the retargetable actions (clipboard, undo, find and replace), which act on
            // the document shown while the view is the active one.
            _compositionRoot = new SideBySideEditorCompositionRoot();
            _compositionRoot.RegisterDependencies(this);
            _actionHandlersManager = _compositionRoot.GetHandlersManager();
            _actionService = StudioPluginManager.Resolve<IActionService>();
            Intellisense.Hook(_document, _sideBySideEditor);
            // Auto-correct as the user types in the target, once the suggestion window has had the key.
            var autoCorrectProviderFactory = StudioPluginManager.Resolve<Garletor.TranslationStudio.AutoCorrect.Api.IAutoCorrectProviderFactory>();
            if (autoCorrectProviderFactory != null)
            {
                _autoCorrect = new AutoCorrect.AutoCorrectService(_document, new AutoCorrect.SegmentTextExtractor(), _log, autoCorrectProviderFactory);
                _sideBySideEditor.Target.KeyDown += Target_KeyDown;
                _sideBySideEditor.Target.KeyPress += Target_KeyPress;
            }
            // The track changes moves publish the change they find for the views that show the document's changes;
            // this view selects it when it is one of its own.
            _revisionMarkerSelected = StudioPluginManager.Resolve<IEventAggregator>()?.GetEvent<Events.RevisionMarkerSelectedEvent>().Subscribe(RevisionMarkerSelected);
            if (_isActive)
            {
                // The view was made the active one before the document was loaded.
                _actionHandlersManager.AssignHandlers(_actionService);
            }
        }

        /// <summary>
        /// Keeps the key down for the auto-correct of the character it types. Ctrl+Z undoes on the key down and types
        /// nothing: the auto-correct is told then, so that it doesn't make the correction undone again.
        /// </summary>
        private void Target_KeyDown(object sender, KeyEventArgs e)
        {
            _targetKeyDown = e;
            if (e.KeyCode == Keys.Z && e.Control && _activeTargetSegment != null && !_sideBySideEditor.Target.IsReadOnly)
            {
                _autoCorrect.Execute(_activeTargetSegment, _sideBySideEditor.Target.Selection, e, new KeyPressEventArgs('\u001a'));
            }
        }

        /// <summary>
        /// A character typed in the target: the auto-correct, asked before the character is in the text, gives the
        /// correction the text needs with it; then the view types the character and makes the correction.
        /// </summary>
        private void Target_KeyPress(object sender, KeyPressEventArgs e)
        {
            var segment = _activeTargetSegment;
            if (e.Handled || char.IsControl(e.KeyChar) || segment == null || _sideBySideEditor.Target.IsReadOnly)
            {
                return;
            }
            var result = _autoCorrect.Execute(segment, _sideBySideEditor.Target.Selection, _targetKeyDown ?? new KeyEventArgs(Keys.None), e);
            if (result != null)
            {
                _sideBySideEditor.Target.TypeText(e.KeyChar.ToString());
                e.Handled = true;
                _autoCorrect.ApplyAutoCorrect(result, segment);
            }
        }

        private void RevisionMarkerSelected(Events.RevisionMarkerSelectedEvent e)
        {
            if (ReferenceEquals(e.SideBySideDocumentEditingView, this) && e.TqaNode != null)
            {
                ActiveTargetRange = new ContentRange(e.TqaNode.StartNode, e.TqaNode.EndNode);
            }
        }

        public override void OnActivate()
        {
            base.OnActivate();
            _isActive = true;
            _document.ContinueOnTheFlySpellChecking();
            _actionHandlersManager?.AssignHandlers(_actionService);
        }

        public override bool OnDeactivate()
        {
            _isActive = false;
            _document.PauseOnTheFlySpellChecking();
            _actionHandlersManager?.UnassignHandlers(_actionService);
            return base.OnDeactivate();
        }

        public override void Refresh()
        {
            _sideBySideEditor?.Redraw();
        }

        public void Focus()
        {
            TargetEditControl?.Control.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _document.Loaded -= Document_Loaded;
                _document.SegmentSpellingChecked -= Document_SegmentSpellingChecked;
                _revisionMarkerSelected?.Dispose();
                _revisionMarkerSelected = null;
                _intellisense?.Dispose();
                _intellisense = null;
                if (_autopropagater != null && _document.NativeBilingualDocument != null)
                {
                    _document.NativeBilingualDocument.ContentChanged -= NativeBilingualDocument_ContentChanged;
                }
                _autopropagater?.Dispose();
                _autopropagater = null;
                _autopropagateService = null;
                if (_compositionRoot != null)
                {
                    _actionHandlersManager.UnassignHandlers(_actionService);
                    _compositionRoot.Dispose();
                    _compositionRoot = null;
                    _actionHandlersManager = null;
                }
                if (_sideBySideEditor != null)
                {
                    _sideBySideEditor.Target.ActiveRowChanged -= Target_ActiveRowChanged;
                    _sideBySideEditor.Target.SelectionChanged -= EditControl_SelectionChanged;
                    _sideBySideEditor.Source.SelectionChanged -= EditControl_SelectionChanged;
                    _sideBySideEditor.Target.KeyDown -= Target_KeyDown;
                    _sideBySideEditor.Target.KeyPress -= Target_KeyPress;
                    _sideBySideEditor.Dispose();
                    _sideBySideEditor = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region The active segment

        public bool HasActiveSegment => _activeTargetSegment != null;

        /// <summary>
        /// The target segment of the active row; null when the caret is in no segment.
        /// </summary>
        public ISegmentContainerNode ActiveTargetSegment => _activeTargetSegment;

        /// <summary>
        /// The source segment of the active segment pair.
        /// </summary>
        public ISegmentContainerNode ActiveSourceSegment => _document.NativeBilingualDocument == null ? null : DocumentStructureHelper.GetSourceSegmentNode(_document.NativeBilingualDocument.Source, _activeTargetSegment);

        /// <summary>
        /// The translation results of the active segment, as the translation memory window last looked them up.
        /// </summary>
        public IEditorTranslationResults ActiveSegmentTranslationResults
        {
            get => _activeSegmentTranslationResults;
            set => _activeSegmentTranslationResults = value;
        }

        /// <summary>
        /// Looks up the active segment's matches in the document's translation provider, when it can translate.
        /// </summary>
        public void TryTranslateActiveSegment()
        {
            var provider = _document.EditorTranslationProvider;
            var segmentPair = _document.GetActiveSegmentPair();
            if (segmentPair != null && provider != null && provider.CanTranslate)
            {
                _activeSegmentTranslationResults = provider.Translate(new TranslationMemory.SegmentTranslationRequest(_document, segmentPair, new ISegmentPair[0]), null);
                _document.OnTranslatingSegment(_activeTargetSegment, _activeSegmentTranslationResults);
            }
        }

        /// <summary>
        /// Whether the document's translation provider searches the concordance of the focused side's language.
        /// </summary>
        public bool CanConcordanceSearchCurrentLanguage
        {
            get
            {
                var provider = _document.EditorTranslationProvider;
                var focused = _sideBySideEditor?.FocusedControl;
                return provider != null && focused != null && (focused.IsSource ? provider.CanConcordanceSearchSource : provider.CanConcordanceSearchTarget);
            }
        }

        private void Target_ActiveRowChanged(object sender, ActiveRowChangedEventArgs e)
        {
            UpdateActiveSegment();
        }

        private void UpdateActiveSegment()
        {
            var row = _sideBySideEditor?.Target.ActiveRow;
            var segment = row != null && row.IsSegment ? row.SegmentContainer : null;
            if (ReferenceEquals(segment, _activeTargetSegment))
            {
                return;
            }
            _activeTargetSegment = segment;
            _activeSegmentTranslationResults = null;
            if (_autoScrollSource && _sideBySideEditor != null)
            {
                _sideBySideEditor.ScrollSourceToTargetSelection();
            }
            // The segment's lookup finishes after its change is told, as the listeners (the memories' auto-suggest,
            // which starts the segment's suggestions afresh) expect; the TM window takes the results as they come.
            ActiveSegmentChanged?.Invoke(this, EventArgs.Empty);
            TryTranslateActiveSegment();
        }

        /// <summary>
        /// Puts the caret at the start of the target segment (or selects the segment) and makes it the active one.
        /// </summary>
        public void ActivateSegment(ISegmentContainerNode targetSegment, bool focusTarget, bool selectSegment)
        {
            var target = _sideBySideEditor?.Target;
            if (target == null || targetSegment == null)
            {
                return;
            }
            var row = target.Rows.FirstOrDefault(candidate => candidate.IsSegment && ReferenceEquals(candidate.SegmentContainer, targetSegment));
            if (row == null)
            {
                return;
            }
            if (selectSegment)
            {
                target.SelectRow(row);
            }
            target.ActiveRow = row;
            target.ScrollIntoView(row);
            if (focusTarget)
            {
                target.Control.Focus();
            }
            UpdateActiveSegment();
        }

        public bool GoToSegmentNumber(string paragraphUnitId, string segmentId, bool focusTarget, bool selectSegment)
        {
            var segment = TargetDocument?.GetSegment(new ParagraphUnitId(paragraphUnitId), new SegmentId(segmentId));
            if (segment == null)
            {
                return false;
            }
            ActivateSegment(segment, focusTarget, selectSegment);
            return ReferenceEquals(_activeTargetSegment, segment);
        }

        public bool GoToSegmentNumber(string segmentNumber, bool focusTarget, string fileName = null)
        {
            IAbstractContainerNode container = TargetDocument?.RootContainer;
            if (container != null && fileName != null)
            {
                // The files of a merged document stand in the order of its translatable files.
                var fileIndex = Array.FindIndex(_document.Descriptor.TranslatableFiles, file => file.Filename == fileName);
                container = container.OfType<IFileContainerNode>().ElementAtOrDefault(fileIndex);
            }
            var segment = container == null ? null : TranslatableDocument.SegmentContainers(container).FirstOrDefault(candidate => candidate.Segment.Properties.Id.Id == segmentNumber);
            if (segment == null)
            {
                return false;
            }
            ActivateSegment(segment, focusTarget, false);
            return ReferenceEquals(_activeTargetSegment, segment);
        }

        /// <summary>
        /// Moves to the first segment after the active one that the filter takes: the next segment, the next
        /// unconfirmed one, the next one that needs translating from a fuzzy match, or none (the active segment
        /// stays). Returns whether the active segment changed.
        /// </summary>
        public bool MoveToNextSegment(SegmentNavigationFilter filter)
        {
            if (filter == SegmentNavigationFilter.RemainOnCurrentSegment)
            {
                return false;
            }
            var segment = _activeTargetSegment == null ? FilterFrameworkUtilities.FindFirstSegmentContainerNode(TargetDocument.RootContainer)
                                                       : FilterFrameworkUtilities.FindNextSegmentContainerNode(_activeTargetSegment);
            while (segment != null && !IsNavigationTarget(segment, filter))
            {
                segment = FilterFrameworkUtilities.FindNextSegmentContainerNode(segment);
            }
            if (segment == null)
            {
                return false;
            }
            ActivateSegment(segment, true, false);
            return true;
        }

        /// <summary>
        /// Moves to the segment before the active one. Returns whether the active segment changed.
        /// </summary>
        public bool MoveToPreviousSegment()
        {
            if (_activeTargetSegment == null)
            {
                return false;
            }
            var segment = FilterFrameworkUtilities.FindPreviousSegmentContainerNode(_activeTargetSegment);
            if (segment == null)
            {
                return false;
            }
            ActivateSegment(segment, true, false);
            return true;
        }

        private bool IsNavigationTarget(ISegmentContainerNode segment, SegmentNavigationFilter filter)
        {
            var properties = segment.Segment.Properties;
            switch (filter)
            {
                case SegmentNavigationFilter.NextUnconfirmedSegment:
                    return !IsConfirmed(properties.ConfirmationLevel);
                case SegmentNavigationFilter.NextTranslateToFuzzySegment:
                    // Translating until the next fuzzy match stops at a segment that is neither confirmed nor a
                    // perfect match.
                    var origin = properties.TranslationOrigin;
                    return !IsConfirmed(properties.ConfirmationLevel) && (origin == null || origin.MatchPercent < 100);
                default:
                    return true;
            }
        }

        private bool IsConfirmed(ConfirmationLevel level)
        {
            return level >= _document.Descriptor.ConfirmedConfirmationLevel;
        }

        /// <summary>
        /// Segment pairs of a paragraph unit became one (merged, or the parts of a split put back together): the
        /// document tells its listeners of the pairs that went, and the active segment follows the caret's row.
        /// </summary>
        public void OnSegmentsMerged(ParagraphUnitId paragraphUnitId, SegmentId[] oldSegmentIds, SegmentId newSegmentId)
        {
            _document.OnSegmentsMerged(paragraphUnitId, oldSegmentIds);
            _autopropagater?.OnSegmentsMerged(paragraphUnitId, oldSegmentIds, newSegmentId);
            UpdateActiveSegment();
        }

        /// <summary>
        /// A segment pair of a paragraph unit was split (or a merge taken back): the document tells its listeners, and
        /// the active segment follows the caret's row.
        /// </summary>
        public void OnSegmentSplit(ParagraphUnitId paragraphUnitId, SegmentId oldSegmentId, SegmentId[] newSegmentIds)
        {
            _document.OnSegmentSplit(paragraphUnitId, oldSegmentId);
            _autopropagater?.OnSegmentSplit(paragraphUnitId, oldSegmentId, newSegmentIds);
            UpdateActiveSegment();
        }

        /// <summary>
        /// Sets the active segment pair's confirmation level as one edit (with the rest of its properties as they
        /// are) and tells the view's listeners. A confirmed segment's translation goes on to its repetitions when
        /// the user's auto-propagation settings say so, and the document is verified when the automation settings do.
        /// </summary>
        public void ChangeActiveSegmentConfirmationLevel(ConfirmationLevel confirmationLevel)
        {
            var segment = _activeTargetSegment;
            if (segment == null)
            {
                return;
            }
            var properties = (ISegmentPairProperties)segment.Segment.Properties.Clone();
            properties.ConfirmationLevel = confirmationLevel;
            _document.UpdateSegmentPairProperties(segment, properties);
            if (confirmationLevel == _document.Descriptor.ConfirmedConfirmationLevel)
            {
                Autopropagate(segment);
                ActiveSegmentConfirmed?.Invoke(this, EventArgs.Empty);
                if (_editorPreferences?.AutomationUserSettings.EnableVerificationOnSegmentConfirm == true)
                {
                    VerifySegment();
                }
            }
        }

        /// <summary>
        /// Puts the confirmed segment's translation in its repetitions (the service over the document's repetitions,
        /// made at the first confirmation), when auto-propagation is on.
        /// </summary>
        private void Autopropagate(ISegmentContainerNode segment)
        {
            var settings = _editorPreferences?.AutopropagateUserSettings;
            if (settings == null || !settings.AutopropagationEnabled || _sideBySideEditor == null)
            {
                return;
            }
            if (_autopropagateService == null)
            {
                _autopropagater = new Autopropagate.RepetitionsAutopropagationProvider(_document, settings);
                _autopropagater.Initialize();
                _document.NativeBilingualDocument.ContentChanged += NativeBilingualDocument_ContentChanged;
                var comparer = new StringPlaceablesComparer(Garletor.LanguagePlatform.Core.Tokenization.BuiltinRecognizers.RecognizeAll,
                    _document.Descriptor.TargetLanguage.CultureInfo);
                _autopropagateService = new AutopropagateService(_autopropagater, StudioPluginManager.Resolve<ITelemetryService>(), _document,
                    _document, comparer, this, _sideBySideEditor, _sideBySideEditor, _editorPreferences,
                    _loggerFactory?.CreateLogger<AutopropagateService>() ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<AutopropagateService>.Instance,
                    StudioPluginManager.Resolve<IUserSettingsService>(), StudioPluginManager.Resolve<IHelpService>(), StudioPluginManager.Resolve<Garletor.Desktop.Platform.IStudioWindow>());
            }
            _autopropagateService.AutopropagateSegment(segment, FilterFrameworkUtilities.GetContainerNodeText(segment));
        }

        /// <summary>
        /// A source segment edited is told to the repetitions' provider.
        /// </summary>
        private void NativeBilingualDocument_ContentChanged(object sender, FrameworkDocumentContentChangedEventArgs e)
        {
            if (!ReferenceEquals(e.Document, _document.NativeBilingualDocument?.Source))
            {
                return;
            }
            var segment = FilterFrameworkUtilities.FindParentSegmentContainerNode(e.AffectedRange?.From?.Node)?.Segment;
            if (segment != null)
            {
                _autopropagater?.OnSegmentSourceContentChanged(segment.ParentParagraphUnit.Properties.ParagraphUnitId, segment.Properties.Id);
            }
        }

        /// <summary>
        /// Verifies the document again (the verifiers read all of it), replacing its verification messages.
        /// </summary>
        public void VerifySegment()
        {
            _document.Verify();
        }

        /// <summary>
        /// Makes the segment the message is about the active one and selects the text the message points at.
        /// </summary>
        public void JumpToMessageLocation(IMessage message)
        {
            var from = message?.FromLocation;
            if (from?.ParagrahUnitId == null || from.SegmentId == null || TargetDocument == null)
            {
                return;
            }
            ActivateSegment(TargetDocument.GetSegment(from.ParagrahUnitId.Value, from.SegmentId.Value), true, false);
            var start = TargetDocument.GetNearestPosition(from);
            var end = message.UptoLocation == null ? null : TargetDocument.GetNearestPosition(message.UptoLocation);
            if (start != null && end != null && TargetEditControl != null)
            {
                TargetEditControl.Selection.MoveTo(new ContentRange(start, end));
            }
        }

        /// <summary>
        /// Goes to the first segment of the document.
        /// </summary>
        public void GoToHomeSegment()
        {
            var first = TargetDocument == null ? null : FilterFrameworkUtilities.FindFirstSegmentContainerNode(TargetDocument.RootContainer);
            ActivateSegment(first, true, false);
        }

        public void ScrollSourceToTargetSelection()
        {
            _sideBySideEditor?.ScrollSourceToTargetSelection();
        }

        public bool AutoUpdate
        {
            get => _sideBySideEditor == null || _sideBySideEditor.Target.AutoUpdate;
            set
            {
                if (_sideBySideEditor != null)
                {
                    _sideBySideEditor.Source.AutoUpdate = value;
                    _sideBySideEditor.Target.AutoUpdate = value;
                }
            }
        }

        public void CleanHiddenTagsInTarget(ContentRange range)
        {
            if (range != null)
            {
                TargetEditControl?.CleanHiddenTags(range);
            }
        }

        /// <summary>
        /// Moves the focus to the other side, in the row level with the active one.
        /// </summary>
        public void ToggleSourceTargetFocus()
        {
            if (_sideBySideEditor == null)
            {
                return;
            }
            var focused = _sideBySideEditor.FocusedControl;
            var other = ReferenceEquals(focused, SourceEditControl) ? TargetEditControl : SourceEditControl;
            other.Control.Focus();
        }

        /// <summary>
        /// While on, the active segment's source can be edited.
        /// </summary>
        public bool SourceEditingEnabled
        {
            get => _sideBySideEditor != null && _sideBySideEditor.SourceEditingEnabled;
            set
            {
                if (_sideBySideEditor == null || _sideBySideEditor.SourceEditingEnabled == value)
                {
                    return;
                }
                _sideBySideEditor.SourceEditingEnabled = value;
                SourceEditingToggled?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Rows

        private IRowInfo FocusedRow => TargetEditControl?.ActiveRow;

        /// <summary>
        /// Makes the focused row the active one: the caret goes to its start.
        /// </summary>
        public void ActivateCurrentRow()
        {
            var row = FocusedRow;
            if (row != null)
            {
                TargetEditControl.ActiveRow = row;
                UpdateActiveSegment();
            }
        }

        /// <summary>
        /// Selects the focused row, or clears its selection when it is selected.
        /// </summary>
        public void ChangeFocusedRowSelection()
        {
            var row = FocusedRow;
            if (row == null)
            {
                return;
            }
            if (row.Selected)
            {
                TargetEditControl.ClearRowSelection(row);
            }
            else
            {
                TargetEditControl.SelectRow(row);
            }
            SelectedRowChanged?.Invoke(this, new RowChangedEventArgs());
        }

        public void FocusNextRow()
        {
            MoveFocus(FocusedRow?.NextVisibleRow, false);
        }

        public void FocusPreviousRow()
        {
            MoveFocus(FocusedRow?.PreviousVisibleRow, false);
        }

        /// <summary>
        /// Moves the focus to the next row, adding it to the selected rows.
        /// </summary>
        public void SelectNextRow()
        {
            MoveFocus(FocusedRow?.NextVisibleRow, true);
        }

        public void SelectPreviousRow()
        {
            MoveFocus(FocusedRow?.PreviousVisibleRow, true);
        }

        private void MoveFocus(IRowInfo row, bool select)
        {
            if (row == null)
            {
                return;
            }
            if (select)
            {
                var from = FocusedRow;
                TargetEditControl.SelectRowRange(from, row);
                SelectedRowChanged?.Invoke(this, new RowChangedEventArgs());
            }
            TargetEditControl.ActiveRow = row;
            TargetEditControl.ScrollIntoView(row);
            UpdateActiveSegment();
        }

        /// <summary>
        /// Selects, in the active segment's source, the next formatting (tag pair, from its start tag to its end tag)
        /// that starts after the source selection; the first one when the selection is elsewhere.
        /// </summary>
        public void GoToNextSourceSegmentFormatting()
        {
            var pairs = SourceSegmentTagPairs(out var caret);
            SelectSourceFormatting(pairs.FirstOrDefault(pair => caret == null || new Position(pair.StartNode).IsAfter(caret)));
        }

        /// <summary>
        /// Selects, in the active segment's source, the formatting before the one the source selection starts at;
        /// the last one when the selection is elsewhere.
        /// </summary>
        public void GoToPreviousSourceSegmentFormatting()
        {
            var pairs = SourceSegmentTagPairs(out var caret);
            SelectSourceFormatting(pairs.LastOrDefault(pair => caret == null || new Position(pair.StartNode).IsBefore(caret)));
        }

        /// <summary>
        /// The tag pairs of the active source segment in document order, and where the source selection starts when it
        /// is in that segment.
        /// </summary>
        private List<ITagPairContainerNode> SourceSegmentTagPairs(out Position caret)
        {
            caret = null;
            var pairs = new List<ITagPairContainerNode>();
            var segment = ActiveSourceSegment;
            if (segment == null || SourceEditControl == null)
            {
                return pairs;
            }
            AddTagPairs(segment, pairs);
            var selection = SourceEditControl.Selection;
            if (selection.IsValid && selection.From.Node != null && selection.From.GetAncestors().Contains(segment))
            {
                var range = new ContentRange(selection);
                caret = range.IsReversed ? range.Upto : range.From;
            }
            return pairs;
        }

        private static void AddTagPairs(IAbstractContainerNode container, List<ITagPairContainerNode> pairs)
        {
            foreach (var child in container.OfType<IAbstractContainerNode>())
            {
                if (child is ITagPairContainerNode pair)
                {
                    pairs.Add(pair);
                }
                AddTagPairs(child, pairs);
            }
        }

        private void SelectSourceFormatting(ITagPairContainerNode pair)
        {
            if (pair != null)
            {
                SourceEditControl.Selection.MoveTo(new ContentRange(pair.StartNode, pair.EndNode));
            }
        }

        /// <summary>
        /// Selects every row of the document.
        /// </summary>
        public void SelectAllSegments()
        {
            var rows = TargetEditControl?.Rows;
            if (rows == null || rows.Count == 0)
            {
                return;
            }
            TargetEditControl.SelectRowRange(rows[0], rows[rows.Count - 1]);
            SelectedRowChanged?.Invoke(this, new RowChangedEventArgs { IsRangeOperation = true });
        }

        /// <summary>
        /// Replaces the active segment's target with a copy of its source, as one edit.
        /// </summary>
        public void CopySourceToTarget()
        {
            if (_activeTargetSegment == null)
            {
                return;
            }
            _document.CopySourceToTarget(_activeTargetSegment);
        }

        /// <summary>
        /// Clears the selection of every row.
        /// </summary>
        public void ClearSelectedRows()
        {
            TargetEditControl?.ClearAllRowSelections();
            AllSelectedRowsCleared?.Invoke(this, EventArgs.Empty);
        }

        public void ExtendSelectionToNextRow()
        {
            FocusedOrTarget?.ExtendSelectionToNextRow();
        }

        public void ExtendSelectionToPreviousRow()
        {
            FocusedOrTarget?.ExtendSelectionToPreviousRow();
        }

        public void DeleteToEndOfRow()
        {
            FocusedOrTarget?.DeleteToEndOfRow();
        }

        #endregion

        #region Formatting and quick tags

        /// <summary>
        /// Removes the formatting from the target selection.
        /// </summary>
        public void ClearFormattingFromTargetSelection()
        {
            TargetEditControl?.RemoveFormattingFromSelection();
        }

        /// <summary>
        /// Gives the text of the target selection the case (the change case dialog, Shift+F3), by the target language's
        /// rules, as one edit; the tags and other content in the selection stay where they are.
        /// </summary>
        public void ChangeTextCaseInTargetControl(TextCase textCase)
        {
            var target = TargetEditControl;
            if (target == null || target.Selection.IsEmpty || target.IsReadOnly)
            {
                return;
            }
            var selection = new ContentRange(target.Selection);
            var from = selection.IsReversed ? selection.Upto : selection.From;
            var upTo = selection.IsReversed ? selection.From : selection.Upto;

            // The pieces of the text nodes the selection covers, in document order.
            var pieces = new List<ContentRange>();
            AddTextPiece(pieces, from.Node as ITextNode, from.TextOffset, from.Node == upTo.Node ? upTo.TextOffset : null);
            if (from.Node != upTo.Node)
            {
                var iterator = new ContentNodeIterator(from.Node, upTo.Node);
                while (iterator.Next())
                {
                    AddTextPiece(pieces, iterator.CurrentNode as ITextNode, 0, null);
                }
                AddTextPiece(pieces, upTo.Node as ITextNode, 0, upTo.TextOffset);
            }
            if (pieces.Count == 0)
            {
                return;
            }

            var culture = _document.Descriptor?.TargetLanguage?.CultureInfo;
            var texts = pieces.Select(FilterFrameworkUtilities.GetTextFromRange).ToList();
            // The selection's text changes as a whole (a title case word may run over a tag); where the case keeps its
            // length it is shared out to the pieces again, else each piece changes by itself.
            var whole = Convert(textCase, culture, string.Concat(texts));
            var changed = new List<string>();
            if (whole.Length == texts.Sum(text => text.Length))
            {
                var start = 0;
                foreach (var text in texts)
                {
                    changed.Add(whole.Substring(start, text.Length));
                    start += text.Length;
                }
            }
            else
            {
                changed.AddRange(texts.Select(text => Convert(textCase, culture, text)));
            }

            _document.BeginCompositeCommand(StringResources.SideBySideDocumentEditingView_ChangeCase_UndoCommand);
            try
            {
                // From the last piece back, so that the pieces before keep their places.
                for (var i = pieces.Count - 1; i >= 0; i--)
                {
                    if (changed[i] != texts[i])
                    {
                        _document.ReplaceTargetRangeWithText(pieces[i], changed[i], StringResources.SideBySideDocumentEditingView_ChangeCase_UndoCommand);
                    }
                }
            }
            finally
            {
                _document.EndCompositeCommand();
            }
        }

        private static void AddTextPiece(List<ContentRange> pieces, ITextNode node, long start, long? end)
        {
            if (node == null)
            {
                return;
            }
            var upTo = end ?? node.Text.Properties.Text.Length;
            if (upTo > start)
            {
                pieces.Add(new ContentRange(new Position(node, start), new Position(node, upTo)));
            }
        }

        private static string Convert(TextCase textCase, System.Globalization.CultureInfo culture, string text)
        {
            return FilterFrameworkUtilities.ChangeToUpperTextCaseAnomolies(FilterFrameworkUtilities.ConvertTextCase(textCase, culture, text), textCase);
        }

        /// <summary>
        /// Whether the target selection holds a ghost tag side (one that has lost its partner).
        /// </summary>
        public bool IsGhostTagSelected()
        {
            var target = TargetEditControl;
            if (target == null || target.Selection == null)
            {
                return false;
            }
            var selection = new ContentRange(target.Selection);
            for (var node = selection.First.Node; node != null; node = ContentNodeIterator.GetNextContentNode(node))
            {
                if (node is IStartEndNode startEnd && startEnd.IsGhost)
                {
                    return true;
                }
                if (node == selection.Last.Node)
                {
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the ghost tag sides of the target selection back into normal ones, as one edit.
        /// </summary>
        public void RestoreSelectedGhostTags()
        {
            TargetEditControl?.RestoreGhostTagsInSelection();
        }

        /// <summary>
        /// Applies the quick tag (a tag pair round the selection, or a placeholder at the caret) in the target.
        /// </summary>
        public void ApplyQuickTagToTargetControl(Garletor.FileTypeSupport.Framework.IntegrationApi.IQuickTag quickTag)
        {
            if (quickTag == null || TargetEditControl == null)
            {
                return;
            }
            TargetEditControl.ApplyQuickTagToSelection(quickTag);
        }

        #endregion

        #region Selection and the clipboard

        private void EditControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this);
        }

        private IFrameworkEditControl FocusedOrTarget => _sideBySideEditor?.FocusedControl ?? TargetEditControl;

        public bool HasSelectedRows => TargetEditControl != null && TargetEditControl.Rows.Any(row => row.Selected);

        public bool CanCut => FocusedOrTarget != null && !FocusedOrTarget.Selection.IsEmpty && !FocusedOrTarget.IsReadOnly;

        public bool CanCopy => FocusedOrTarget != null && !FocusedOrTarget.Selection.IsEmpty;

        public bool CanPaste => FocusedOrTarget != null && !FocusedOrTarget.IsReadOnly && Clipboard.ContainsText();

        public void Cut()
        {
            (FocusedOrTarget as AbstractFrameworkEditControl)?.Cut();
        }

        public void Copy()
        {
            (FocusedOrTarget as AbstractFrameworkEditControl)?.Copy();
        }

        public void Paste()
        {
            (FocusedOrTarget as AbstractFrameworkEditControl)?.Paste();
        }

        /// <summary>
        /// Selects the whole content of the caret's row on the side that has the focus.
        /// </summary>
        public void SelectAll()
        {
            (FocusedOrTarget as AbstractFrameworkEditControl)?.SelectAll();
        }

        public void LockSelection()
        {
            TargetEditControl?.LockSelection();
        }

        public void UnlockSelection()
        {
            TargetEditControl?.UnlockSelection();
        }

        /// <summary>
        /// Whether the target selection lies in locked content.
        /// </summary>
        public bool IsSelectionLocked()
        {
            var range = ActiveTargetRange;
            return range != null && TargetEditControl.IsLockedRange(range);
        }

        /// <summary>
        /// The outline's node of the active segment: none while the document outline (its heading nodes) waits, as the
        /// csproj says.
        /// </summary>
        public IDocumentOutlineNode ActiveOutlineNode => null;

        #endregion

        #region Spelling

        /// <summary>
        /// The spelling error marks on the target side, a list a segment.
        /// </summary>
        internal SpellingErrorSegmentTextMarks SpellingErrorMarks => _spellingErrorMarks;

        private void Document_SegmentSpellingChecked(object sender, SegmentSpellingCheckedEventArgs e)
        {
            var target = _sideBySideEditor?.Target;
            if (target == null)
            {
                return;
            }
            var oldMarks = _spellingErrorMarks.GetItems(e.Segment);
            if (oldMarks != null)
            {
                foreach (var mark in oldMarks)
                {
                    target.RemoveTextMark(mark);
                }
                _spellingErrorMarks.ClearItems(e.Segment);
            }
            var color = target.EditControlDisplaySettings.SpellingUnderlineColor;
            foreach (var error in e.SpellingErrors)
            {
                var mark = new TextMark(error.Range, TextMarkLayer.Foreground, new SquigglyLinePainter { Color = color });
                _spellingErrorMarks.AddItem(e.Segment, mark);
                target.AddTextMark(mark);
            }
        }

        #endregion
    }
}
