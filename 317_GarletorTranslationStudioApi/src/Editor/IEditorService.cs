using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// The editor: the documents open in it, the one that is active, and the windows beside it that show the
    /// active segment's translation results.
    /// </summary>
    public interface IEditorService : IService
    {
        /// <summary>
        /// Raised when another document becomes the active one (or none is); the handler gets the new one.
        /// </summary>
        event DocumentEventHandler ActiveDocumentChanged;

        event DocumentEventHandler DocumentOpened;

        event DocumentEventHandler DocumentClosed;

        /// <summary>
        /// The document shown in the editor; null when none is open.
        /// </summary>
        IDocument ActiveDocument { get; set; }

        DocumentCollection Documents { get; }

        ITranslatableDocumentEditor TranslatableDocumentEditor { get; }

        ITranslationMemoryWindow TranslationMemoryWindow { get; }

        IConcordanceSearchWindow ConcordanceSearchWindow { get; }

        ISubsegmentMatchesWindow SubsegmentMatchesWindow { get; }

        /// <summary>
        /// The fonts the active document's source and target are shown in.
        /// </summary>
        string ActiveEditorSourceFontName { get; }

        string ActiveEditorTargetFontName { get; }

        ITranslatableDocument OpenTranslatableFile(ITranslatableFile translatableFile);

        ITranslatableDocument OpenTranslatableFile(ITranslatableFile translatableFile, WorkflowStage workflowStage);

        ITranslatableDocument OpenTranslatableFile(ITranslatableDocumentDescriptor descriptor);

        /// <summary>
        /// Opens each file as a document of its own, in the stage of the same index.
        /// </summary>
        void OpenTranslatableFiles(ITranslatableFile[] translatableFiles, WorkflowStage[] workflowStages);

        /// <summary>
        /// Opens the files together as one document.
        /// </summary>
        ITranslatableDocument OpenTranslatableFilesMerged(ITranslatableFile[] translatableFiles);

        ITranslatableDocument OpenTranslatableFilesMerged(ITranslatableFile[] translatableFiles, WorkflowStage workflowStage);

        void SaveAllDocuments();

        /// <summary>
        /// Closes the documents the predicate picks, asking to save those with changes; false when the user
        /// cancelled (the documents after it stay open); with autoSave they are saved without asking.
        /// </summary>
        bool CloseAllDocuments(Predicate<IDocument> predicate, bool promptToSave = true, bool autoSave = false);

        /// <summary>
        /// Closes the documents the files are open in; their descriptors come back, so that they can be
        /// opened again.
        /// </summary>
        bool CloseAllDocuments(ITranslatableFile[] translatableFiles, out List<ITranslatableDocumentDescriptor> closedDescriptors, bool promptToSave);

        /// <summary>
        /// Offers to open again the documents closed before a batch task ran.
        /// </summary>
        void PromptReopenFileAfterBatchProcessing(IEnumerable<ITranslatableDocumentDescriptor> descriptors);

        /// <summary>
        /// Drops the projects' documents from the recently opened documents.
        /// </summary>
        void RemoveRecentDocumentsFromProjects(IProject[] projects);

        void ShowConcordanceSearchWindow(bool focus);
    }
}
