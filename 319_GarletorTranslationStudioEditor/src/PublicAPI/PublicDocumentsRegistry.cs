/*
 * Exposes the editor's open documents through string ids taken from each document's descriptor, so
 * callers can activate, open, close and save documents without holding document objects. Each
 * id-based operation finds the document with a case-insensitive search of the editor's document
 * list. When no document matches, it does nothing or returns an empty string. Opening by project
 * file ids checks every id against the open projects and throws on the first file that has no
 * owner, is missing, is not translatable or is not bilingual. It then opens one file alone or
 * several as a merged document. Activation is requested by publishing a focus event rather than by
 * setting the active document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Editor.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.API.Editor;

namespace Garletor.TranslationStudio.Editor.PublicAPI
{
    internal class PublicDocumentsRegistry : IDocumentsRegistry
    {
        private readonly IEditorService _editorService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly ITranslatableDocumentFromPathOpener _documentOpener;
        private readonly IEventAggregator _eventAggregator;

        public PublicDocumentsRegistry(IEditorService editorService, IProjectManagementService projectManagementService, ITranslatableDocumentFromPathOpener documentOpener, IEventAggregator eventAggregator)
        {
            _editorService = editorService;
            _projectManagementService = projectManagementService;
            _documentOpener = documentOpener;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Returns the id as the caller passed it, not the descriptor's casing, because the lookup
        /// ignores case; an unknown id publishes nothing and yields an empty string.
        /// </summary>
        public string ActivateDocument(string documentId)
        {
            var document = FromId(documentId);
            if (document != null)
            {
                _eventAggregator.Publish(new EditorFocusActiveDocumentEvent(document.Descriptor.Id));
                return documentId;
            }

            return string.Empty;
        }

        public void Close(string documentId)
        {
            var document = FromId(documentId);
            if (document != null)
            {
                document.Close(true);
            }
        }

        public string GetActiveDocument()
        {
            var activeDocument = _editorService.ActiveDocument;
            return activeDocument == null ? string.Empty : activeDocument.Descriptor.Id;
        }

        public IEnumerable<string> GetDocuments()
        {
            // `Select` is deferred, so the sequence reflects the editor's document list at the
            // time it is enumerated, not when this method was called.
            return _editorService.Documents.Select(x => x.Descriptor.Id);
        }

        /// <summary>
        /// An empty string means the opener returned no document; otherwise the opened document
        /// becomes the active one before its id is returned.
        /// </summary>
        public string Open(string filePath)
        {
            var document = _documentOpener.Open(filePath);
            if (document == null)
            {
                return string.Empty;
            }

            _editorService.ActiveDocument = document;
            return document.Descriptor.Id;
        }

        public string OpenMerged(IEnumerable<Guid> projectFileIds, EditingMode editingMode)
        {
            var files = new List<ITranslatableFile>();
            foreach (var fileId in projectFileIds)
            {
                // A file with no owning project gives `Guid.Empty`, so the project lookup below
                // normally finds nothing and the first exception is thrown.
                var projectId = FindFileOwner(fileId);
                var project = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == projectId);
                if (project == null)
                {
                    throw new InvalidOperationException(string.Format("File '{0}' does not belong to any open project!", fileId));
                }

                var projectFile = project.GetProjectFile(fileId);
                if (projectFile == null)
                {
                    throw new InvalidOperationException(string.Format("File '{0}' does not belong to project {1}!", fileId, project.Name));
                }

                var translatableFile = projectFile as ITranslatableFile;
                if (translatableFile == null)
                {
                    throw new InvalidOperationException(string.Format("File '{0}' is not a translatable file!", fileId));
                }

                // Only files whose latest revision is bilingual can be opened; one failing id
                // aborts the whole call before any document is opened.
                if (!translatableFile.LatestRevision.IsBilingual)
                {
                    throw new InvalidOperationException(string.Format("File '{0}' is not bilingual!", fileId));
                }

                files.Add(translatableFile);
            }

            // Reached only when `projectFileIds` is empty, because every id that fails validation
            // has already thrown above.
            if (files.Count == 0)
            {
                throw new InvalidOperationException("No translatable files to open!");
            }

            var workflowStage = ToInternalWorkflowStage(editingMode);
            // For example, one id opens that file on its own via `OpenTranslatableFile`, while
            // three ids go to `OpenTranslatableFilesMerged` and come back as one combined document
            // with one id.
            var document = files.Count == 1 ? _editorService.OpenTranslatableFile(files.First(), workflowStage) : _editorService.OpenTranslatableFilesMerged(files.ToArray(), workflowStage);
            return document.Descriptor.Id;
        }

        public string Open(Guid projectFileId, EditingMode editingMode)
        {
            // Wraps the id in a one-element array so the same validation and exceptions apply, and
            // the single-file branch is the one taken.
            return OpenMerged(new[] {projectFileId}, editingMode);
        }

        public void Save(string documentId)
        {
            var document = FromId(documentId);
            if (document != null)
            {
                document.Save(true);
            }
        }

        public void SaveAs(string documentId)
        {
            var document = FromId(documentId);
            // This method and the two below need a translatable document; an unknown id gives
            // null, which the as-cast keeps null, so they then do nothing, as they do for other
            // document types.
            var translatableDocument = document as ITranslatableDocument;
            if (translatableDocument != null)
            {
                translatableDocument.SaveBilingualAs(true);
            }
        }

        public void SaveSourceAs(string documentId)
        {
            var document = FromId(documentId);
            var translatableDocument = document as ITranslatableDocument;
            if (translatableDocument != null)
            {
                translatableDocument.SaveSourceAs();
            }
        }

        public void SaveTargetAs(string documentId)
        {
            var document = FromId(documentId);
            var translatableDocument = document as ITranslatableDocument;
            if (translatableDocument != null)
            {
                translatableDocument.SaveTargetAs();
            }
        }

        /// <summary>
        /// Scans projects in listed order and returns the first owner's Guid, so if several open
        /// projects hold the same file id, the earliest one wins.
        /// </summary>
        private Guid FindFileOwner(Guid projectFile)
        {
            foreach (var project in _projectManagementService.Projects)
            {
                var projects = project.GetAllProjectFiles();
                var file =
                    projects.FirstOrDefault(x => x.Guid == projectFile);
                if (file != null)
                {
                    return project.Guid;
                }
            }

            return Guid.Empty;
        }

        private IDocument FromId(string documentId)
        {
            // Uses an ordinal, case-insensitive match; if ids differ only in case, the first
            // document in editor order is returned.
            return _editorService.Documents.FirstOrDefault(x => x.Descriptor.Id.Equals(documentId, StringComparison.OrdinalIgnoreCase));
        }

        private WorkflowStage ToInternalWorkflowStage(EditingMode editingMode)
        {
            // Maps the public editing mode onto the internal stage, with Approval becoming
            // SignOff; any other value throws `ArgumentException` whose message is the parameter
            // name.
            switch (editingMode)
            {
                case EditingMode.Translation:
                    return WorkflowStage.Translation;
                case EditingMode.Review:
                    return WorkflowStage.Review;
                case EditingMode.Approval:
                    return WorkflowStage.SignOff;
                default:
                    throw new ArgumentException("editingMode");
            }
        }
    }
}
