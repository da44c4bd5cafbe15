/*
 * Contracts for bilingual reference files in batch processing. IFileData holds the project, the
 * source language, the files added and the errors collected, and it adds and removes the reference
 * files. IFilesController exposes one IFileData and offers adding by language, from a folder or
 * from a map file, and removal of all or selected reference files.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    public interface IFileData
    {
        Language SourceLanguage { get; }

        List<string> AddedFiles { get; }

        List<FileError> FileErrors { get; }

        IProject Project { get; set; }

        void AddBilingualReferenceFiles(ICollection<string> files, Language targetLanguage, ICollection<ITranslatableFile> targetFiles);

        void AddBilingualReferenceFilesFromMapFile(List<BilingualFileMapItem> items, Folder folder);

        bool HasTranslatableFile(string projectFilePath, Language sourceLanguage);

        /// <summary>
        /// Both parameters default to null, so a call with no arguments passes null for both the
        /// file set and the language.
        /// </summary>
        void RemoveBilingualReferenceFiles(ICollection<ITranslatableFile> translatableFiles = null, Language language = null);
    }

    public interface IFilesController
	{
        IFileData FileData { get; }

        void AddFiles(Language language, bool allowMultiSelect, IList<IProjectFile> projectFilesToUpdate);

        /// <summary>
        /// The folder defaults to null when it is left out.
        /// </summary>
        void AddFilesFromFolder(Folder selectedFolder = null);

        void AddFilesFromMapFile(Folder selectedFolder);

        void RemoveAllBilingualReferenceFiles();

        void RemoveSelectedBilingualReferenceFiles(Language language, List<IProjectFile> filesToUpdate);
    }
}
