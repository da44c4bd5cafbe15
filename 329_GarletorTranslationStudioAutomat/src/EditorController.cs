using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults;
using Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TranslationResults;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// The editor view as plug-ins reach it: the documents open in it, the active one, and the events of documents
    /// opened and activated.
    /// </summary>
    [BindController("EditorView")]
    public class EditorController : AbstractBindedController
    {
        private readonly IEditorService _editorService;
        private readonly Dictionary<ITranslatableDocument, Document> _documents = new Dictionary<ITranslatableDocument, Document>();
        private TranslationResultsController _translationResults;
        private TermRecognitionResultsController _termRecognitionResults;

        /// <param name="documentFromPathOpener">The editor's opener of files from disk (319's); no plug-in in the source opens a
        /// file by path through the controller.</param>
        public EditorController(IStudioWindow studioWindow, ITranslatableDocumentFromPathOpener documentFromPathOpener, IEditorService editorService)
            : base(studioWindow)
        {
            _editorService = editorService;
            _editorService.ActiveDocumentChanged += document => ActiveDocumentChanged.Raise(this, new DocumentEventArgs(ActiveDocument));
            _editorService.DocumentOpened += OnDocumentOpened;
            _editorService.DocumentClosed += OnDocumentClosed;
        }

        /// <summary>
        /// Raised when another document (or none) becomes the active one.
        /// </summary>
        public event EventHandler<DocumentEventArgs> ActiveDocumentChanged;

        /// <summary>
        /// Raised when a document is opened in the editor.
        /// </summary>
        public event EventHandler<DocumentEventArgs> Opened;

        /// <summary>
        /// Raised when a document of the editor is closed.
        /// </summary>
        public event EventHandler<DocumentEventArgs> Closed;

        /// <summary>
        /// The document active in the editor; null when none is.
        /// </summary>
        public IStudioDocument ActiveDocument => ToPublic(_editorService.ActiveDocument);

        /// <summary>
        /// The editor's translation results window (its translation memory view part) as plug-ins read and use it: made
        /// once the editor has made that window, null until then.
        /// </summary>
        public ITranslationResultsController TranslationResults
        {
            get
            {
                if (_translationResults == null && _editorService.TranslationMemoryWindow != null)
                {
                    _translationResults = new TranslationResultsController(_editorService);
                }
                return _translationResults;
            }
        }

        /// <summary>
        /// The terms the active document's termbase provider recognised in its active segment, as plug-ins read them
        /// (made when first asked for).
        /// </summary>
        public ITermRecognitionResultsController TermRecognitionResultsController
        {
            get
            {
                if (_termRecognitionResults == null)
                {
                    _termRecognitionResults = new TermRecognitionResultsController(_editorService);
                }
                return _termRecognitionResults;
            }
        }

        /// <summary>
        /// The translatable documents open in the editor.
        /// </summary>
        public IEnumerable<IStudioDocument> GetDocuments()
        {
            return _editorService.Documents.Cast<IDocument>().Select(ToPublic).Where(document => document != null).ToList();
        }

        private void OnDocumentOpened(IDocument document)
        {
            var opened = ToPublic(document);
            if (opened != null)
            {
                Opened.Raise(this, new DocumentEventArgs(opened));
            }
        }

        private void OnDocumentClosed(IDocument document)
        {
            var translatableDocument = document as ITranslatableDocument;
            if (translatableDocument != null && _documents.TryGetValue(translatableDocument, out var closed))
            {
                _documents.Remove(translatableDocument);
                Closed.Raise(this, new DocumentEventArgs(closed));
            }
        }

        private Document ToPublic(IDocument document)
        {
            var translatableDocument = document as TranslatableDocument;
            if (translatableDocument == null)
            {
                return null;
            }
            if (!_documents.TryGetValue(translatableDocument, out var publicDocument))
            {
                publicDocument = new Document(translatableDocument);
                _documents.Add(translatableDocument, publicDocument);
            }
            return publicDocument;
        }
    }
}
