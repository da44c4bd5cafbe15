using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.Comments;
using Garletor.TranslationStudio.Editor.Messages;
using Garletor.TranslationStudio.Editor.SpellChecker;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.Verification.Api;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// A bilingual document open in the editor: the content of its files, read through the file type manager into
    /// the editor's bilingual document and written back to the files when saved, its views (the side-by-side
    /// editing view), its undo history and the on-the-fly spell checking of its target segments.
    /// </summary>
    public class TranslatableDocument : ITranslatableDocument, IEditableWithUndoBuffer, ITranslatableDocumentWithAutopropagation, IDisposable
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _log;
        private readonly ITranslatableDocumentDescriptor _descriptor;
        private readonly IInternalEditor _editor;
        private readonly IEditorService _editorService;
        private readonly IEditorPreferences _editorPreferences;
        private readonly ISpellCheckerProvider _spellCheckerProvider;
        private readonly List<IDocumentViewReference> _views = new List<IDocumentViewReference>();
        private IDocumentViewReference _activeView;
        private IBilingualDocument _nativeBilingualDocument;
        private OnTheFlySpellChecker _onTheFlySpellChecker;
        private bool _isDirtyAtLastSave;

        public TranslatableDocument(ITranslatableDocumentDescriptor descriptor, IInternalEditor editor, IEditorService editorService,
            IEditorPreferences editorPreferences, ISpellCheckerProvider spellCheckerProvider, ILoggerFactory loggerFactory)
        {
            _descriptor = descriptor ?? throw new ArgumentNullException(nameof(descriptor));
            _editor = editor;
            _editorService = editorService;
            _editorPreferences = editorPreferences;
            _spellCheckerProvider = spellCheckerProvider;
            _loggerFactory = loggerFactory;
            _log = loggerFactory?.CreateLogger<TranslatableDocument>();
            LoadStatus = JobStatus.None;

            var editingView = new SideBySideDocumentEditingView(this, editorPreferences, loggerFactory);
            _views.Add(editingView);
            _activeView = editingView;
            TermbaseProvider = new Terminology.EditorTermbaseProvider(this, _log);
        }

        #region Events

        public event DocumentEventHandler Loaded;
        public event DocumentErrorEventHandler LoadFailed;
        public event DocumentEventHandler LoadCancelled;
        public event DocumentCancelEventHandler Saving;
        public event DocumentEventHandler Saved;
        public event DocumentErrorEventHandler SaveFailed;
        public event DocumentCancelEventHandler Closing;
        public event DocumentEventHandler Closed;
        public event DocumentEventHandler TitleChanged;
        public event DocumentEventHandler ContentChanged;
        public event InternalDocumentViewCancelEventHandler ActiveViewChanging;
        public event InternalDocumentEventHandler ActiveViewChanged;
        public event DocumentWithUndoBufferEventHandler UndoBufferChanged;
        public event DocumentEventHandler QuickTagsChanged;

        /// <summary>
        /// A segment's spelling was checked on the fly; raised on the thread the document was loaded on.
        /// </summary>
        public event EventHandler<SegmentSpellingCheckedEventArgs> SegmentSpellingChecked;

        #endregion

        #region Descriptor, title and state

        public ITranslatableDocumentDescriptor Descriptor => _descriptor;

        public Garletor.ProjectApi.Translation.Api.ITermbaseProvider TermbaseProvider { get; }

        IDocumentDescriptor Api.Editor.IDocument.Descriptor => _descriptor;

        public string Title => IsDirty ? _descriptor.Name + "*" : _descriptor.Name;

        public string Description => _descriptor.Description;

        public bool IsDirty => _nativeBilingualDocument != null && _nativeBilingualDocument.IsDirty;

        public JobStatus LoadStatus { get; private set; }

        public bool IsClosing { get; private set; }

        public bool IsClosed { get; private set; }

        public bool ClosedByUser { get; set; }

        /// <summary>
        /// The editor content; null until the document is loaded.
        /// </summary>
        public IBilingualDocument NativeBilingualDocument => _nativeBilingualDocument;

        public IEditorTranslationProvider EditorTranslationProvider { get; set; }

        /// <summary>
        /// The file properties of the document's files, in their order.
        /// </summary>
        public IFileProperties[] FileProperties
        {
            get
            {
                if (_nativeBilingualDocument == null)
                {
                    return new IFileProperties[0];
                }
                return _nativeBilingualDocument.Target.RootContainer.OfType<IFileContainerNode>().Select(file => file.FileProperties).ToArray();
            }
        }

        #endregion

        #region Views

        ITranslatableDocumentEditingView ITranslatableDocument.ActiveView => EditingView;

        public IDocumentViewReference ActiveView
        {
            get => _activeView;
            set
            {
                if (ReferenceEquals(_activeView, value))
                {
                    return;
                }
                if (value == null || !_views.Contains(value))
                {
                    throw new ArgumentException("The view is not one of the document's views.", nameof(value));
                }
                bool cancel = false;
                ActiveViewChanging?.Invoke(this, value, ref cancel);
                if (cancel)
                {
                    return;
                }
                _activeView = value;
                ActiveViewChanged?.Invoke(this);
            }
        }

        public DocumentViewCollection Views => new DocumentViewCollection(_views);

        public IDocumentViewPart ViewPart { get; set; }

        public IInternalEditor Editor => _editor;

        /// <summary>
        /// The side-by-side editing view of the document.
        /// </summary>
        public SideBySideDocumentEditingView EditingView => _views.OfType<SideBySideDocumentEditingView>().FirstOrDefault();

        public IEditorService EditorService => _editorService;

        #endregion

        #region Loading

        /// <summary>
        /// Reads the document's files in a job: through the file type manager of the document's project, into a
        /// new bilingual document the editor shows once it is loaded.
        /// </summary>
        public void BeginLoad()
        {
            if (LoadStatus == JobStatus.Queued || LoadStatus == JobStatus.Running)
            {
                return;
            }
            LoadStatus = JobStatus.Queued;
            GlobalServices.JobService.ScheduleJob(new LoadJobRequest(this));
        }

        internal IBilingualDocument LoadContent(IJobExecutionContext context)
        {
            var document = new BilingualDocument();
            var filterManager = _descriptor.FilterManager;
            if (filterManager == null)
            {
                throw new InvalidOperationException(StringResources.DocumentLoad_FileLoadError);
            }
            var messages = new List<string>();
            var converter = filterManager.GetConverterToBilingual(_descriptor.FilePaths, document.ContentInput,
                (sender, e) =>
                {
                    if (e.Level == ErrorLevel.Error)
                    {
                        messages.Add(e.Message);
                    }
                },
                _descriptor.SourceLanguage);
            foreach (var extractor in converter.Extractors)
            {
                // A file that names no source language of its own is in its project's.
                if (extractor.FileConversionProperties.SourceLanguage == null)
                {
                    extractor.FileConversionProperties.SourceLanguage = _descriptor.SourceLanguage;
                }
                if (extractor.FileConversionProperties.TargetLanguage == null && _descriptor.TargetLanguage != null)
                {
                    extractor.FileConversionProperties.TargetLanguage = _descriptor.TargetLanguage;
                }
            }
            // A native file (one opened from disk, in a project made in place for it) is segmented as it loads, its
            // targets empty or, as the user's settings ask, copies of the source; the segments of a bilingual file
            // stay as they are (the segmentor leaves a paragraph that has segments).
            var segmentationSettings = new Garletor.Core.LanguageProcessing.Segmentation.Settings();
            if (_editorPreferences != null && (bool)_editorPreferences.TranslatableDocumentEditorSettings.CopySourceToTargetOnOpen)
            {
                segmentationSettings.TargetSegmentCreationMode = Garletor.Core.LanguageProcessing.Segmentation.TargetSegmentCreationMode.CopySource;
            }
            converter.AddBilingualProcessor(new Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi.BilingualContentHandlerAdapter(
                new Garletor.Core.LanguageProcessing.Segmentation.Segmentor(segmentationSettings)));
            converter.Progress += (sender, e) =>
            {
                if (context.CancelRequested)
                {
                    throw new UserCancelledException();
                }
                context.ReportProgress(e.FilePercentComplete);
            };
            converter.Parse();
            if (messages.Count > 0)
            {
                throw new InvalidOperationException(StringResources.DocumentLoad_FileLoadError + Environment.NewLine + string.Join(Environment.NewLine, messages));
            }
            document.IsDirty = false;
            return document;
        }

        internal void OnLoaded(IBilingualDocument document)
        {
            _nativeBilingualDocument = document;
            _quickTags = null;
            _nativeBilingualDocument.ContentChanged += NativeBilingualDocument_ContentChanged;
            _nativeBilingualDocument.SegmentPropertiesChanged += NativeBilingualDocument_SegmentPropertiesChanged;
            _nativeBilingualDocument.UndoBuffer.ContentChanged += UndoBuffer_ContentChanged;
            _isDirtyAtLastSave = false;
            LoadStatus = JobStatus.Completed;
            StartOnTheFlySpellChecking();
            Loaded?.Invoke(this);
            QuickTagsChanged?.Invoke(this);
        }

        internal void OnLoadFailed(Exception exception)
        {
            LoadStatus = JobStatus.Failed;
            _log?.LogError(exception, "Loading the document {0} failed.", _descriptor.Name);
            LoadFailed?.Invoke(this, new DocumentErrorEventArgs(exception));
        }

        internal void OnLoadCancelled()
        {
            LoadStatus = JobStatus.Cancelled;
            LoadCancelled?.Invoke(this);
        }

        #endregion

        #region Saving

        public void Save(bool uploadFilesToLanguageCloud = true)
        {
            SaveBilingualAs(_descriptor.FilePaths, false);
        }

        public void SaveBilingualAs(bool showDialog)
        {
            SaveBilingualAs(_descriptor.FilePaths, showDialog);
        }

        /// <summary>
        /// Writes the document to the paths, one for each of its files, in a job. The dialog to choose the paths is
        /// the caller's (the save as actions); the paths given are used.
        /// </summary>
        public void SaveBilingualAs(string[] filePaths, bool showDialog)
        {
            if (_nativeBilingualDocument == null)
            {
                return;
            }
            bool cancel = false;
            Saving?.Invoke(this, ref cancel);
            if (cancel)
            {
                return;
            }
            bool copy = !SamePaths(filePaths, _descriptor.FilePaths);
            GlobalServices.JobService.ScheduleJob(new SaveBilingualAsJobRequest(this, filePaths, copy));
        }

        public void SaveSourceAs()
        {
            SaveNativeFileAs(true, StringResources.SaveSourceAs_SaveDialogTitle, new Common.UI.WinFormsSaveFileDialogFactory());
        }

        public void SaveTargetAs()
        {
            SaveNativeFileAs(false, StringResources.SaveTargetAs_SaveDialogTitle, new Common.UI.WinFormsSaveFileDialogFactory());
        }

        /// <summary>
        /// Saves the document's file in its native format, as its file type generates it from the editor's content (its
        /// source or its target), under a name the user chooses; the bilingual document itself is not saved.
        /// </summary>
        internal void SaveNativeFileAs(bool source, string dialogTitle, Common.UI.ISaveFileDialogFactory saveFileDialogFactory)
        {
            var fileProperties = FileProperties.FirstOrDefault();
            var originalPath = fileProperties?.FileConversionProperties.OriginalFilePath ?? fileProperties?.FileConversionProperties.InputFilePath;
            string filePath;
            using (var dialog = saveFileDialogFactory.CreateDialog())
            {
                dialog.Title = dialogTitle;
                dialog.FileName = Path.GetFileName(originalPath);
                var extension = Path.GetExtension(originalPath);
                dialog.DefaultExt = extension;
                dialog.Filter = string.IsNullOrEmpty(extension) ? "*.*|*.*" : "*" + extension + "|*" + extension;
                dialog.OverwritePrompt = true;
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                filePath = dialog.FileName;
            }

            // The file type writes the file under its original name in a temporary folder, from where it is copied.
            using (var generated = new Previews.PreviewTempFileGenerator().Generate(this, source))
            {
                File.Copy(generated.FilePath, filePath, true);
            }
        }

        private static bool SamePaths(string[] first, string[] second)
        {
            if (first == null || second == null || first.Length != second.Length)
            {
                return false;
            }
            return first.Zip(second, (a, b) => string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase)).All(same => same);
        }

        /// <summary>
        /// Writes each of the document's files to its path through the bilingual file type (the job's work). A
        /// document of one file writes all of its content; a merged document writes each file's content to its own
        /// path.
        /// </summary>
        internal void SaveBilingualImpl(string[] bilingualFilePaths, bool copy, IJobExecutionContext context)
        {
            if (bilingualFilePaths == null || bilingualFilePaths.Length == 0)
            {
                throw new ArgumentException("No paths to save the document to.", nameof(bilingualFilePaths));
            }
            var filterManager = _descriptor.FilterManager;
            for (int fileIndex = 0; fileIndex < bilingualFilePaths.Length; fileIndex++)
            {
                if (context.CancelRequested)
                {
                    context.Cancel();
                    return;
                }
                var converter = filterManager.GetConverterToDefaultBilingual(_nativeBilingualDocument.ContentOutput, bilingualFilePaths[fileIndex]);
                if (bilingualFilePaths.Length > 1)
                {
                    converter.AddBilingualProcessor(new SingleFileFilter(fileIndex));
                }
                converter.Parse();
                context.ReportProgress((fileIndex + 1) * 100 / bilingualFilePaths.Length);
            }
            _savedPaths = bilingualFilePaths;
        }

        private string[] _savedPaths;

        internal void OnSavedBilingualImpl(bool copy)
        {
            if (!copy)
            {
                _nativeBilingualDocument.IsDirty = false;
                _isDirtyAtLastSave = false;
                TitleChanged?.Invoke(this);
            }
            else if (_savedPaths != null)
            {
                _log?.LogInformation("Saved a copy of {0} to {1}.", _descriptor.Name, string.Join(", ", _savedPaths));
            }
            Saved?.Invoke(this);
        }

        internal void OnSaveFailed(DocumentErrorEventArgs documentErrorEventArgs)
        {
            SaveFailed?.Invoke(this, documentErrorEventArgs);
        }

        #endregion

        #region Workflow

        /// <summary>
        /// Completes the document's review or sign-off: the document is saved, the user's tasks of its workflow stage on
        /// its files are completed (a task once all its files are) and the project is saved with them.
        /// </summary>
        public void CompleteWorkflowStage(bool prompt)
        {
            var stage = _descriptor.WorkflowStage;
            if (prompt && StudioPluginManager.Resolve<IMessageService>().AskYesNoQuestion(stage == Garletor.ProjectApi.WorkflowStage.SignOff
                ? StringResources.CompleteWorkflowStage_SignOff_Prompt : StringResources.CompleteWorkflowStage_Review_Prompt) != Garletor.Platform.Interfaces.UI.Buttons.Yes)
            {
                return;
            }
            if (IsDirty)
            {
                Save();
            }
            var taskFiles = _descriptor.TranslatableFiles.Select(file => file.LastTaskFileAssignedToMe)
                .Where(taskFile => taskFile != null && !taskFile.IsComplete && (taskFile.Task as Garletor.ProjectApi.IManualTask)?.WorkflowStage == stage).ToList();
            foreach (var taskFile in taskFiles)
            {
                taskFile.Complete();
            }
            foreach (var task in taskFiles.Select(taskFile => (Garletor.ProjectApi.IManualTask)taskFile.Task).Distinct().Where(task => task.Files.All(file => file.IsComplete)))
            {
                task.UpdateTaskStatus(Garletor.ProjectApi.TaskStatus.Completed);
            }
            _descriptor.Project?.Save();
        }

        #endregion

        #region Closing

        public bool Close(bool uploadFilesToLanguageCloud = true)
        {
            if (IsClosed)
            {
                return true;
            }
            bool cancel = false;
            Closing?.Invoke(this, ref cancel);
            if (cancel)
            {
                return false;
            }
            IsClosing = true;
            try
            {
                StopOnTheFlySpellChecking();
                Closed?.Invoke(this);
                IsClosed = true;
                Dispose();
            }
            finally
            {
                IsClosing = false;
            }
            return true;
        }

        public void Dispose()
        {
            StopOnTheFlySpellChecking();
            TermbaseProvider.Dispose();
            foreach (var view in _views.Where(view => view.IsInitialized))
            {
                view.DocumentView.Dispose();
            }
            if (_nativeBilingualDocument != null)
            {
                _nativeBilingualDocument.ContentChanged -= NativeBilingualDocument_ContentChanged;
                _nativeBilingualDocument.SegmentPropertiesChanged -= NativeBilingualDocument_SegmentPropertiesChanged;
                _nativeBilingualDocument.UndoBuffer.ContentChanged -= UndoBuffer_ContentChanged;
                _nativeBilingualDocument.Dispose();
                _nativeBilingualDocument = null;
            }
        }

        /// <summary>
        /// Verifies the document's content in a job: the global verifiers the document's settings have enabled (the
        /// QA checker, the tag verifier, ...) read it, and what they report replaces the document's verification
        /// messages in the messages view. <see cref="VerificationCompleted"/> is raised when they are there.
        /// </summary>
        public void Verify()
        {
            if (!IsClosed && !_descriptor.IsValid)
            {
                _log?.LogWarning("The files of {0} are no longer where they were opened from.", _descriptor.Name);
            }
            if (_nativeBilingualDocument == null)
            {
                VerificationCompleted?.Invoke(this, EventArgs.Empty);
                return;
            }
            GlobalServices.JobService.ScheduleJob(new VerifyJobRequest(this));
        }

        /// <summary>
        /// The verification of the document's content is done and its messages are in the messages view.
        /// </summary>
        public event EventHandler VerificationCompleted;

        private List<MessageEventArgs> VerifyContent()
        {
            var messages = new List<MessageEventArgs>();
            var converter = new MultiFileConverter();
            converter.Message += (sender, e) => messages.Add(e);
            converter.AddExtractor(_descriptor.FilterManager.BuildFileExtractor(_nativeBilingualDocument.ContentOutput, null));
            var verifiers = PluginManager.DefaultPluginRegistry?.GetExtensionPoint<GlobalVerifierAttribute>()?.Extensions.Cast<IExtension>()
                .Select(extension => extension.CreateInstance()).OfType<IGlobalVerifier>() ?? Enumerable.Empty<IGlobalVerifier>();
            foreach (var verifier in verifiers.Where(verifier => _descriptor.Settings.GetSettingsGroup(verifier.SettingsId).GetSetting<bool>("Enabled", true).Value))
            {
                (verifier as ISettingsAware)?.InitializeSettings(_descriptor.Settings, null);
                converter.AddBilingualProcessor(verifier);
            }
            converter.Parse();
            return messages;
        }

        private void OnVerified(List<MessageEventArgs> messages)
        {
            var messagesService = StudioPluginManager.Resolve<IMessagesService>();
            messagesService.RemoveAllFromDocument(this, MessageKey.BilingualVerification);
            messagesService.AddRange(messages.Select(message => MessageFactory.CreateVerificationMessage(message.Origin, message, MessageKey.BilingualVerification, this)).ToList(), false);
            VerificationCompleted?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Segments

        /// <summary>
        /// The segment pair of the active view's active segment; null when it has none.
        /// </summary>
        public ISegmentPair GetActiveSegmentPair()
        {
            return SegmentPairOf(EditingView?.ActiveTargetSegment);
        }

        /// <summary>
        /// The target segment's pair with up to <paramref name="maxContextSegments"/> of the pairs before it as its
        /// context, in the document's order.
        /// </summary>
        public ITranslationRequest GenerateTranslationRequest(ISegmentContainerNode targetSegment, int maxContextSegments)
        {
            var preceding = TargetSegments.TakeWhile(segment => segment != targetSegment).Select(SegmentPairOf).Where(pair => pair != null).ToList();
            var context = preceding.Skip(Math.Max(0, preceding.Count - maxContextSegments)).ToArray();
            return new TranslationMemory.SegmentTranslationRequest(this, SegmentPairOf(targetSegment), context);
        }

        internal static ISegmentPair SegmentPairOf(ISegmentContainerNode targetSegment)
        {
            return targetSegment?.Segment.ParentParagraphUnit?.GetSegmentPair(targetSegment.Segment.Properties.Id);
        }

        /// <summary>
        /// The segment's content; an empty segment has none: its end then.
        /// </summary>
        internal static ContentRange SegmentRangeOf(ISegmentContainerNode segment)
        {
            return FilterFrameworkUtilities.GetInternalSegmentRange(segment) ?? new ContentRange(new Position(segment.EndNode), new Position(segment.EndNode));
        }

        /// <summary>
        /// Replaces the active target segment's content with a copy of the segment's, as one edit.
        /// </summary>
        public void ReplaceActiveTargetSegmentContent(ISegment segment)
        {
            var targetSegment = EditingView?.ActiveTargetSegment;
            if (targetSegment == null || segment == null)
            {
                return;
            }
            ReplaceTargetRangeWithMarkup(SegmentRangeOf(targetSegment), segment, null);
        }

        /// <summary>
        /// Iterates the target segments from the first, not past the end.
        /// </summary>
        public ISegmentIterator GetDefaultSegmentIterator()
        {
            var first = FirstTargetSegment();
            if (first == null)
            {
                return new EmptySegmentIterator();
            }
            return new SegmentIterator(first, false);
        }

        /// <summary>
        /// The target segments of the document in their order.
        /// </summary>
        public IEnumerable<ISegmentContainerNode> TargetSegments
        {
            get
            {
                if (_nativeBilingualDocument == null)
                {
                    return Enumerable.Empty<ISegmentContainerNode>();
                }
                return SegmentContainers(_nativeBilingualDocument.Target.RootContainer);
            }
        }

        /// <summary>
        /// The comments of the document's content: those of the source, then those of the target, each comment
        /// properties object once (spread over several nodes it is one range comment).
        /// </summary>
        public IDocumentComments Comments
        {
            get
            {
                var comments = new DocumentComments();
                if (_nativeBilingualDocument != null)
                {
                    VisitNodes(_nativeBilingualDocument.Source.RootContainer, new CommentsNodeVisitor(comments, true, this, EditingView?.SourceEditControl));
                    var targetComments = new DocumentComments();
                    VisitNodes(_nativeBilingualDocument.Target.RootContainer, new CommentsNodeVisitor(targetComments, false, this, EditingView?.TargetEditControl));
                    comments.AddRange(targetComments);
                }
                return comments;
            }
        }

        /// <summary>
        /// The translation quality assessments of the document: the feedback revision markers of its target, each with
        /// the segment it stands in.
        /// </summary>
        public IDocumentRevisions TQAs
        {
            get
            {
                var revisions = new TrackChanges.DocumentRevisions();
                if (_nativeBilingualDocument != null)
                {
                    VisitNodes(_nativeBilingualDocument.Target.RootContainer, new TrackChanges.RevisionsNodeVisitor(revisions, this));
                }
                var tqas = new TrackChanges.DocumentRevisions();
                tqas.AddRange(revisions.Where(revision => IsTQA(revision.Type)));
                return tqas;
            }
        }

        internal static bool IsTQA(RevisionType type)
        {
            return type == RevisionType.FeedbackComment || type == RevisionType.FeedbackAdded || type == RevisionType.FeedbackDeleted;
        }

        /// <summary>
        /// Takes the TQA's marker out of its segment as one edit: the text it marks stays, except the text a reviewer
        /// added, which goes with it.
        /// </summary>
        public void DeleteTQA(IDocumentRevision revision)
        {
            var segmentNode = revision?.Node?.ParentFirstOrDefault<ISegmentContainerNode>();
            if (segmentNode == null || _nativeBilingualDocument == null)
            {
                return;
            }
            var index = segmentNode.Segment.AllSubItems.OfType<IRevisionMarker>().ToList().FindIndex(marker => ReferenceEquals(marker, revision.Revision));
            if (index < 0)
            {
                return;
            }
            CommentOperationExecuter.RewriteSegments(this, false, new[] { segmentNode }, StringResources.DeleteTQAAction, (node, segment) =>
            {
                var marker = segment.AllSubItems.OfType<IRevisionMarker>().ElementAt(index);
                var parent = marker.Parent;
                var position = marker.IndexInParent;
                var content = marker.Properties.RevisionType == RevisionType.FeedbackAdded ? new List<IAbstractMarkupData>() : marker.ToList();
                marker.RemoveFromParent();
                foreach (var item in content)
                {
                    item.RemoveFromParent();
                    parent.Insert(position++, item);
                }
            });
        }

        /// <summary>
        /// Wraps the range of a target segment in a TQA: a feedback revision marker of the properties (type, category,
        /// severity and comment) around a copy of the range's content, written as one edit. A range that is empty or
        /// not within one target segment takes no TQA (<paramref name="revision"/> is then null).
        /// </summary>
        public void AddTQAMarker(ContentRange range, IRevisionProperties tqa, out IAbstractContainerNode revision)
        {
            revision = null;
            var segmentNode = range?.From.Node?.ParentFirstOrDefault<ISegmentContainerNode>();
            if (segmentNode == null || tqa == null || _nativeBilingualDocument == null || range.IsEmpty
                || !ReferenceEquals(range.Upto.Node?.ParentFirstOrDefault<ISegmentContainerNode>(), segmentNode)
                || !TargetSegments.Contains(segmentNode))
            {
                return;
            }
            var target = _nativeBilingualDocument.Target;
            var marker = target.ItemFactory.CreateFeedback(tqa);
            BeginCompositeCommand(StringResources.AddTQAAction);
            try
            {
                target.MoveActiveRange(range);
                using (var content = target.Copy())
                {
                    foreach (var node in content.OfType<IMarkupDataNode>().Where(node => node.Item != null))
                    {
                        marker.Add((IAbstractMarkupData)node.Item.Clone());
                    }
                }
                using (var fragment = target.CreateDocumentFragment())
                {
                    fragment.Add(fragment.NodeFactory.CreateNode(marker));
                    target.Replace(fragment);
                }
                IAbstractNode inserted = target.ActiveRange?.First.Node;
                while (inserted != null && !(inserted is IRevisionMarkerContainerNode))
                {
                    inserted = inserted.Parent;
                }
                revision = inserted as IAbstractContainerNode;
            }
            finally
            {
                EndCompositeCommand();
            }
        }

        /// <summary>
        /// Changes the feedback properties of the TQAs (each marker given a changed copy of its properties) by writing
        /// their segments again, as one edit.
        /// </summary>
        internal void UpdateTQAs(IEnumerable<IDocumentRevision> revisions, Action<FeedbackProperties> change)
        {
            var markers = new Dictionary<ISegmentContainerNode, List<int>>();
            foreach (var revision in revisions)
            {
                var segmentNode = revision?.Node?.ParentFirstOrDefault<ISegmentContainerNode>();
                var index = segmentNode?.Segment.AllSubItems.OfType<IRevisionMarker>().ToList().FindIndex(marker => ReferenceEquals(marker, revision.Revision)) ?? -1;
                if (index >= 0)
                {
                    if (!markers.TryGetValue(segmentNode, out var indexes))
                    {
                        markers[segmentNode] = indexes = new List<int>();
                    }
                    indexes.Add(index);
                }
            }
            if (markers.Count == 0 || _nativeBilingualDocument == null)
            {
                return;
            }
            CommentOperationExecuter.RewriteSegments(this, false, markers.Keys.ToList(), StringResources.EditTQAAction, (node, segment) =>
            {
                var all = segment.AllSubItems.OfType<IRevisionMarker>().ToList();
                foreach (var marker in markers[node].Select(index => all[index]))
                {
                    if (marker.Properties.Clone() is FeedbackProperties properties)
                    {
                        change(properties);
                        marker.Properties = properties;
                    }
                }
            });
        }

        private static void VisitNodes(IAbstractNode root, INodeVisitor visitor)
        {
            var iterator = new NodeIterator(root);
            do
            {
                (iterator.CurrentNode as INode)?.AcceptNodeVisitor(visitor);
            }
            while (iterator.Next());
        }

        /// <summary>
        /// The name of the translatable file whose file container holds the node (the file containers stand in the
        /// order of the descriptor's files); the document's name where the node is in no file.
        /// </summary>
        public string GetTranslatableFilename(IAbstractNode node)
        {
            var parent = node;
            while (parent != null && !(parent is IFileContainerNode))
            {
                parent = parent.Parent;
            }
            var root = parent?.Parent;
            while (root?.Parent != null)
            {
                root = root.Parent;
            }
            var index = root == null ? -1 : root.OfType<IFileContainerNode>().ToList().IndexOf((IFileContainerNode)parent);
            var files = _descriptor.TranslatableFiles;
            return index >= 0 && index < files.Length ? Path.GetFileName(files[index].Filename) : _descriptor.Name;
        }

        private ISegmentContainerNode FirstTargetSegment()
        {
            return TargetSegments.FirstOrDefault();
        }

        internal static IEnumerable<ISegmentContainerNode> SegmentContainers(IAbstractContainerNode container)
        {
            foreach (var node in container)
            {
                if (node is ISegmentContainerNode segment)
                {
                    yield return segment;
                }
                else if (node is IAbstractContainerNode child)
                {
                    foreach (var inner in SegmentContainers(child))
                    {
                        yield return inner;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the target segment as one edit; with keepTags the tags stay (their content goes).
        /// </summary>
        public void ClearTargetSegment(ISegmentContainerNode targetSegment, bool keepTags)
        {
            var target = _nativeBilingualDocument.Target;
            BeginCompositeCommand(StringResources.TranslatableDocument_ClearTargetSegment_OperationName);
            try
            {
                if (keepTags)
                {
                    foreach (var text in TextNodesOf(targetSegment).ToList())
                    {
                        target.MoveActiveRange(new ContentRange(new Position(text, 0), new Position(text, text.Text.Properties.Text.Length)));
                        target.Delete();
                    }
                }
                else
                {
                    var range = FilterFrameworkUtilities.GetInternalSegmentRange(targetSegment);
                    if (range != null)
                    {
                        target.MoveActiveRange(range);
                        target.Delete();
                    }
                }
            }
            finally
            {
                EndCompositeCommand();
            }
            TargetSegmentCleared?.Invoke(targetSegment);
        }

        /// <summary>
        /// Replaces the target segment's content with a copy of its source segment's, as one edit.
        /// </summary>
        public void CopySourceToTarget(ISegmentContainerNode targetSegment)
        {
            var source = DocumentStructureHelper.GetSourceSegmentNode(_nativeBilingualDocument.Source, targetSegment);
            if (source == null)
            {
                return;
            }
            ReplaceTargetRangeWithMarkup(SegmentRangeOf(targetSegment), source.Segment, StringResources.CopySourceToTargetAction_Name);
        }

        internal static IEnumerable<ITextNode> TextNodesOf(IAbstractContainerNode container)
        {
            foreach (var node in container)
            {
                if (node is ITextNode text)
                {
                    yield return text;
                }
                else if (node is IAbstractContainerNode child && !(node is ICommentContainerNode))
                {
                    foreach (var inner in TextNodesOf(child))
                    {
                        yield return inner;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the segment pair's properties (confirmation level, origin, lock) as one edit that can be undone.
        /// </summary>
        public void UpdateSegmentPairProperties(ISegmentContainerNode segment, ISegmentPairProperties properties)
        {
            var paragraphUnit = segment.Segment.ParentParagraphUnit;
            _nativeBilingualDocument.UpdateSegmentProperties(paragraphUnit.Properties.ParagraphUnitId, properties);
        }

        /// <summary>
        /// Replaces the target content in the range with the text, as one edit of the name given; gives the range of
        /// the text inserted.
        /// </summary>
        public ContentRange ReplaceTargetRangeWithText(ContentRange range, string text, string operationName)
        {
            var target = _nativeBilingualDocument.Target;
            BeginCompositeCommand(operationName ?? StringResources.TranslatableDocument_ReplaceText_OperationName);
            try
            {
                target.MoveActiveRange(range);
                using (var fragment = target.CreateDocumentFragment())
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        fragment.Add(fragment.NodeFactory.CreateText(text));
                    }
                    target.Replace(fragment);
                }
            }
            finally
            {
                EndCompositeCommand();
            }
            return target.ActiveRange;
        }

        public void ReplaceTargetRangeWithTextAndMoveSelectionAtTheEnd(ContentRange range, string text, string operationName)
        {
            ReplaceTargetRangeWithText(range, text, operationName);
            EditingView?.TargetEditControl?.Selection.MoveTo(new ContentRange(_nativeBilingualDocument.Target.ActiveRange.Last));
        }

        /// <summary>
        /// Replaces the range of the target with a copy of the markup (a segment, or a piece of one), as one edit.
        /// </summary>
        public void ReplaceTargetRangeWithMarkup(ContentRange range, IAbstractMarkupData markup, string operationName)
        {
            var target = _nativeBilingualDocument.Target;
            BeginCompositeCommand(operationName ?? StringResources.TranslatableDocument_ReplaceText_OperationName);
            try
            {
                target.MoveActiveRange(range);
                using (var fragment = target.CreateDocumentFragment())
                {
                    var items = markup is IAbstractMarkupDataContainer container && !(markup is ITagPair) ? container.ToList() : new List<IAbstractMarkupData> { markup };
                    foreach (var item in items)
                    {
                        fragment.Add(fragment.NodeFactory.CreateNode(item));
                    }
                    target.Replace(fragment);
                }
            }
            finally
            {
                EndCompositeCommand();
            }
        }

        /// <summary>
        /// Removes the formatting of the target segment's content, as the editing view removes it from a selection.
        /// </summary>
        public void ClearFormattingFromTargetSegment(ISegmentContainerNode targetSegment)
        {
            var view = EditingView;
            var target = view?.TargetEditControl;
            if (target == null || targetSegment == null)
            {
                return;
            }
            var range = FilterFrameworkUtilities.GetInternalSegmentRange(targetSegment);
            if (range == null)
            {
                return;
            }
            target.Selection.MoveTo(range);
            target.RemoveFormattingFromSelection();
        }

        #endregion

        #region Quick tags and tokenizers

        private IQuickTags _quickTags;
        private Garletor.Core.LanguageProcessing.Tokenization.Tokenizer _sourceLanguageTokenizer;
        private Garletor.Core.LanguageProcessing.Tokenization.Tokenizer _targetLanguageTokenizer;

        /// <summary>
        /// The quick tags the file type of the document's first file offers; null before the document is loaded or
        /// when its type offers none.
        /// </summary>
        public IQuickTags QuickTags
        {
            get
            {
                if (_quickTags == null && _nativeBilingualDocument != null)
                {
                    var fileProperties = FileProperties.FirstOrDefault();
                    var factory = _descriptor.FilterManager?.BuildQuickTagsFactory();
                    if (factory != null && fileProperties != null)
                    {
                        _quickTags = factory.GetQuickTags(fileProperties);
                    }
                }
                return _quickTags;
            }
        }

        /// <summary>
        /// Reads the quick tags again, after the file types' settings changed.
        /// </summary>
        public void RefreshQuickTags()
        {
            _quickTags = null;
            QuickTagsChanged?.Invoke(this);
        }

        /// <summary>
        /// Splits the document's source text into words, numbers and the like, for its language.
        /// </summary>
        public Garletor.Core.LanguageProcessing.Tokenization.Tokenizer SourceLanguageTokenizer =>
            _sourceLanguageTokenizer ?? (_sourceLanguageTokenizer = new Garletor.Core.LanguageProcessing.Tokenization.Tokenizer(_descriptor.SourceLanguage?.CultureInfo));

        public Garletor.Core.LanguageProcessing.Tokenization.Tokenizer TargetLanguageTokenizer =>
            _targetLanguageTokenizer ?? (_targetLanguageTokenizer = new Garletor.Core.LanguageProcessing.Tokenization.Tokenizer(_descriptor.TargetLanguage?.CultureInfo));

        public bool CanChangeSourceLanguage => LanguageBase.IsNullOrInvalid(_descriptor.SourceLanguage);

        public bool CanChangeTargetLanguage => LanguageBase.IsNullOrInvalid(_descriptor.TargetLanguage);

        #endregion

        #region Undo buffer

        public void BeginCompositeCommand(string name)
        {
            _nativeBilingualDocument.UndoBuffer.BeginCompositeOperation(name);
        }

        public void BeginCompositeCommandExtendingLastCommand(string commandName)
        {
            _nativeBilingualDocument.UndoBuffer.BeginCompositeOperationExtendingLastOperation(commandName);
        }

        public void EndCompositeCommand()
        {
            _nativeBilingualDocument.UndoBuffer.EndCompositeOperation();
        }

        /// <summary>
        /// Adds an edit to the undo history; a collective command (one that acts outside the document's content,
        /// such as adding a word to the dictionary) is done first.
        /// </summary>
        public void AddCommand(IUndoCommand command)
        {
            if (command is ICollectiveUndoCommand collectiveCommand)
            {
                collectiveCommand.Do();
            }
            _nativeBilingualDocument.UndoBuffer.AddCommand(command);
        }

        public bool CanUndo => _nativeBilingualDocument != null && _nativeBilingualDocument.UndoBuffer.CanUndo;

        public bool CanRedo => _nativeBilingualDocument != null && _nativeBilingualDocument.UndoBuffer.CanRedo;

        public string UndoOperationName => _nativeBilingualDocument?.UndoBuffer.UndoOperationName;

        public string RedoOperationName => _nativeBilingualDocument?.UndoBuffer.RedoOperationName;

        public int UndoOperationCount => _nativeBilingualDocument == null ? 0 : (int)_nativeBilingualDocument.UndoBuffer.UndoOperationCount;

        public int RedoOperationCount => _nativeBilingualDocument == null ? 0 : (int)_nativeBilingualDocument.UndoBuffer.RedoOperationCount;

        public string[] UndoOperationNames => _nativeBilingualDocument?.UndoBuffer.UndoOperationNames ?? new string[0];

        public string[] RedoOperationNames => _nativeBilingualDocument?.UndoBuffer.RedoOperationNames ?? new string[0];

        public void UndoMultiple(int count)
        {
            var editor = EditingView?.SideBySideEditor;
            if (editor != null)
            {
                editor.UndoMultiple(count);
            }
            else
            {
                _nativeBilingualDocument?.UndoBuffer.UndoMultiple(count);
            }
        }

        public void RedoMultiple(int count)
        {
            var editor = EditingView?.SideBySideEditor;
            if (editor != null)
            {
                editor.RedoMultiple(count);
            }
            else
            {
                _nativeBilingualDocument?.UndoBuffer.RedoMultiple(count);
            }
        }

        public void Undo()
        {
            var editor = EditingView?.SideBySideEditor;
            if (editor != null)
            {
                editor.Undo();
            }
            else
            {
                _nativeBilingualDocument?.UndoBuffer.UndoMultiple(1);
            }
        }

        public void Redo()
        {
            var editor = EditingView?.SideBySideEditor;
            if (editor != null)
            {
                editor.Redo();
            }
            else
            {
                _nativeBilingualDocument?.UndoBuffer.RedoMultiple(1);
            }
        }

        private void UndoBuffer_ContentChanged(object sender, UndoBufferContentChangedEventArgs e)
        {
            UndoBufferChanged?.Invoke(this);
        }

        #endregion

        #region Content changes

        private void NativeBilingualDocument_ContentChanged(object sender, FrameworkDocumentContentChangedEventArgs e)
        {
            bool wasDirty = _isDirtyAtLastSave;
            _isDirtyAtLastSave = IsDirty;
            if (wasDirty != _isDirtyAtLastSave)
            {
                TitleChanged?.Invoke(this);
            }
            ContentChanged?.Invoke(this);
            _onTheFlySpellChecker?.OnContentChanged(e);
            if (TranslatableDocumentContentChanged != null && ReferenceEquals(e.Document, _nativeBilingualDocument?.Target))
            {
                var range = e.AffectedRange;
                var segments = range == null || !range.IsValid
                    ? new HashSet<ISegmentContainerNode>(TargetSegments)
                    : new HashSet<ISegmentContainerNode>(new[] { range.From, range.Upto }
                        .Select(position => FilterFrameworkUtilities.FindParentSegmentContainerNode(position?.Node)).Where(segment => segment != null));
                TranslatableDocumentContentChanged(this, new TranslatableDocumentContentChangedEventArgs(segments));
            }
        }

        /// <summary>
        /// The content of target segments changed (through an edit of the target).
        /// </summary>
        public event EventHandler<TranslatableDocumentContentChangedEventArgs> TranslatableDocumentContentChanged;

        /// <summary>
        /// A segment was split (the editing view's split segments action, or a merge undone).
        /// </summary>
        public event EventHandler<SegmentSplitEventArgs> SegmentSplit;

        /// <summary>
        /// Segments were merged (the editing view's merge segments action, or a split undone).
        /// </summary>
        public event EventHandler<SegmentsMergeEventArgs> SegmentsMerged;

        internal void OnSegmentSplit(ParagraphUnitId paragraphUnitId, SegmentId oldSegmentId)
        {
            SegmentSplit?.Invoke(this, new SegmentSplitEventArgs(paragraphUnitId, oldSegmentId));
        }

        internal void OnSegmentsMerged(ParagraphUnitId paragraphUnitId, IEnumerable<SegmentId> oldSegmentIds)
        {
            SegmentsMerged?.Invoke(this, new SegmentsMergeEventArgs(paragraphUnitId, oldSegmentIds));
        }

        public event SegmentTranslationEventHandler TranslatingSegment;

        public event EventHandler<SegmentUpdateEventArgs> SegmentUpdated;

        public event SegmentEventHandler SegmentApplied;

        public event Action<ISegmentContainerNode> TargetSegmentCleared;

        /// <summary>
        /// Raised with true while the document puts a looked-up translation in a segment itself (the user's automation
        /// settings), and with false when it is done.
        /// </summary>
        public event AutoTranslatingStateChangedEventHandler AutoTranslatingStateChanged;

        internal void OnTranslatingSegment(ISegmentContainerNode targetSegment, IEditorTranslationResults results)
        {
            TranslatingSegment?.Invoke(this, targetSegment, results);
            AutoTranslate(targetSegment, results);
            PrefetchNextSegments(targetSegment);
        }

        /// <summary>
        /// How many of the segments after the active one are looked up ahead.
        /// </summary>
        private const int PrefetchedSegments = 5;

        /// <summary>
        /// When the user's automation settings prefetch translations, the segments after the one looked up are looked up
        /// once the window's thread is free again, if it is still the active one (<see cref="PreTranslateSegmentWorker"/>,
        /// on that thread, where the segments are edited and the memories searched); their results go in the document's
        /// cache, which their lookup takes as they are opened.
        /// </summary>
        private void PrefetchNextSegments(ISegmentContainerNode targetSegment)
        {
            if (_editorPreferences?.AutomationUserSettings.PrefetchTranslations != true)
            {
                return;
            }
            var window = StudioPluginManager.Resolve<Garletor.Desktop.Platform.IStudioWindow>();
            window?.BeginInvoke(new Action(() =>
            {
                if (IsClosed || !ReferenceEquals(targetSegment, EditingView?.ActiveTargetSegment))
                {
                    return;
                }
                var units = TargetSegments.SkipWhile(segment => segment != targetSegment).Skip(1).Take(PrefetchedSegments).Select(segment =>
                {
                    var sourceTextMapper = new Garletor.DesktopEditor.EditorApi.Implementation.PlainTextMapper();
                    sourceTextMapper.BuildMappings(DocumentStructureHelper.GetSourceSegmentNode(_nativeBilingualDocument.Source, segment));
                    return (IPrefetchUnit)new Prefetch.PrefetchUnit(segment, sourceTextMapper);
                }).ToList();
                new PreTranslateSegmentWorker(this, units, _translationsCache, new Translation.TranslatorFactory(StudioPluginManager.Resolve<ITelemetryService>(),
                    window, _loggerFactory)).Translate();
            }));
        }

        /// <summary>
        /// As the user's automation settings say, the empty target of a segment looked up takes its best match (a
        /// machine translation only when automated translations are applied too), confirmed when it is a 100% match
        /// the settings confirm; with no match at all it takes a copy of its source when the settings say so.
        /// </summary>
        private void AutoTranslate(ISegmentContainerNode targetSegment, IEditorTranslationResults results)
        {
            var settings = _editorPreferences?.AutomationUserSettings;
            var found = results?.LookupResults?.Results;
            if (settings == null || found == null || results.Status != TranslationResultsStatus.Completed || targetSegment.Segment.Any() || targetSegment.Segment.Properties.IsLocked)
            {
                return;
            }
            var best = !settings.AutoTmApply ? null : found.FirstOrDefault(result => settings.AutoApplyAutomatedTranslation
                || result.MemoryTranslationUnit?.Origin != Garletor.LanguagePlatform.TranslationMemory.TranslationUnitOrigin.MachineTranslation);
            if (best == null && !(settings.CopySourceOnNoMatch && found.Count == 0))
            {
                return;
            }
            AutoTranslatingStateChanged?.Invoke(true);
            try
            {
                if (best == null)
                {
                    CopySourceToTarget(targetSegment);
                }
                else
                {
                    ApplySegmentTranslation(targetSegment, best, settings.AutoConfirmApplied100Match && best.ScoringResult.Match >= 100);
                }
            }
            finally
            {
                AutoTranslatingStateChanged?.Invoke(false);
            }
        }

        /// <summary>
        /// Puts the match's translation (its text) in the target segment as one edit, and marks the segment as
        /// translated from the memory: origin, score and the memory's name; draft, or translated when confirmed. While
        /// the target tracks changes the translation goes in as a tracked change, unless the user's automation settings
        /// turn tracking off for applying matches.
        /// </summary>
        public void ApplySegmentTranslation(ISegmentContainerNode targetSegment, Garletor.LanguagePlatform.TranslationMemory.SearchResult searchResult, bool confirm)
        {
            var translation = searchResult?.MemoryTranslationUnit?.TargetSegment ?? searchResult?.TranslationProposal?.TargetSegment;
            if (targetSegment == null || translation == null)
            {
                return;
            }
            BeginCompositeCommand(StringResources.TranslatableDocument_ApplyTranslation_UndoBuffer);
            try
            {
                var target = EditingView?.SideBySideEditor?.Target;
                if (target != null && target.TrackChanges && _editorPreferences?.AutomationUserSettings.TurnOffTrackChangeToApplyTm == false)
                {
                    target.Selection.MoveTo(SegmentRangeOf(targetSegment));
                    target.TypeText(translation.ToPlain());
                }
                else
                {
                    ReplaceTargetRangeWithText(SegmentRangeOf(targetSegment), translation.ToPlain(), null);
                }
                var properties = (ISegmentPairProperties)targetSegment.Segment.Properties.Clone();
                properties.TranslationOrigin = _nativeBilingualDocument.ItemFactory.CreateTranslationOrigin();
                properties.TranslationOrigin.OriginType = searchResult.MemoryTranslationUnit?.Origin == Garletor.LanguagePlatform.TranslationMemory.TranslationUnitOrigin.MachineTranslation ? "mt" : "tm";
                properties.TranslationOrigin.MatchPercent = (byte)searchResult.ScoringResult.Match;
                properties.TranslationOrigin.OriginSystem = EditorTranslationProvider?.TranslationSearchCascade.CascadeEntries
                    .ElementAtOrDefault(searchResult.CascadeEntryIndex)?.TranslationProviderLanguageDirection.TranslationProvider.Name;
                properties.ConfirmationLevel = confirm ? ConfirmationLevel.Translated : ConfirmationLevel.Draft;
                UpdateSegmentPairProperties(targetSegment, properties);
            }
            finally
            {
                EndCompositeCommand();
            }
            SegmentApplied?.Invoke(this, targetSegment);
        }

        /// <summary>
        /// Puts the confirmed segment's target content (tags included) in each repetition's target, as one edit: the
        /// repetition's origin is auto-propagated (with the match value and the confirmed translation's own origin
        /// before it), and it is draft, or confirmed as its source segment when the settings say so.
        /// </summary>
        void ITranslatableDocumentWithAutopropagation.AutopropagateSegmentToList(IList<Autopropagate.AutopropagateMatchItem> autopropagationList)
        {
            var confirm = _editorPreferences?.AutopropagateUserSettings.ConfirmAutopropagatedSegments == true;
            BeginCompositeCommand(StringResources.TranslatableDocument_AutopropagateTranslationToMatch_OperationName);
            try
            {
                foreach (var item in autopropagationList)
                {
                    var targetSegment = item.MatchingSegment;
                    var translated = item.TranslatedSegment.Segment;
                    ReplaceTargetRangeWithMarkup(SegmentRangeOf(targetSegment), translated, null);
                    var properties = (ISegmentPairProperties)targetSegment.Segment.Properties.Clone();
                    var origin = _nativeBilingualDocument.ItemFactory.CreateTranslationOrigin();
                    origin.OriginType = "auto-propagated";
                    origin.MatchPercent = (byte)item.SearchResult.ScoringResult.Match;
                    origin.TextContextMatchLevel = item.SearchResult.ScoringResult.TextContextMatch == Garletor.LanguagePlatform.TranslationMemory.TextContextMatch.NoMatch
                        ? TextContextMatchLevel.None : TextContextMatchLevel.Source;
                    origin.OriginBeforeAdaptation = (ITranslationOrigin)translated.Properties.TranslationOrigin?.Clone();
                    properties.TranslationOrigin = origin;
                    properties.ConfirmationLevel = confirm ? translated.Properties.ConfirmationLevel : ConfirmationLevel.Draft;
                    UpdateSegmentPairProperties(targetSegment, properties);
                }
            }
            finally
            {
                EndCompositeCommand();
            }
        }

        /// <summary>
        /// Puts the repaired target in the target segment as one edit: its text, and for each tag the segment pair's tag
        /// of its id (the target's own, else the source's); the target's locked content comes back in its order.
        /// </summary>
        public void InsertTagRepairedTarget(ISegmentContainerNode targetSegment, Garletor.LanguagePlatform.Core.Segment repairedTarget)
        {
            var pair = SegmentPairOf(targetSegment);
            if (pair == null || repairedTarget == null)
            {
                return;
            }
            var factory = _nativeBilingualDocument.ItemFactory;
            var tags = pair.Target.AllSubItems.Concat(pair.Source.AllSubItems).OfType<IAbstractTag>()
                .Where(tag => tag.TagProperties.TagId.Id != null)
                .GroupBy(tag => tag.TagProperties.TagId.Id)
                .ToDictionary(group => group.Key, group => group.First());
            var lockedContent = new Queue<ILockedContent>(pair.Target.AllSubItems.OfType<ILockedContent>());
            var segment = factory.CreateSegment((ISegmentPairProperties)pair.Properties.Clone());
            // The open tag pairs by their anchors; a tag the pair doesn't hold is left out, its content kept.
            var open = new Stack<KeyValuePair<int, IAbstractMarkupDataContainer>>();
            open.Push(new KeyValuePair<int, IAbstractMarkupDataContainer>(0, segment));
            foreach (var element in repairedTarget.Elements)
            {
                var container = open.Peek().Value;
                if (element is Garletor.LanguagePlatform.Core.Text text)
                {
                    container.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text.Value)));
                }
                else if (element is Garletor.LanguagePlatform.Core.Tag tag)
                {
                    if (tag.Type == Garletor.LanguagePlatform.Core.TagType.End)
                    {
                        if (open.Count > 1 && open.Peek().Key == tag.Anchor)
                        {
                            open.Pop();
                        }
                    }
                    else if (tag.Type == Garletor.LanguagePlatform.Core.TagType.LockedContent)
                    {
                        if (lockedContent.Count > 0)
                        {
                            container.Add((IAbstractMarkupData)lockedContent.Dequeue().Clone());
                        }
                    }
                    else if (tag.TagID != null && tags.TryGetValue(tag.TagID, out var documentTag))
                    {
                        if (documentTag is ITagPair tagPair && tag.Type == Garletor.LanguagePlatform.Core.TagType.Start)
                        {
                            var copy = factory.CreateTagPair((IStartTagProperties)tagPair.StartTagProperties.Clone(), (IEndTagProperties)tagPair.EndTagProperties.Clone());
                            container.Add(copy);
                            open.Push(new KeyValuePair<int, IAbstractMarkupDataContainer>(tag.Anchor, copy));
                        }
                        else if (!(documentTag is ITagPair))
                        {
                            container.Add((IAbstractMarkupData)documentTag.Clone());
                        }
                    }
                }
            }
            ReplaceTargetRangeWithMarkup(SegmentRangeOf(targetSegment), segment, StringResources.AutoTagPlacementAction_Name);
        }

        /// <summary>
        /// Adds the segment pair over the unit it was taken from: the memory's unit of the same source.
        /// </summary>
        public void UpdateSegmentToTranslationMemory(ISegmentContainerNode targetSegment, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit translationUnit)
        {
            UpdateSegmentToTranslationMemory(targetSegment, false);
        }

        /// <summary>
        /// Adds the segment pair to the memories of the provider's update cascade (over the units of the same source,
        /// or as a new unit beside them) through <see cref="UpdateSegmentsToTranslationMemoryWorker"/>: the update's
        /// cascade messages and failures go to the messages service, and the import result is told.
        /// </summary>
        public void UpdateSegmentToTranslationMemory(ISegmentContainerNode targetSegment, bool addAsNewTranslation)
        {
            if (SegmentPairOf(targetSegment) == null || EditorTranslationProvider == null)
            {
                return;
            }
            new UpdateSegmentsToTranslationMemoryWorker(this, new[] { targetSegment }, addAsNewTranslation, StudioPluginManager.Resolve<IMessagesService>()).Update();
        }

        /// <summary>
        /// Tells that a segment was added to the provider's memories, with its import result; the results looked up
        /// ahead, which lack it, are forgotten.
        /// </summary>
        internal void OnSegmentUpdated(ISegmentContainerNode segment, IEditorTranslationProvider provider, Garletor.LanguagePlatform.TranslationMemory.ImportResult importResult, int translationHash)
        {
            _translationsCache.Clear();
            SegmentUpdated?.Invoke(this, new SegmentUpdateEventArgs(segment, importResult));
        }

        /// <summary>
        /// The matches of the active segment are looked up again when it is next translated; the results looked up
        /// ahead are forgotten.
        /// </summary>
        public void ClearTranslationCache()
        {
            _translationsCache.Clear();
            if (EditingView != null)
            {
                EditingView.ActiveSegmentTranslationResults = null;
            }
        }

        /// <summary>
        /// The results looked up ahead, by segment: prefetching (<see cref="PrefetchNextSegments"/>) fills it.
        /// </summary>
        public ITranslationResultsCache TranslationsCache => _translationsCache;

        private readonly Translation.TranslationResultsCache _translationsCache = new Translation.TranslationResultsCache();

        /// <summary>
        /// Looks up the target segment's matches in the document's translation provider through a translator of the
        /// factory (when the provider can translate); the results become the active segment's when it is the active
        /// one, and the translation memory window shows them (TranslatingSegment).
        /// </summary>
        public void TranslateSegment(ISegmentContainerNode targetSegment, ITranslatorFactory translatorFactory)
        {
            var segmentPair = SegmentPairOf(targetSegment);
            if (segmentPair == null || EditorTranslationProvider == null || !EditorTranslationProvider.CanTranslate)
            {
                return;
            }
            var results = EditorTranslationProvider.Translate(new TranslationMemory.SegmentTranslationRequest(this, segmentPair, new ISegmentPair[0]), translatorFactory);
            if (EditingView != null && ReferenceEquals(targetSegment, EditingView.ActiveTargetSegment))
            {
                EditingView.ActiveSegmentTranslationResults = results;
            }
            OnTranslatingSegment(targetSegment, results);
        }

        private void NativeBilingualDocument_SegmentPropertiesChanged(object sender, SegmentPropertiesChangedEventArgs e)
        {
            ContentChanged?.Invoke(this);
        }

        #endregion

        #region Spell checking

        /// <summary>
        /// The spell checker of the target language, from the spell checker the user chose; null when it has none
        /// for the language.
        /// </summary>
        public ISpellChecker SpellChecker
        {
            get
            {
                var manager = _spellCheckerProvider?.CurrentSpellCheckerExtension?.SpellCheckerManager;
                var language = _descriptor.TargetLanguage ?? _descriptor.SourceLanguage;
                if (manager == null || language == null || !manager.IsLanguageSupported(language.IsoAbbreviation))
                {
                    return null;
                }
                return manager.GetSpellChecker(language.IsoAbbreviation);
            }
        }

        public bool IsSpellCheckerAvailable => _spellCheckerProvider != null && _spellCheckerProvider.IsSpellCheckAvailable && SpellChecker != null;

        /// <summary>
        /// The spelling errors found on the fly in the target segment, or none.
        /// </summary>
        public IReadOnlyCollection<SpellingError> GetSpellingErrors(ISegmentContainerNode segment)
        {
            return _onTheFlySpellChecker?.GetSpellingErrors(segment) ?? new SpellingError[0];
        }

        private void StartOnTheFlySpellChecking()
        {
            var settings = _spellCheckerProvider?.SpellCheckSettings;
            if (settings == null || !settings.EnableOnTheFlySpellCheck || !IsSpellCheckerAvailable)
            {
                return;
            }
            _onTheFlySpellChecker = new OnTheFlySpellChecker(this, SpellChecker, _loggerFactory);
            _onTheFlySpellChecker.SegmentChecked += (sender, e) => SegmentSpellingChecked?.Invoke(this, e);
            _onTheFlySpellChecker.Start(TargetSegments);
        }

        private void StopOnTheFlySpellChecking()
        {
            _onTheFlySpellChecker?.Stop();
            _onTheFlySpellChecker = null;
        }

        public void PauseOnTheFlySpellChecking()
        {
            _onTheFlySpellChecker?.Pause();
        }

        public void ContinueOnTheFlySpellChecking()
        {
            _onTheFlySpellChecker?.Continue();
        }

        #endregion

        /// <summary>
        /// Loads the document's content.
        /// </summary>
        private class LoadJobRequest : AbstractJobRequest
        {
            private readonly TranslatableDocument _document;
            private IBilingualDocument _content;

            public LoadJobRequest(TranslatableDocument document)
                : base(string.Format(StringResources.StandaloneEditorDialog_OpeningDocument, document.Descriptor.Name), true)
            {
                _document = document;
            }

            public override void Execute(IJobExecutionContext context)
            {
                try
                {
                    _content = _document.LoadContent(context);
                }
                catch (UserCancelledException)
                {
                    context.Cancel();
                }
            }

            public override void AfterExecute(IJob job)
            {
                switch (job.Status)
                {
                    case JobStatus.Completed:
                        _document.OnLoaded(_content);
                        break;
                    case JobStatus.Failed:
                        _document.OnLoadFailed(job.Exception);
                        break;
                    default:
                        _document.OnLoadCancelled();
                        break;
                }
            }
        }

        /// <summary>
        /// Verifies the document's content.
        /// </summary>
        private class VerifyJobRequest : AbstractJobRequest
        {
            private readonly TranslatableDocument _document;
            private List<MessageEventArgs> _messages = new List<MessageEventArgs>();

            public VerifyJobRequest(TranslatableDocument document)
                : base(string.Format(StringResources.TranslatableDocument_Verify, document.Descriptor.Name), true)
            {
                _document = document;
            }

            public override void Execute(IJobExecutionContext context)
            {
                _messages = _document.VerifyContent();
            }

            public override void AfterExecute(IJob job)
            {
                if (job.Status == JobStatus.Failed)
                {
                    _document._log?.LogError(job.Exception, StringResources.TranslatableDocument_VerifyFailed);
                }
                _document.OnVerified(_messages);
            }
        }

        /// <summary>
        /// The iterator of a document without segments: it has none to move to.
        /// </summary>
        private class EmptySegmentIterator : ISegmentIterator
        {
            public ISegmentContainerNode CurrentSegment => throw new InvalidOperationException(StringResources.IteratorPosition);

            public bool Next() => false;

            public bool Previous() => false;

            public Predicate<ISegmentContainerNode> ShouldIteratorSkipSegment { get; set; }
        }

        /// <summary>
        /// Lets only one file of the document through, for writing a merged document back file by file.
        /// </summary>
        private class SingleFileFilter : AbstractBilingualContentProcessor
        {
            private readonly int _fileIndex;
            private int _currentFile = -1;

            public SingleFileFilter(int fileIndex)
            {
                _fileIndex = fileIndex;
            }

            private bool InFile => _currentFile == _fileIndex;

            public override void SetFileProperties(IFileProperties fileInfo)
            {
                _currentFile++;
                if (InFile)
                {
                    base.SetFileProperties(fileInfo);
                }
            }

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                if (InFile)
                {
                    base.ProcessParagraphUnit(paragraphUnit);
                }
            }

            public override void FileComplete()
            {
                if (InFile)
                {
                    base.FileComplete();
                }
            }
        }
    }
}
