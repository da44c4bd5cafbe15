using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Extensions
{
    /// <summary>
    /// Extensions class for <see cref="IProjectFile"/>
    /// </summary>
    public static class ProjectFileExtensions
    {
        /// <summary>
        /// Returns the project files from <paramref name="projectFiles"/> that are assigned to the current user.
        /// </summary>
        /// <param name="projectFiles">The source of the elements which are assigned to the current user</param>
        /// <param name="forLocalTaskFile">True if only files assigned locally to current user should be returned.</param>
        /// <returns>The project files assigned to the current user.</returns>
        public static IEnumerable<IProjectFile> GetAssignedToMeFiles(IEnumerable<IProjectFile> projectFiles, bool forLocalTaskFile = false)
        {
            //if null, return an empty collection
            if (projectFiles != null) return projectFiles.Where(file => IsTaskFileAssignedToMe(file, forLocalTaskFile));

            // A null input gives an empty sequence instead of throwing.
            return new List<IProjectFile>();
        }

        /// <summary>
        /// Checks whether every task file in in the collection is is assigned to the current user.
        /// </summary>
        /// <param name="projectFiles">The project files which should be checked.</param>
        /// <returns>True if all selected task files are assigned to the current user, else returns false.</returns>
        public static bool AreAllSelectedTaskFilesAssignedToCurrentUser(IProjectFile[] projectFiles)
        {
            // All returns true for an empty array and throws for a null one; it checks without the
            // local-only restriction.
            return projectFiles.All(file => IsTaskFileAssignedToMe(file));
        }

        /// <summary>
        /// Checks if the project file is assigned to the current user. If forLocalTaskFile is true it checks
        /// only the project files assigned to the current user locally, otherwise it checks any task file assigned to the current user.
        /// </summary>
        /// <param name="file">The project file which should be checked.</param>
        /// <param name="forLocalTaskFile">True if only files assigned locally to current user should be checked.</param>
        /// <returns>Returns true if the project file is assigned to the current user.</returns>
        public static bool IsTaskFileAssignedToMe(this IProjectFile file, bool forLocalTaskFile = false)
        {
            var localizableFile = file as ILocalizableFile;
            // The check for: localizableFile.HasTargetLanguageFiles is included to overcome a defect
            // which means that the last task file for a source file could sometimes be the file that has been translated and
            // you don't want to open that file as it is complete
            bool localSourceFile = localizableFile != null && (!localizableFile.IsSource || !localizableFile.HasTargetLanguageFiles);
            // When forLocalTaskFile is true, only LastLocalTaskFileAssignedToMe counts; otherwise
            // any last task file assigned to the user counts.
            bool forLocalTaskFileCheck =
                forLocalTaskFile ? localizableFile?.LastLocalTaskFileAssignedToMe != null : localizableFile?.LastTaskFileAssignedToMe != null;
            return localSourceFile && forLocalTaskFileCheck;
        }

        /// <summary>
        /// Opens each distinct existing folder once, so files that share a folder open a single
        /// window.
        /// </summary>
        public static void OpenContainingFolder(IProjectFile[] files)
        {
            if (files == null || files.Length == 0)
            {
                return;
            }

            IEnumerable<string> distinctFolders = files
                .Select(file => Path.GetDirectoryName(file.LocalFilePath))
                .Where(path => !string.IsNullOrEmpty(path))
                .Distinct();
            foreach (var folder in distinctFolders)
            {
                if (Directory.Exists(folder))
                {
                    Process.Start(folder);
                }
                else
                {
                    // The message is shown once per missing folder, so several missing folders
                    // show several messages.
                    GlobalServices.MessageService.ShowInformation(StringResources.ContainingFolderCannotBeFound);
                }
            }
        }

        /// <summary>
        /// Prompt whether or not folder containing files should be opened.
        /// As a result of Yes the folders containing the files will be opened.
        /// </summary>
        /// <param name="files">The project files whose containing folders should be opened.</param>
        /// <param name="question">The question shown to the user.</param>
        public static void PromptOpenContainingFolder(this IProjectFile[] files, string question)
        {
            if (files == null || files.Length == 0)
            {
                return;
            }

            // With no question text, no prompt appears and nothing opens.
            if (string.IsNullOrEmpty(question))
            {
                return;
            }

            var result = GlobalServices.MessageService.AskYesNoQuestion(question);
            // Any answer other than Yes, including closing the dialog, leaves the folders closed.
            if (result == Buttons.Yes)
            {
                OpenContainingFolder(files);
            }
        }

    }
}
