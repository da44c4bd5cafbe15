/*
 * Contracts for the batch processing file explorer, split into three roles. IDataController holds
 * the project, the selected folder and the interim file data, and it adds and removes review
 * mappings. IDataControllerHelper carries the user interaction: confirmation, picking files,
 * reporting results and the reviewed file extension. IInterimFileData extends the IFileData from
 * the Files interfaces namespace, which is selected through an alias, with mapping items, selected
 * files and removal of review files.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using IFileData = Garletor.TranslationStudio.Common.Files.Interfaces.IFileData;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer
{
    public interface IDataController
    {
        IInterimFileData FileData { get; set; }

        IProject Project { get; set; }

        Folder SelectedFolder { get; set; }

        // Add specific files or folder files in alternative to the normal file structure in the project
        void AddSpecificFile(Folder selectedFolder, ProjectFileModel projectFile);

        void AddFilesFromFolder(ITranslatableFile[] translatableFiles);

        void RemoveAllMappingsFromProject();

        void RemoveSelectedReviewDocument(ProjectFileModel selectedProjectFile);
    }

    public interface IDataControllerHelper
	{
        bool AskForRemoveFilesConfirmation();

        string[] GetFilesFromFolder();

        string GetReviewedFileExtension(IProjectFile projectFile);

        /// <summary>
        /// Receives the files in the project, the list of files recorded as unmapped errors, and
        /// the count of files that were added.
        /// </summary>
        void InformUser(ITranslatableFile[] filesInProject, List<FileError> unmappedFiles, int filesAdded);

        string OpenFiles(string dialogTitle, string fileFilter);
    }

    public interface IInterimFileData : IFileData
    {
        bool AddFile(Language language, ITranslatableFile[] translatableFiles, string[] strings);

        List<IFileMappingItem> FileMappingItems { get; }

        void RemoveAllReviewMappingsInProject();

        void RemoveReviewFileByGuid(Guid guid);

        ITranslatableFile[] SelectedFiles { get; }
    }
}
