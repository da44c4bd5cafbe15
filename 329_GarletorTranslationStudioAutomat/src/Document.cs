/*
 * Wraps an editor's translatable document so plug-ins can read and change it through segment-pair
 * objects. Reads turn the editor's target segment nodes into ApiSegmentPair objects with ToApi,
 * which takes the pair from the parent paragraph unit and finds the project file by position.
 * Writes work on a clone from Copy: the plug-in changes the clone, then WriteBack compares it with
 * the document's current pair and replaces only the properties, source or target that differ,
 * usually inside one composite command, after which Redraw repaints both edit controls. The
 * constructor subscribes to the document's content and active-view changes, and AttachView hooks
 * each new view's segment events and resets the cached selection. Display filters are evaluated
 * per target row, and the result sets row visibility in both the target and source controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudioAutomation.IntegrationApi.DisplayFilters;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors;
using IDocumentItemFactory = Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory;
using IParagraphUnitProperties = Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties;
using ISegmentPairProperties = Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// A document open in the editor, as plug-ins see it: its project and files, its segment pairs, the active segment
    /// and the selection of its side-by-side view. Changes a plug-in makes go into the editor's document, each as one
    /// step the user can undo.
    /// </summary>
    public class Document : IStudioDocument
    {
        /// <summary>
        /// Set once in the constructor; every member reads the editor document through this field.
        /// </summary>
        private readonly TranslatableDocument _document;
        /// <summary>
        /// Filled on the first read of Project that finds a project in the descriptor, and kept
        /// from then on.
        /// </summary>
        private FileBasedProject _project;
        /// <summary>
        /// The view whose events this object already handles; AttachView compares against it so
        /// each view is hooked only once.
        /// </summary>
        private SideBySideDocumentEditingView _attachedView;
        /// <summary>
        /// Built lazily by Selection and cleared whenever a different view is attached.
        /// </summary>
        private DocumentSelection _selection;
        /// <summary>
        /// The file of the active segment when the file events were last raised;
        /// OnActiveSegmentChanged compares against it.
        /// </summary>
        private ProjectFile _lastActiveFile;
        /// <summary>
        /// The filter last applied by ApplyFilterOnSegments; null after a null filter is applied.
        /// </summary>
        private IDisplayFilter _displayFilter;

        /// <summary>
        /// Subscribes to content changes first, then attaches the current view, which may still be
        /// null. Every later active-view change attaches again.
        /// </summary>
        internal Document(TranslatableDocument document)
        {
            _document = document;
            _document.ContentChanged += OnContentChanged;
            AttachView();
            // The handler ignores its argument and reads the view again through EditingView.
            _document.ActiveViewChanged += d => AttachView();
        }

        public event EventHandler SegmentsConfirmationLevelChanged;

        public event EventHandler SegmentsTranslationOriginChanged;

        public event EventHandler ActiveSegmentContentIsReady;

        public event EventHandler ActiveSegmentChanged;

        public event EventHandler ActiveFileChanged;

        public event EventHandler ActiveFilePropertiesChanged;

        public event EventHandler<DocumentContentEventArgs> ContentChanged;

        public event EventHandler<DocumentFilterEventArgs> DocumentFilterChanged;

        public event EventHandler SegmentTranslated;

        /// <summary>
        /// The editor's document this one shows to plug-ins.
        /// </summary>
        internal TranslatableDocument TranslatableDocument => _document;

        /// <summary>
        /// Stays null while the descriptor has no project; after that, the same FileBasedProject is
        /// returned on every read.
        /// </summary>
        public FileBasedProject Project
        {
            get
            {
                var project = _document.Descriptor.Project;
                if (_project == null && project != null)
                {
                    // The project is opened from its project file path, so it is a separate object
                    // from the descriptor's own project.
                    _project = new FileBasedProject(project.ProjectFilePath);
                }
                return _project;
            }
        }

        /// <summary>
        /// Empty when there is no project. Otherwise each translatable file's Guid is looked up in
        /// the project, and files the project does not return are dropped.
        /// </summary>
        public IEnumerable<ProjectFile> Files
        {
            get
            {
                var project = Project;
                if (project == null)
                {
                    return Enumerable.Empty<ProjectFile>();
                }
                return _document.Descriptor.TranslatableFiles.Select(file => project.GetFile(file.Guid)).Where(file => file != null).ToList();
            }
        }

        /// <summary>
        /// Only Review and SignOff have their own modes; every other workflow stage maps to
        /// Translation.
        /// </summary>
        public EditingMode Mode
        {
            get
            {
                switch (_document.Descriptor.WorkflowStage)
                {
                    case Garletor.ProjectApi.WorkflowStage.Review:
                        return EditingMode.Review;
                    case Garletor.ProjectApi.WorkflowStage.SignOff:
                        return EditingMode.SignOff;
                    default:
                        return EditingMode.Translation;
                }
            }
        }

        /// <summary>
        /// Comes from ItemFactory, so both belong to the same factory instance.
        /// </summary>
        public IPropertiesFactory PropertiesFactory => ItemFactory.PropertiesFactory;

        /// <summary>
        /// Each Document creates its own item factory when it is constructed.
        /// </summary>
        public IDocumentItemFactory ItemFactory { get; } = new Garletor.FileTypeSupport.Framework.Bilingual.DocumentItemFactory();

        /// <summary>
        /// Null when there is no view or no active segment, because FileOf returns null on a null
        /// node.
        /// </summary>
        public ProjectFile ActiveFile => FileOf(View?.ActiveTargetSegment);

        /// <summary>
        /// The file container is found by walking up from the active target segment; null when no
        /// segment is active.
        /// </summary>
        public IFileProperties ActiveFileProperties => FileContainerOf(View?.ActiveTargetSegment)?.FileProperties;

        public ISegmentPair ActiveSegmentPair => GetActiveSegmentPair();

        /// <summary>
        /// Only checks that a provider is present; nothing is searched here.
        /// </summary>
        public bool IsTranslationProviderAvailable => _document.EditorTranslationProvider != null;

        public IDisplayFilter DisplayFilter => _displayFilter;

        /// <summary>
        /// The selection of the document's side-by-side view; null until the document is loaded into its view.
        /// </summary>
        public DocumentSelection Selection
        {
            get
            {
                // The selection is created only when a view is attached and the native bilingual
                // document exists; before that this returns null.
                if (_selection == null && _attachedView != null && _document.NativeBilingualDocument != null)
                {
                    _selection = new DocumentSelection(_document, _attachedView);
                }
                return _selection;
            }
        }

        public FocusedDocumentContent FocusedDocumentContent
        {
            get
            {
                var view = View;
                // Source is checked first, so if both controls report focus, the answer is Source.
                if (view?.SourceEditControl != null && view.SourceEditControl.Focused)
                {
                    return FocusedDocumentContent.Source;
                }
                if (view?.TargetEditControl != null && view.TargetEditControl.Focused)
                {
                    return FocusedDocumentContent.Target;
                }
                return FocusedDocumentContent.None;
            }
        }

        /// <summary>
        /// A new list of new pair objects is built on every read, in the order of the document's
        /// target segments.
        /// </summary>
        public IEnumerable<ISegmentPair> SegmentPairs => _document.TargetSegments.Select(ToApi).ToList();

        /// <summary>
        /// Uses the target control's rows that are segments and not hidden. Without a view or rows
        /// it falls back to all pairs, so the filtered count then equals the total.
        /// </summary>
        public IEnumerable<ISegmentPair> FilteredSegmentPairs
        {
            get
            {
                var rows = View?.TargetEditControl?.Rows;
                if (rows == null)
                {
                    return SegmentPairs;
                }
                return rows.Where(row => row.IsSegment && !row.Hidden && row.SegmentContainer != null).Select(row => ToApi(row.SegmentContainer)).ToList();
            }
        }

        /// <summary>
        /// Counts target nodes directly, without building pair objects.
        /// </summary>
        public int TotalSegmentPairsCount => _document.TargetSegments.Count();

        /// <summary>
        /// Builds the whole filtered list just to count it.
        /// </summary>
        public int FilteredSegmentPairsCount => FilteredSegmentPairs.Count();

        public bool IsDirty => _document.IsDirty;

        /// <summary>
        /// Empty when there is no view. When no segment row is selected, the active pair stands in
        /// for the selection, so one cursor position gives a list of one.
        /// </summary>
        public IEnumerable<ISegmentPair> GetSelectedSegmentPairs()
        {
            var rows = View?.TargetEditControl?.Rows;
            if (rows == null)
            {
                return Enumerable.Empty<ISegmentPair>();
            }
            var selected = rows.Where(row => row.Selected && row.IsSegment && row.SegmentContainer != null).Select(row => ToApi(row.SegmentContainer)).ToList();
            if (selected.Count == 0 && ActiveSegmentPair != null)
            {
                selected.Add(ActiveSegmentPair);
            }
            return selected;
        }

        #region Comments

        /// <summary>
        /// Only the target is searched; comments inside nested markers are found too, because
        /// Markers recurses.
        /// </summary>
        public IEnumerable<IComment> GetCommentsFromSegment(ISegmentPair segmentPair)
        {
            var comments = new List<IComment>();
            CollectComments(segmentPair.Target, comments);
            return comments;
        }

        /// <summary>
        /// The new comment marker wraps the whole target. Every item moves into the marker, and the
        /// marker becomes the target's only top-level item. The author is the current OS user name.
        /// </summary>
        public void AddCommentOnSegment(ISegmentPair segmentPair, string text, Severity severity)
        {
            EditTarget(segmentPair, PluginResources.Document_UpdateSegmentPair_OperationName, target =>
            {
                var comments = PropertiesFactory.CreateCommentProperties();
                comments.Add(PropertiesFactory.CreateComment(text, Environment.UserName, severity));
                var marker = ItemFactory.CreateCommentMarker(comments);
                // The items are listed first because each one is taken out of the target inside
                // the loop.
                foreach (var item in target.ToList())
                {
                    item.RemoveFromParent();
                    marker.Add(item);
                }
                target.Add(marker);
            });
        }

        public void AddCommentOnTargetSelection(string text, Severity severity)
        {
            // The comment is given to the segment the target selection is in.
            var segmentPair = GetActiveSegmentPair();
            // Nothing happens when no segment is active.
            if (segmentPair != null)
            {
                AddCommentOnSegment(segmentPair, text, severity);
            }
        }

        /// <summary>
        /// Comments are matched by SameComment. Within each marker only the first match changes,
        /// but every marker holding an equal comment gets its own match updated.
        /// </summary>
        public void UpdateCommentOnSegment(ISegmentPair segmentPair, IComment commentToUpdate, string text, Severity severity)
        {
            EditTarget(segmentPair, PluginResources.Document_UpdateSegmentPair_OperationName, target =>
            {
                foreach (var marker in CommentMarkers(target))
                {
                    var comment = marker.Comments.Comments.FirstOrDefault(c => SameComment(c, commentToUpdate));
                    if (comment != null)
                    {
                        comment.Text = text;
                        comment.Severity = severity;
                    }
                }
            });
        }

        public void DeleteCommentOnSegment(ISegmentPair segmentPair, IComment commentToDelete)
        {
            // Removes every comment in the target equal to the given one; markers left without
            // comments are unwrapped by DeleteComments.
            EditTarget(segmentPair, PluginResources.Document_UpdateSegmentPair_OperationName, target => DeleteComments(target, comment => SameComment(comment, commentToDelete)));
        }

        public void DeleteAllCommentsOnSegment(ISegmentPair segmentPair)
        {
            EditTarget(segmentPair, PluginResources.Document_UpdateSegmentPair_OperationName, target => DeleteComments(target, comment => true));
        }

        /// <summary>
        /// Each pair with comments is copied, cleared and written back on its own. No composite
        /// command is opened, no Redraw runs, and none of this class's events is raised.
        /// </summary>
        public void DeleteAllCommentsWithoutNotification()
        {
            var withComments = _document.TargetSegments.Select(ToApi).Where(pair => GetCommentsFromSegment(pair).Any()).ToList();
            foreach (var segmentPair in withComments)
            {
                var copy = Copy(segmentPair);
                DeleteComments(copy.Target, comment => true);
                WriteBack(copy, false);
            }
        }

        #endregion Comments

        #region Segments

        public void ChangeConfirmationLevelOnSegment(ISegmentPair segmentPair, ConfirmationLevel newConfirmationLevel)
        {
            // Properties are cloned so the pair passed in is not changed.
            var properties = (ISegmentPairProperties)segmentPair.Properties.Clone();
            properties.ConfirmationLevel = newConfirmationLevel;
            UpdateSegmentPairProperties(segmentPair, properties);
            // Raised even when the segment was not found, because UpdateSegmentPairProperties then
            // does nothing.
            SegmentsConfirmationLevelChanged.Raise(this);
        }

        public void ChangeTranslationOriginOnSegment(ISegmentPair segmentPair, string originType)
        {
            var properties = (ISegmentPairProperties)segmentPair.Properties.Clone();
            if (properties.TranslationOrigin == null)
            {
                // A pair without a translation origin gets a new one before its origin type is
                // set.
                properties.TranslationOrigin = ItemFactory.CreateTranslationOrigin();
            }
            properties.TranslationOrigin.OriginType = originType;
            UpdateSegmentPairProperties(segmentPair, properties);
            SegmentsTranslationOriginChanged.Raise(this);
        }

        #endregion Segments

        #region Getters / Setters

        /// <summary>
        /// Each call builds a new pair object; null without a view or without an active segment.
        /// </summary>
        public ISegmentPair GetActiveSegmentPair()
        {
            var active = View?.ActiveTargetSegment;
            return active == null ? null : ToApi(active);
        }

        public ISegmentPair GetSegmentPair(int rowNumber)
        {
            var rows = View?.TargetEditControl?.Rows;
            // rowNumber is a zero-based index into all target rows, including hidden and
            // non-segment rows. With 5 rows, 5 or -1 gives null, and so does a row without a
            // segment container.
            if (rows == null || rowNumber < 0 || rowNumber >= rows.Count || rows[rowNumber].SegmentContainer == null)
            {
                return null;
            }
            return ToApi(rows[rowNumber].SegmentContainer);
        }

        public ISegmentPair GetSegmentPair(string paragraphUnitId, string segmentId)
        {
            // Null when the ids match no segment or the native bilingual document is missing.
            var node = FindTarget(paragraphUnitId, segmentId);
            return node == null ? null : ToApi(node);
        }

        public bool SetActiveSegmentPair(ProjectFile projectFile, string segmentNumber, bool setFocusOnSegment = false)
        {
            // Takes the first segment whose id equals segmentNumber and whose file has the same Id
            // as projectFile, so the same number in another file is skipped.
            var node = _document.TargetSegments.FirstOrDefault(segment =>
                segment.Segment.Properties.Id.Id == segmentNumber && Equals(FileOf(segment)?.Id, projectFile.Id));
            if (node == null || View == null)
            {
                return false;
            }
            View.ActivateSegment(node, setFocusOnSegment, false);
            return true;
        }

        public bool SetActiveSegmentPair(string paragraphId, string segmentNumber, bool setFocusOnSegment = false)
        {
            // Returns false without a view; otherwise GoToSegmentNumber decides the result.
            return View != null && View.GoToSegmentNumber(paragraphId, segmentNumber, setFocusOnSegment, false);
        }

        public bool SelectedSegmentsContainRevisions()
        {
            // Looks at revision markers in both source and target, nested markers included, of the
            // selected pairs or of the active pair when nothing is selected.
            return GetSelectedSegmentPairs().Any(pair => Markers<IRevisionMarker>(pair.Source).Any() || Markers<IRevisionMarker>(pair.Target).Any());
        }

        #endregion Getters / Setters

        #region Processing segment pairs

        public void ProcessSegmentPairs(string processingName, Action<ISegmentPair, CancelEventArgs> process)
        {
            // The whole run is one composite command. The segment list is taken once, before the
            // first change.
            _document.BeginCompositeCommand(processingName);
            try
            {
                foreach (var segmentPair in SegmentPairs)
                {
                    var cancel = new CancelEventArgs();
                    var copy = Copy(segmentPair);
                    // The plug-in changes a copy. If it sets Cancel, the loop stops and that copy
                    // is dropped, while pairs written earlier stay in the document.
                    process(copy, cancel);
                    if (cancel.Cancel)
                    {
                        break;
                    }
                    WriteBack(copy, false);
                }
            }
            finally
            {
                // Closed in finally, so an exception from process still ends the command. Redraw
                // then runs only when the loop finishes without throwing.
                _document.EndCompositeCommand();
            }
            Redraw();
        }

        public void ProcessSegmentPair(ISegmentPair segmentPair, string processingName, Action<ISegmentPair, CancelEventArgs> process)
        {
            // The copy is processed before any command opens, so a cancelled or throwing process
            // writes nothing and opens no command.
            var cancel = new CancelEventArgs();
            var copy = Copy(segmentPair);
            process(copy, cancel);
            if (!cancel.Cancel)
            {
                _document.BeginCompositeCommand(processingName);
                try
                {
                    WriteBack(copy, false);
                }
                finally
                {
                    _document.EndCompositeCommand();
                }
                Redraw();
            }
        }

        /// <summary>
        /// Puts the text of the best result the document's translation search cascade gives for the active segment's
        /// source into its target, as one edit; nothing happens without a provider or a result. The text goes in
        /// without tags: the editor's own translation of a segment (its Translation folder) waits in 319.
        /// </summary>
        public void TryTranslateActiveSegment()
        {
            var view = View;
            var provider = _document.EditorTranslationProvider;
            var active = view?.ActiveTargetSegment;
            if (provider == null || active == null)
            {
                return;
            }
            var descriptor = _document.Descriptor;
            var source = view.ActiveSourceSegment;
            if (source == null)
            {
                return;
            }
            // The active source segment is converted for the search using the document's source
            // language.
            var linguaSource = Garletor.LanguagePlatform.TranslationMemoryTools.TUConverter.BuildLinguaSegment(descriptor.SourceLanguage.CultureInfo, source.Segment, true, false, false);
            // The search asks for at most one result. A missing cascade gives null results, and
            // the method then returns without a change.
            var results = provider.TranslationSearchCascade?.SearchSegment(new Garletor.LanguagePlatform.TranslationMemory.SearchSettings { MaxResults = 1 }, linguaSource);
            var best = results?.FirstOrDefault();
            var translation = best?.MemoryTranslationUnit?.TargetSegment?.ToPlain();
            if (string.IsNullOrEmpty(translation))
            {
                return;
            }
            // The range covers the whole active target segment, which is replaced by the text as
            // one named operation.
            var range = StudioPluginManager.Resolve<ISegmentContainerNodeOperations>().GetSegmentRange(active, false, false);
            _document.ReplaceTargetRangeWithText(range, translation, PluginResources.Document_UpdateSegmentPair_OperationName);
            // Raised only after a replacement took place.
            SegmentTranslated.Raise(this);
        }

        #endregion Processing segment pairs

        #region Additional methods

        public IEnumerable<ISegmentPair> GetSegmentPairsFromParagraph(ParagraphUnitId paragraphId)
        {
            // Every target segment is compared by paragraph unit id, so the result keeps document
            // order.
            return _document.TargetSegments.Where(node => node.Segment.ParentParagraphUnit.Properties.ParagraphUnitId.Equals(paragraphId)).Select(ToApi).ToList();
        }

        public void UpdateParagraphUnitProperties(IParagraphUnitProperties paragraphUnitProperties)
        {
            // Goes straight to the native document: no composite command and no redraw.
            _document.NativeBilingualDocument.UpdateParagraphUnitProperties(paragraphUnitProperties);
        }

        public void UpdateSegmentPairProperties(ISegmentPair segmentPair, ISegmentPairProperties segmentPairProperties)
        {
            // When the pair is not found, nothing is written and no redraw happens.
            var node = FindTarget(segmentPair);
            if (node != null)
            {
                _document.UpdateSegmentPairProperties(node, segmentPairProperties);
                Redraw();
            }
        }

        public void UpdateSegmentPair(ISegmentPair segmentPair)
        {
            // Written as its own undo step; only the properties, source or target that differ from
            // the document are replaced.
            WriteBack(segmentPair, true);
            Redraw();
        }

        public void ApplyFilterOnSegments(IDisplayFilter filter)
        {
            var view = View;
            // Without a view this returns before storing the filter, so DisplayFilter keeps its
            // old value.
            if (view?.TargetEditControl == null)
            {
                return;
            }
            _displayFilter = filter;
            var shown = new HashSet<ISegmentContainerNode>();
            foreach (var row in view.TargetEditControl.Rows.Where(row => row.IsSegment && row.SegmentContainer != null))
            {
                var segmentPair = ToApi(row.SegmentContainer);
                // ContainsRevisions looks at source and target, while ContainsTrackChanges looks
                // only at target revision markers.
                var rowInfo = new DisplayFilterRowInfo
                {
                    SegmentPair = segmentPair,
                    IsSegment = true,
                    ContainsRevisions = Markers<IRevisionMarker>(segmentPair.Source).Any() || Markers<IRevisionMarker>(segmentPair.Target).Any(),
                    ContainsTrackChanges = Markers<IRevisionMarker>(segmentPair.Target).Any()
                };
                // A null filter shows every segment row.
                if (filter == null || filter.EvaluateRow(rowInfo))
                {
                    shown.Add(row.SegmentContainer);
                }
            }
            // Target rows without a segment container are hidden whenever a filter is set. Source
            // rows are shown when the matching target segment passed.
            view.TargetEditControl.SetRowsVisibility(row => filter == null || (row.SegmentContainer != null && shown.Contains(row.SegmentContainer)));
            view.SourceEditControl.SetRowsVisibility(row => filter == null || (row.SegmentContainer != null && shown.Contains(TargetOf(row.SegmentContainer))));
            // The counts are read after visibility has been set, so the filtered count comes from
            // the rows' Hidden flags at that moment.
            DocumentFilterChanged.Raise(this, new DocumentFilterEventArgs
            {
                DisplayFilter = filter,
                FilteredSegmentPairsCount = FilteredSegmentPairsCount,
                TotalSegmentPairsCount = TotalSegmentPairsCount
            });
        }

        public void AcceptAllTrackedChanges(ConfirmationLevel newConfirmationLevel)
        {
            // Tracking is switched off for the edits and restored in finally, even when an edit
            // throws.
            var tracking = new TrackChangesState(_document);
            tracking.TurnOffTracking();
            _document.BeginCompositeCommand(PluginResources.Document_UpdateSegmentPair_OperationName);
            try
            {
                // Only pairs with revision markers in the target are listed, before any change.
                // Each gets its revisions accepted and the new confirmation level.
                foreach (var segmentPair in SegmentPairs.Where(pair => Markers<IRevisionMarker>(pair.Target).Any()).ToList())
                {
                    var copy = Copy(segmentPair);
                    AcceptRevisions(copy.Target);
                    copy.Properties.ConfirmationLevel = newConfirmationLevel;
                    WriteBack(copy, false);
                }
            }
            finally
            {
                _document.EndCompositeCommand();
                tracking.RevertTrackingToOriginalState();
            }
            SegmentsConfirmationLevelChanged.Raise(this);
        }

        public IParagraphUnit GetParentParagraphUnit(ISegmentPair segmentPair)
        {
            // Null when the pair cannot be found in the document.
            return FindTarget(segmentPair)?.Segment.ParentParagraphUnit;
        }

        public bool FindTextInSegment(string segmentNumber, string text, bool highlightText, bool searchInSource)
        {
            // Takes the first target with this segment id in any file, so a number used in several
            // files finds the earliest one.
            var target = _document.TargetSegments.FirstOrDefault(node => node.Segment.Properties.Id.Id == segmentNumber);
            if (target == null)
            {
                return false;
            }
            var node = searchInSource ? SourceOf(target) : target;
            // The text of the segment's items is concatenated and searched ignoring case in the
            // current culture. An empty text counts as found, because IndexOf of an empty string
            // returns 0.
            var found = node != null && string.Concat(node.Segment.Select(item => item.ToString())).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            if (found && highlightText && View != null)
            {
                // Highlighting activates the target node; focus goes to the target only when the
                // search was in the target.
                View.ActivateSegment(target, !searchInSource, true);
            }
            return found;
        }

        #endregion Additional methods

        #region Private

        /// <summary>
        /// The document's current editing view; may be null before the document is shown.
        /// </summary>
        private SideBySideDocumentEditingView View => _document.EditingView;

        private void Redraw()
        {
            // Both edit controls are repainted; nothing happens without a side-by-side editor.
            var editor = View?.SideBySideEditor;
            if (editor != null)
            {
                ((IEditControl)editor.Source).Redraw();
                ((IEditControl)editor.Target).Redraw();
            }
        }

        private void AttachView()
        {
            var view = View;
            // A null view or the view already attached is skipped, so handlers are not added twice
            // to the same view.
            if (view == null || ReferenceEquals(view, _attachedView))
            {
                return;
            }
            _attachedView = view;
            // The cached selection belonged to the old view, so it is rebuilt on the next read of
            // Selection.
            _selection = null;
            view.ActiveSegmentChanged += OnActiveSegmentChanged;
            // Confirming the active segment is reported as a change of confirmation level.
            view.ActiveSegmentConfirmed += (sender, e) => SegmentsConfirmationLevelChanged.Raise(this);
        }

        private void OnActiveSegmentChanged(object sender, EventArgs e)
        {
            // Both events are raised together on every active segment change.
            ActiveSegmentChanged.Raise(this);
            ActiveSegmentContentIsReady.Raise(this);
            var activeFile = ActiveFile;
            // Files are compared by reference and then by Id. Moving within file A raises nothing;
            // moving to file B raises both file events. Moving from A to a segment without a file
            // gives null against A, so the events are raised and the stored file becomes null.
            if (!ReferenceEquals(activeFile, _lastActiveFile) && !Equals(activeFile?.Id, _lastActiveFile?.Id))
            {
                _lastActiveFile = activeFile;
                ActiveFileChanged.Raise(this);
                ActiveFilePropertiesChanged.Raise(this);
            }
        }

        private void OnContentChanged(Garletor.TranslationStudio.Api.Editor.IDocument document)
        {
            var active = View?.ActiveTargetSegment;
            // The changed list holds the active target segment, or is empty when none is active.
            var changed = active == null ? new List<ISegmentContainerNode>() : new List<ISegmentContainerNode> { active };
            ContentChanged.Raise(this, new DocumentContentEventArgs(this, changed));
        }

        private ISegmentPair ToApi(ISegmentContainerNode target)
        {
            var paragraphUnit = target.Segment.ParentParagraphUnit;
            // The pair comes from the parent paragraph unit by the target's segment id, together
            // with the file found by FileOf.
            return new ApiSegmentPair(paragraphUnit.GetSegmentPair(target.Segment.Properties.Id), paragraphUnit, FileOf(target));
        }

        private ISegmentContainerNode FindTarget(ISegmentPair segmentPair)
        {
            // An ApiSegmentPair carries its paragraph unit; any other pair is traced through its
            // target's parent paragraph unit.
            var paragraphUnit = segmentPair is ApiSegmentPair api ? api.ParagraphUnit : segmentPair.Target.ParentParagraphUnit;
            return paragraphUnit == null ? null : FindTarget(paragraphUnit.Properties.ParagraphUnitId.Id, segmentPair.Properties.Id.Id);
        }

        private ISegmentContainerNode FindTarget(string paragraphUnitId, string segmentId)
        {
            // Null when the native bilingual document is missing or the ids match nothing.
            return _document.NativeBilingualDocument?.Target.GetSegment(new ParagraphUnitId(paragraphUnitId), new SegmentId(segmentId));
        }

        private ISegmentContainerNode SourceOf(ISegmentContainerNode target)
        {
            // The source node has the same paragraph unit id and segment id as the target node.
            return _document.NativeBilingualDocument.Source.GetSegment(target.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, target.Segment.Properties.Id);
        }

        private ISegmentContainerNode TargetOf(ISegmentContainerNode source)
        {
            return _document.NativeBilingualDocument.Target.GetSegment(source.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, source.Segment.Properties.Id);
        }

        private static IFileContainerNode FileContainerOf(INode node)
        {
            var parent = node?.Parent;
            // The walk starts at the node's parent and climbs until a file container or the root;
            // null when none is found.
            while (parent != null && !(parent is IFileContainerNode))
            {
                parent = parent.Parent;
            }
            return parent as IFileContainerNode;
        }

        private ProjectFile FileOf(ISegmentContainerNode node)
        {
            var file = FileContainerOf(node);
            if (file == null)
            {
                return null;
            }
            // The container's position among the root's file containers picks the descriptor's
            // translatable file at the same position. Index 1, the second container, gives
            // TranslatableFiles[1], so both lists must be in the same order.
            var files = _document.NativeBilingualDocument.Target.RootContainer.OfType<IFileContainerNode>().ToList();
            var index = files.IndexOf(file);
            var translatableFiles = _document.Descriptor.TranslatableFiles;
            // Null when the position falls outside the translatable files or there is no project.
            if (index < 0 || index >= translatableFiles.Length || Project == null)
            {
                return null;
            }
            return Project.GetFile(translatableFiles[index].Guid);
        }

        /// <summary>
        /// A copy of the segment pair that a plug-in may change; <see cref="WriteBack"/> puts it into the document.
        /// </summary>
        private ApiSegmentPair Copy(ISegmentPair segmentPair)
        {
            // Source, target and properties are cloned. The paragraph unit and project file are
            // carried along so FindTarget can locate the original later.
            var api = segmentPair as ApiSegmentPair;
            var paragraphUnit = api?.ParagraphUnit ?? segmentPair.Target.ParentParagraphUnit;
            return new ApiSegmentPair((ISegment)segmentPair.Source.Clone(), (ISegment)segmentPair.Target.Clone(),
                (ISegmentPairProperties)segmentPair.Properties.Clone(), paragraphUnit, api?.GetProjectFile());
        }

        private void EditTarget(ISegmentPair segmentPair, string operationName, Action<ISegment> edit)
        {
            // The edit runs on the copy before the command opens, so an exception in it leaves the
            // document unchanged.
            var copy = Copy(segmentPair);
            edit(copy.Target);
            _document.BeginCompositeCommand(operationName);
            try
            {
                WriteBack(copy, false);
            }
            finally
            {
                _document.EndCompositeCommand();
            }
            Redraw();
        }

        /// <summary>
        /// Writes the pair's properties and the content of its source and target that differ from the document's into
        /// the document; in one undo step of its own when <paramref name="ownStep"/>.
        /// </summary>
        private void WriteBack(ISegmentPair segmentPair, bool ownStep)
        {
            // A pair that cannot be found is dropped silently.
            var target = FindTarget(segmentPair);
            if (target == null)
            {
                return;
            }
            var source = SourceOf(target);
            var current = target.Segment.ParentParagraphUnit.GetSegmentPair(target.Segment.Properties.Id);
            if (ownStep)
            {
                _document.BeginCompositeCommand(PluginResources.Document_UpdateSegmentPair_OperationName);
            }
            try
            {
                // Properties are replaced as a whole when they differ, and before any content is
                // replaced.
                if (!current.Properties.Equals(segmentPair.Properties))
                {
                    _document.UpdateSegmentPairProperties(target, segmentPair.Properties);
                }
                if (!SameContent(current.Source, segmentPair.Source))
                {
                    ReplaceContent(_document.NativeBilingualDocument.Source, source, segmentPair.Source);
                }
                // Source and target are each replaced only when their items differ, so an
                // unchanged side causes no edit.
                if (!SameContent(current.Target, segmentPair.Target))
                {
                    ReplaceContent(_document.NativeBilingualDocument.Target, target, segmentPair.Target);
                }
            }
            finally
            {
                if (ownStep)
                {
                    _document.EndCompositeCommand();
                }
            }
        }

        private static bool SameContent(ISegment first, ISegment second)
        {
            // Pairs must have the same count and equal items at each index. Items [a, tag] against
            // [a] differ on count alone.
            return first.Count == second.Count && !first.Where((item, i) => !item.Equals(second[i])).Any();
        }

        private static void ReplaceContent(IFrameworkDocument frameworkDocument, ISegmentContainerNode segmentContainer, ISegment newSegment)
        {
            // The range covers the whole segment; an invalid range throws
            // InvalidOperationException before anything is changed.
            var range = StudioPluginManager.Resolve<ISegmentContainerNodeOperations>().GetSegmentRange(segmentContainer, false, false);
            if (!range.IsValid)
            {
                throw new InvalidOperationException(PluginResources.RangeIsInvalid);
            }
            using (var fragment = frameworkDocument.CreateDocumentFragment())
            {
                foreach (var item in newSegment)
                {
                    // Each item of the new segment becomes a node made by the fragment's node
                    // factory.
                    fragment.Add(fragment.NodeFactory.CreateNode(item));
                }
                // The active range must be moved to the segment before Replace, which replaces the
                // active range with the fragment.
                frameworkDocument.MoveActiveRange(range);
                frameworkDocument.Replace(fragment);
            }
        }

        private static IEnumerable<T> Markers<T>(IAbstractMarkupDataContainer container) where T : class
        {
            // Walks depth-first. A marker that is also a container is yielded before the markers
            // nested in it; results are produced lazily.
            foreach (var item in container)
            {
                if (item is T marker)
                {
                    yield return marker;
                }
                if (item is IAbstractMarkupDataContainer inner)
                {
                    foreach (var innerMarker in Markers<T>(inner))
                    {
                        yield return innerMarker;
                    }
                }
            }
        }

        private static IEnumerable<ICommentMarker> CommentMarkers(IAbstractMarkupDataContainer container)
        {
            // Listed eagerly so callers can change the tree while they loop.
            return Markers<ICommentMarker>(container).ToList();
        }

        private static void CollectComments(IAbstractMarkupDataContainer container, List<IComment> comments)
        {
            foreach (var marker in CommentMarkers(container))
            {
                comments.AddRange(marker.Comments.Comments);
            }
        }

        private static bool SameComment(IComment first, IComment second)
        {
            // Two separate comments with equal text, author, date and severity count as the same
            // comment.
            return first.Text == second.Text && first.Author == second.Author && first.Date == second.Date && first.Severity == second.Severity;
        }

        /// <summary>
        /// Takes the comments out of the markers; a marker left without comments gives its content to its container.
        /// </summary>
        private static void DeleteComments(IAbstractMarkupDataContainer container, Func<IComment, bool> delete)
        {
            // Outer markers come before inner ones. Unwrapping moves a marker's content, nested
            // markers included, into its container.
            foreach (var marker in CommentMarkers(container))
            {
                foreach (var comment in marker.Comments.Comments.Where(delete).ToList())
                {
                    marker.Comments.Delete(comment);
                }
                if (marker.Comments.Count == 0)
                {
                    Unwrap(marker);
                }
            }
        }

        /// <summary>
        /// Accepts the revisions in the container: an insertion keeps its content, a deletion goes with its content.
        /// </summary>
        private static void AcceptRevisions(IAbstractMarkupDataContainer container)
        {
            // The list is taken before any marker is removed. Delete revisions are removed with
            // their content; every other type is unwrapped.
            foreach (var revision in Markers<IRevisionMarker>(container).ToList())
            {
                if (revision.Properties.RevisionType == RevisionType.Delete)
                {
                    revision.RemoveFromParent();
                }
                else
                {
                    Unwrap(revision);
                }
            }
        }

        private static void Unwrap(IAbstractMarkupData marker)
        {
            var parent = marker.Parent;
            var index = marker.IndexInParent;
            // Children are listed before the marker is removed. Inserting them from the marker's
            // old index keeps their order: a marker at index 2 holding X and Y leaves X at 2 and Y
            // at 3.
            var content = ((IAbstractMarkupDataContainer)marker).ToList();
            marker.RemoveFromParent();
            foreach (var item in content)
            {
                item.RemoveFromParent();
                parent.Insert(index++, item);
            }
        }

        #endregion Private
    }
}
