/*
 * Data contract for mapping external review files onto translatable project files. It holds the
 * mapping lists, reads the project's root folders and their files, adds and removes review files
 * by item, by GUID, by folder or for the whole project, and raises events. The events cover
 * changes to files, to one folder or to the folder set, and OnFilesChanged and OnFolderChanged
 * exist as methods next to them.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings
{
    public interface IExternalReviewFileData
    {
        // External Review mapping
        List<ExternalReviewMappingItem> ExternalReviewMapping { get; }

        List<IFileMappingItem> FileMappingItems { get; }

        ITranslatableFile[] SelectedFiles { get; }

        bool AddFile(Language language, ITranslatableFile[] filesInProject, string[] filesToAdd);

        List<IProjectFile> GetFiles(Folder folder, bool allDescendants);

        /// <summary>
        /// This overload adds an IProjectFileFilter to the folder and allDescendants arguments.
        /// </summary>
        List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter);

        List<Folder> GetRootFolders();

        void OnFilesChanged();

        void OnFolderChanged(Folder f);

        void Refresh();

        void RemoveAllMappingsInFolder(Folder folder);

        void RemoveAllReviewMappingsInProject();

        void RemoveBilingualReviewFile(FileListItem[] items);

        void RemoveReviewFileByGuid(Guid guid);

        event EventHandler FilesChanged;

        /// <summary>
        /// Uses FolderEventHandler, so subscribers receive the affected Folder instead of a sender
        /// and EventArgs.
        /// </summary>
        event FolderEventHandler FolderChanged;

        event EventHandler FoldersChanged;
    }
}
