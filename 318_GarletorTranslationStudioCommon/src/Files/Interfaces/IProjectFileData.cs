using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    /// <summary>
    /// The file data interface.
    /// </summary>
    public interface IProjectFileData 
    {
        #region properties

        /// <summary>
        /// Gets or sets the source language.
        /// </summary>
        Language Language { set; get; }

        /// <summary>
        /// Gets the project.
        /// </summary>
        IProject Project { get; }

        #endregion

        /// <summary>
        /// Occurs when an error occurs during adding file.
        /// </summary>
        event ErrorAddingFileEventHandler ErrorAddingFile;

        /// <summary>
        /// Occurs when files have changed.
        /// </summary>
        event EventHandler FilesChanged;

        /// <summary>
        /// Occurs when the folders have changed.
        /// </summary>
        event EventHandler FoldersChanged;

        /// <summary>
        /// Occurs when progress is reported.
        /// </summary>
        event GenericCancelableProgressEventHandler Progress;

        /// <summary>
        /// Occurs when a task fails.
        /// </summary>
        event TaskFailedEventHandler TaskFailed;

        /// <summary>
        /// Occurs when there is a warning adding a file.
        /// </summary>
        event WarningAddingFileEventHandler WarningAddingFile;

        #region Methods

        /// <summary>
        /// Adds the given paths to one folder. Paths already in existingFiles are the caller's
        /// record of what the project holds, so the implementation can tell a duplicate from a new
        /// file.
        /// </summary>
        ICollection<IProjectFile> AddFiles(
                                            ICollection<string> files,
                                            Folder folder,
                                            ICollection<string> existingFiles
                                          );

        /// <summary>
        /// Adds the files.
        /// </summary>
        /// <param name="files">
        /// Key: source path.<br/>
        /// Value: folder<br/>
        /// </param>
        /// <param name="existingFiles">
        /// The existing files.
        /// </param>
        /// <returns>
        /// </returns>
        ICollection<IProjectFile> AddFiles(
                                           IDictionary<string, Folder> files, 
                                           ICollection<string> existingFiles
                                          );

        /// <summary>
        /// Adds project files from the specified folder to the specified target folder.
        /// </summary>
        /// <param name="sourceFolder">
        /// The source folder.
        /// </param>
        /// <param name="targetFolder">
        /// The target folder.
        /// </param>
        /// <param name="recursive">
        /// The recursive.
        /// </param>
        /// <param name="badFiles">
        /// The bad files.
        /// </param>
        /// <returns>
        /// </returns>
        ICollection<IProjectFile> AddFilesFromFolder(
                                                        string sourceFolder,
                                                        Folder targetFolder,
                                                        bool recursive,
                                                        ICollection<string> badFiles
                                                    ); 

        /// <summary>
        /// Adds the folder.
        /// </summary>
        /// <param name="parent">
        /// The parent.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// </returns>
        Folder AddFolder(Folder parent,string name);
       
        /// <summary>
        /// Clears the list of added folders history.
        /// </summary>
        void ClearListOfAddedFoldersHistory();

        /// <summary>
        /// Gets all the project files in the specified folder.
        /// </summary>
        /// <param name="folder">
        /// The specified folder.
        /// </param>
        /// <param name="allDescendants">
        /// <para>a value indicating</para>
        /// <para><c>true</c> if all the descendant folders should be searched</para>
        /// <para>otherwise only the top folder.</para>
        /// </param>
        /// <returns>
        /// a list of corresponding project files.
        /// </returns>
        List<Garletor.ProjectApi.IProjectFile> GetFiles(Folder folder,bool allDescendants);

        /// <summary>
        /// Gets the project files in the specified folder.
        /// The result is filtered by the specified project file filter.
        /// </summary>
        /// <param name="folder">
        /// The folder where to search.
        /// </param>
        /// <param name="allDescendants">
        /// indicates if the descendant folders should be searched.
        /// </param>
        /// <param name="filter">
        /// The specified project file filter.
        /// </param>
        /// <returns>
        /// a list of corresponding project files.
        /// </returns>
        List<Garletor.ProjectApi.IProjectFile> GetFiles(Folder folder,bool allDescendants,IProjectFileFilter filter);
        
        /// <summary>
        /// Gets the folder corresponding to the specified path.
        /// </summary>
        /// <param name="path">
        /// The path to the folder to retrieve.
        /// </param>
        /// <returns>
        /// the <see cref="Folder"/> corresponding to the specified path or <c>null</c> if there is no such folder found.
        /// </returns>
        Folder GetFolder(string path);

        /// <summary>
        /// Gets a list of root folders.
        /// </summary>
        /// <returns>
        /// a list of root <see cref="Garletor.TranslationStudio.Common.Files.Folder"/>s.
        /// </returns>
        List<Folder> GetRootFolders();

        /// <summary>
        /// merges the specified translatable files into a merged file.
        /// </summary>
        /// <param name="translatableFiles">
        /// The files to be merged.
        /// </param>
        /// <param name="mergedFileName">
        /// The merged file name.
        /// </param>
        /// <param name="mergedFileFolder">
        /// The merged file folder.
        /// </param>
        /// <returns>
        /// </returns>
        IMergedTranslatableFile MergeFiles(
                                            ITranslatableFile[] translatableFiles, 
                                            string mergedFileName, 
                                            Folder mergedFileFolder
                                          );

        /// <summary>
        /// Same inputs as AddFiles, kept as a separate entry point so callers can choose the
        /// quicker add path; results are returned in the same form.
        /// </summary>
        ICollection<IProjectFile> QuickAddFiles(
                                                ICollection<string> files,
                                                Folder folder,
                                                ICollection<string> existingFiles
                                               );

        /// <summary>
        /// Refreshes the project file data.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Relocates the source files from another language directory to the active one.
        /// </summary>
        /// <param name="oldLanguage">
        /// The old Language.
        /// </param>
        /// <param name="newLanguage">
        /// The new Language.
        /// </param>
        void RelocateSourceFiles(Language oldLanguage,Language newLanguage);

        /// <summary>
        /// Removes the specified file from its associated merged file if any.
        /// </summary>
        /// <param name="file">
        /// The file to be removed from its associated merged file.
        /// </param>
        void RemoveFileFromMergedFile(ITranslatableFile file);
        
        /// <summary>
        /// Removes the specified files.
        /// </summary>
        /// <param name="files">
        /// The files.
        /// </param>
        /// <param name="removeEmptySubFolders"></param>
        void RemoveFiles(ICollection<IProjectFile> files, bool removeEmptySubFolders);

        /// <summary>
        /// Removes the folder with all its underlying files corresponding to the specified folder.
        /// </summary>
        /// <param name="folder">
        /// the folder to be removed.
        /// </param>
        void RemoveFolder(Folder folder);

        /// <summary>
        /// Removes the specified merged file.
        /// </summary>
        /// <param name="mergedFile">
        /// The merged file to be removed.
        /// </param>
        void RemoveMergedFile(IMergedTranslatableFile mergedFile);

        /// <summary>
        /// Batch form of RemoveMergedFile for several merged files at once.
        /// </summary>
        void RemoveMergedFiles(IEnumerable<IMergedTranslatableFile> mergedFiles);

        /// <summary>
        /// Reverts the prepare operation.
        /// </summary>
        void RevertPrepare();

        /// <summary>
        /// Updates the file.
        /// </summary>
        /// <param name="file">
        /// The file to be updated.
        /// </param>
        /// <param name="folder">
        /// The folder where the file will be placed
        /// </param>
        /// <param name="existingFiles">
        /// The existing files.
        /// </param>
        /// <param name="selectedTranslatableFile">
        /// <para/>In the case when the updated file is a child of a merged file, references to the other children 
        /// <para/>of that merged file are set to this parameter. Otherwise to this parameter will be assigned the
        /// <para/>same reference as in the <b>file</b> parameter.
        /// </param>
        /// <returns>
        /// </returns>
        ICollection<IProjectFile> UpdateFile(
                                                string file, 
                                                Folder folder,
                                                ICollection<string> existingFiles,
                                                ITranslatableFile selectedTranslatableFile
                                            );

        #endregion
    }
}
