/*
 * Keeps the open documents in opening order, and for each one opened while an editor view existed
 * it keeps an editor context. Opening reuses an open document with the same descriptor, or creates
 * one through the translatable document editor, registers it, raises DocumentOpened, makes it
 * active and starts loading it. A document leaves the lists only through its Closed event, which
 * disposes its context and picks a new active document. The editor view is looked up lazily; once
 * it is found, changes to its active view part set the active document, and every change of active
 * document moves the preview master's document context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Shared;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor
{
    /// <summary>
    /// The program's editor service: it opens translatable files as documents in the editor view, keeps the open
    /// documents and the active one (the document of the editor view's active view part), and saves and closes them.
    /// </summary>
    public class EditorService : AbstractService, IEditorService
    {
        private readonly IStudioWindow _studioWindow;
        private readonly ITranslatableDocumentEditor _translatableDocumentEditor;
        private readonly IDefaultFilterManagerProvider _filterManagerProvider;
        private readonly IMessageService _messageService;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _log;
        /// <summary>
        /// Held in opening order; when the active document closes, the last remaining entry becomes
        /// the active one.
        /// </summary>
        private readonly List<IDocument> _documents = new List<IDocument>();
        /// <summary>
        /// Only documents opened while an editor view was found get an entry here; Document_Closed
        /// removes it.
        /// </summary>
        private readonly Dictionary<IDocument, InternalEditorContext> _contexts = new Dictionary<IDocument, InternalEditorContext>();
        private IDocument _activeDocument;
        private IEditorView _editorView;

        public EditorService(IStudioWindow studioWindow, ITranslatableDocumentEditor translatableDocumentEditor, IDefaultFilterManagerProvider filterManagerProvider,
            IUserSettingsService userSettingsService, IMessageService messageService, ILoggerFactory loggerFactory)
        {
            _studioWindow = studioWindow;
            _translatableDocumentEditor = translatableDocumentEditor;
            _filterManagerProvider = filterManagerProvider;
            _messageService = messageService;
            _loggerFactory = loggerFactory;
            _log = loggerFactory.CreateLogger<EditorService>();
            // The editor is initialised here with this service and with the settings group under
            // the editor's id.
            _translatableDocumentEditor.Init(this, userSettingsService.UserSettings.GetSettingsGroup(TranslationEditor.TranslatableDocumentEditor.EditorId));
        }

        public event DocumentEventHandler ActiveDocumentChanged;
        public event DocumentEventHandler DocumentOpened;
        public event DocumentEventHandler DocumentClosed;

        #region Documents

        /// <summary>
        /// A copy, so documents opening or closing don't change a collection a caller is going
        /// through.
        /// </summary>
        public DocumentCollection Documents => new DocumentCollection(_documents.ToList());

        /// <summary>
        /// The document of the editor view's active document view part; setting it activates the document's view part.
        /// </summary>
        public IDocument ActiveDocument
        {
            get => _activeDocument;
            set
            {
                // Only a document with a context has a view part to bring forward; others just
                // become active. Null clears the active document without activating anything.
                if (value != null && _contexts.TryGetValue(value, out var context))
                {
                    context.ActivateDocumentViewPart();
                }
                SetActiveDocument(value);
            }
        }

        private void SetActiveDocument(IDocument document)
        {
            // Setting the same document again raises no event and leaves the previews alone.
            if (ReferenceEquals(_activeDocument, document))
            {
                return;
            }
            var previous = _activeDocument;
            _activeDocument = document;
            // The previews follow the active document.
            var previewMaster = StudioPluginManager.Resolve<IPreviewMaster>();
            if (previous is ITranslatableDocument previousDocument)
            {
                // The previous document's preview context goes before the new one is set.
                previewMaster.RemoveDocumentContext(previousDocument);
            }
            if (document is ITranslatableDocument translatableDocument)
            {
                previewMaster.SetDocumentContext(translatableDocument);
            }
            // Raised after the field changed, so handlers reading ActiveDocument see the new
            // document, or null when none is left.
            ActiveDocumentChanged?.Invoke(document);
        }

        public ITranslatableDocumentEditor TranslatableDocumentEditor => _translatableDocumentEditor;

        /// <summary>
        /// The window the editor's view is in.
        /// </summary>
        internal IStudioWindow StudioWindow => _studioWindow;

        #endregion

        #region The editor view's windows

        internal IEditorView EditorView
        {
            get
            {
                // Looked up on each call until found; after that the handlers are attached once.
                // If the view is not an IEditorView, the field stays null and the lookup repeats.
                if (_editorView == null && _studioWindow.Views.TryGetValue("EditorView", out var view))
                {
                    _editorView = view as IEditorView;
                    if (_editorView != null)
                    {
                        _editorView.ActiveViewPartChanged += EditorView_ActiveViewPartChanged;
                        // The editor's own command bars (its TQA menu) show with its documents' view parts.
                        _editorView.RegisterViewPartCommandBarProvider(new Shared.InternalEditorCommandBarProvider((IInternalEditor)_translatableDocumentEditor));
                    }
                }
                return _editorView;
            }
        }

        private T ViewPart<T>(string id) where T : class
        {
            var editorView = EditorView;
            if (editorView == null)
            {
                return null;
            }
            var reference = editorView.ViewParts[id];
            // Null when there is no editor view or the part has not been initialised yet, so the
            // window properties below can return null.
            return reference != null && reference.IsInitialized ? reference.ViewPart as T : null;
        }

        public ITranslationMemoryWindow TranslationMemoryWindow => ViewPart<ITranslationMemoryWindow>("EditorView.TranslationMemoryViewPart");

        public IConcordanceSearchWindow ConcordanceSearchWindow => ViewPart<IConcordanceSearchWindow>("EditorView.ConcordanceSearchViewPart");

        public ISubsegmentMatchesWindow SubsegmentMatchesWindow => ViewPart<ISubsegmentMatchesWindow>("EditorView.SubsegmentMatchesViewPart");

        public void ShowConcordanceSearchWindow(bool focus)
        {
            var editorView = EditorView;
            // No editor view or no such view part means nothing is shown.
            var reference = editorView?.ViewParts["EditorView.ConcordanceSearchViewPart"];
            if (reference == null)
            {
                return;
            }
            editorView.ShowViewPart(reference);
            if (focus)
            {
                ((IViewWithParts)editorView).ActiveViewPart = reference;
            }
        }

        private void EditorView_ActiveViewPartChanged(IViewWithParts view, IViewPartReference viewPartReference)
        {
            // Only document view parts change the active document; activating a tool window keeps
            // the current document.
            if (viewPartReference?.IsInitialized == true && viewPartReference.ViewPart is IDocumentViewPart documentViewPart)
            {
                SetActiveDocument(documentViewPart.Document);
            }
        }

        /// <summary>
        /// The names of the fonts of the active document's languages in the editor.
        /// </summary>
        public string ActiveEditorSourceFontName => (ActiveDocument as TranslatableDocument)?.EditingView?.SideBySideEditor?.Source.Font.Name;

        public string ActiveEditorTargetFontName => (ActiveDocument as TranslatableDocument)?.EditingView?.SideBySideEditor?.Target.Font.Name;

        #endregion

        #region Opening

        public ITranslatableDocument OpenTranslatableFile(ITranslatableFile translatableFile)
        {
            return OpenTranslatableFile(translatableFile, WorkflowStage.Translation);
        }

        public ITranslatableDocument OpenTranslatableFile(ITranslatableFile translatableFile, WorkflowStage workflowStage)
        {
            return OpenTranslatableFile(NewDescriptor(new[] { translatableFile }, workflowStage));
        }

        /// <summary>
        /// Opens the document the descriptor describes, or activates it when it is open already; the document
        /// loads in the background and shows once loaded.
        /// </summary>
        public ITranslatableDocument OpenTranslatableFile(ITranslatableDocumentDescriptor descriptor)
        {
            // An open document whose descriptor is the same document is activated and returned, so
            // the same files never open twice.
            var open = _documents.OfType<ITranslatableDocument>().FirstOrDefault(document => document.Descriptor.IsSameDocument(descriptor));
            if (open != null)
            {
                ActiveDocument = open;
                return open;
            }
            // A server project's files are checked out first, or opened to view, as the user chooses in the check-out
            // checker's dialog; nothing opens when the user cancels or the files can't be had from the server.
            if (descriptor.Project != null && descriptor.Project.IsPublished
                && !(StudioPluginManager.Resolve<IDocumentDescriptorOutChecker>().CheckoutFiles(new[] { descriptor })?.Length > 0))
            {
                return null;
            }
            if (descriptor.FilePaths != null)
            {
                // Files that don't exist are skipped; a read-only file only gets a warning and the
                // document still opens.
                foreach (var path in descriptor.FilePaths.Where(path => File.Exists(path) && new FileInfo(path).IsReadOnly))
                {
                    _messageService?.ShowWarning(string.Format(StringResources.EditorService_WarnEditingReadOnlyFile, path));
                }
            }

            var editor = (IInternalEditor)_translatableDocumentEditor;
            // With no editor view there is no context, so the document is opened with a null
            // context and gets no view part to activate.
            var context = EditorView != null ? new InternalEditorContext(_studioWindow) : null;
            if (context != null)
            {
                // The document is worked on in the editor's view, which comes to the front (and makes its controls).
                _studioWindow.ActiveView = EditorView;
            }
            var newDocument = (ITranslatableDocument)editor.OpenDocument(descriptor, context);
            _documents.Add(newDocument);
            if (context != null)
            {
                _contexts[newDocument] = context;
            }
            // Subscribed so that Document_Closed cleans up however the document comes to be
            // closed.
            newDocument.Closed += Document_Closed;
            DocumentOpened?.Invoke(newDocument);
            // The document is registered and active before BeginLoad, so anything reacting to its
            // loading finds it among the open documents.
            SetActiveDocument(newDocument);
            newDocument.BeginLoad();
            return newDocument;
        }

        public void OpenTranslatableFiles(ITranslatableFile[] translatableFiles, WorkflowStage[] workflowStages)
        {
            for (int i = 0; i < translatableFiles.Length; i++)
            {
                // A missing or short stage array falls back to Translation: with three files and
                // one stage, the first file gets that stage and the other two Translation.
                OpenTranslatableFile(translatableFiles[i], workflowStages != null && i < workflowStages.Length ? workflowStages[i] : WorkflowStage.Translation);
            }
        }

        public ITranslatableDocument OpenTranslatableFilesMerged(ITranslatableFile[] translatableFiles)
        {
            return OpenTranslatableFilesMerged(translatableFiles, WorkflowStage.Translation);
        }

        /// <summary>
        /// Opens files of one language direction as one document.
        /// </summary>
        public ITranslatableDocument OpenTranslatableFilesMerged(ITranslatableFile[] translatableFiles, WorkflowStage workflowStage)
        {
            // Counts distinct ISO abbreviations, a missing language counting as null: files in
            // de-DE and de-DE give 1 and open, de-DE and fr-FR give 2 and are refused. An empty
            // array gives 0 and goes on.
            if (translatableFiles.Select(file => file.Language?.IsoAbbreviation).Distinct().Count() > 1)
            {
                _messageService?.ShowError(StringResources.EditorService_CannotMergeFiles);
                return null;
            }
            return OpenTranslatableFile(NewDescriptor(translatableFiles, workflowStage));
        }

        private TranslatableDocumentDescriptor NewDescriptor(ITranslatableFile[] files, WorkflowStage workflowStage)
        {
            return new TranslatableDocumentDescriptor(_filterManagerProvider, files, workflowStage, _loggerFactory.CreateLogger<TranslatableDocumentDescriptor>());
        }

        #endregion

        #region Saving and closing

        public void SaveAllDocuments()
        {
            // The dirty documents are collected into a list before any is saved.
            foreach (var document in _documents.Where(document => document.IsDirty).ToList())
            {
                document.Save();
            }
        }

        /// <summary>
        /// Closes the documents the predicate takes; a document with changes is saved first when the user says so,
        /// and one the user keeps open stops the closing. Returns whether all of them closed.
        /// </summary>
        public bool CloseAllDocuments(Predicate<IDocument> predicate, bool promptToSave = true, bool autoSave = false)
        {
            // Closing can remove documents from the list through Document_Closed, so the loop goes
            // over a copy; a null predicate takes every document.
            foreach (var document in _documents.Where(document => predicate == null || predicate(document)).ToList())
            {
                // With autoSave a dirty document is saved without asking and the prompt is off;
                // with promptToSave false and no autoSave, changes are dropped without asking.
                if (autoSave && document.IsDirty)
                {
                    document.Save();
                }
                // The first document that stays open stops the loop; documents closed before it
                // stay closed.
                if (!CloseDocument(document, promptToSave && !autoSave))
                {
                    return false;
                }
            }
            return true;
        }

        public bool CloseAllDocuments(ITranslatableFile[] translatableFiles, out List<ITranslatableDocumentDescriptor> closedDescriptors, bool promptToSave)
        {
            closedDescriptors = new List<ITranslatableDocumentDescriptor>();
            // Matched by file Guid, so a merged document closes if any one of its files is in the
            // list.
            var guids = new HashSet<Guid>(translatableFiles.Select(file => file.Guid));
            foreach (var document in _documents.OfType<ITranslatableDocument>().ToList())
            {
                if (!document.Descriptor.TranslatableFiles.Any(file => guids.Contains(file.Guid)))
                {
                    continue;
                }
                if (!CloseDocument(document, promptToSave))
                {
                    return false;
                }
                // A descriptor is recorded only once its document has closed, ready for
                // PromptReopenFileAfterBatchProcessing.
                closedDescriptors.Add(document.Descriptor);
            }
            return true;
        }

        private bool CloseDocument(IDocument document, bool promptToSave)
        {
            // No closes without saving, Yes saves first, Cancel keeps the document open; a clean
            // document closes without a question.
            if (promptToSave && document.IsDirty)
            {
                var answer = _messageService.ShowYesNoCancelWarning(string.Format(StringResources.EditorService_SaveChangesPrompt, document.Title));
                if (answer == Buttons.Cancel)
                {
                    return false;
                }
                if (answer == Buttons.Yes)
                {
                    document.Save();
                }
            }
            return document.Close();
        }

        private void Document_Closed(IDocument document)
        {
            // Unsubscribed first so this cleanup runs once for the document.
            document.Closed -= Document_Closed;
            _documents.Remove(document);
            if (_contexts.TryGetValue(document, out var context))
            {
                _contexts.Remove(document);
                context.CloseDocumentViewPart();
                context.Dispose();
            }
            if (ReferenceEquals(_activeDocument, document))
            {
                // The most recently opened remaining document becomes active, or null when none is
                // left.
                SetActiveDocument(_documents.LastOrDefault());
            }
            // Raised after cleanup, so handlers no longer find the document in Documents.
            DocumentClosed?.Invoke(document);
        }

        /// <summary>
        /// Offers to open again the documents a batch task closed.
        /// </summary>
        public void PromptReopenFileAfterBatchProcessing(IEnumerable<ITranslatableDocumentDescriptor> descriptors)
        {
            // Null or empty input asks nothing.
            var closed = descriptors?.ToList();
            if (closed == null || closed.Count == 0)
            {
                return;
            }
            if (_messageService.ShowYesNoInformation(StringResources.PromptReopenFileAfterBatchProcessing) == Buttons.Yes)
            {
                foreach (var descriptor in closed)
                {
                    OpenTranslatableFile(descriptor);
                }
            }
        }

        public void RemoveRecentDocumentsFromProjects(IProject[] projects)
        {
            // The manager may not be registered, in which case nothing is removed.
            var recentDocumentsManager = Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<IRecentDocumentsManager>();
            if (recentDocumentsManager == null)
            {
                return;
            }
            var guids = new HashSet<Guid>(projects.Select(project => project.Guid));
            foreach (var descriptor in recentDocumentsManager.Documents.OfType<ITranslatableDocumentDescriptor>().ToList())
            {
                // Recent documents without a project are kept.
                if (descriptor.Project != null && guids.Contains(descriptor.Project.Guid))
                {
                    recentDocumentsManager.RemoveRecentDocument(descriptor);
                }
            }
        }

        #endregion

        protected override void OnStop()
        {
            // Stopping the service closes every document without prompting; changes are not saved
            // and the result is ignored.
            CloseAllDocuments(document => true, false);
            base.OnStop();
        }
    }
}
