using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// Contains all file selector options when a dialog box specifying one single folder path should be used.
    /// </summary>
    public class SingleFolderPathSelector : ISingleFolderPathSelector
    {
        #region Public Methods

        /// <summary>
        /// This method creates a modal folder selection dialog.
        /// </summary>
        /// <param name="title">Default title of the folder.</param>
        /// <param name="location">This is the location for which we open the modal file selection dialog box.</param>
        /// <returns>A folder selection dialog box.</returns>
        public IModalFolderSelectDialog CreateDefaultDialog(string title, string location) =>
            new WindowsModalFolderSelectDialog()
            {
                InputPath = location,
                Title = title
            };

        /// <summary>
        /// This method receives the result path of a modal folder selection dialog.
        /// </summary>
        /// <param name="folderSelectDialog">Folder selection dialog that needs handling.</param>
        /// <returns>Result path.</returns>
        public string GetFolderPath(IModalFolderSelectDialog folderSelectDialog)
        {
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog (false or null)
            // yields a null path rather than an empty string.
            if (folderSelectDialog.ShowDialog() == true)
            {
                return folderSelectDialog.ResultPath;
            }

            return null;
        }

        /// <summary>
        /// This method returns all file paths for a given search pattern.
        /// </summary>
        /// <param name="folderPath">The folder from which the file paths will be extracted.</param>
        /// <param name="isRecursive">Wether or not the search must be done in all subfolders.</param>
        /// <param name="searchPattern">Search pattern for searched files (*.txt, tmp*.*, ...).</param>
        /// <param name="fileExtensions">Optional file extensions that can be specified to refine the search</param>
        /// <returns>File paths for a given search pattern.</returns>
        public string[] GetPathsInFolder(string folderPath, bool isRecursive, string searchPattern, params string[] fileExtensions)
        {
            string[] paths;

            if (string.IsNullOrEmpty(folderPath))
            {
                return null;
            }

            if (string.IsNullOrEmpty(searchPattern))
            {
                // An empty pattern falls back to matching all files, since Directory.GetFiles
                // rejects a null pattern.
                searchPattern = "*.*";
            }

            // Recursive search descends into every subfolder, so one unreadable subfolder makes
            // the whole call return null.
            var searchPath = isRecursive
                ? SearchOption.AllDirectories
                : SearchOption.TopDirectoryOnly;

            try
            {
                var files = Directory.GetFiles(folderPath, searchPattern, searchPath);

                if (fileExtensions == null || fileExtensions.Length == 0)
                {
                    // With no extensions given, every file matching the search pattern is
                    // returned.
                    paths = files.ToArray();
                }
                else
                {
                    var finalFiles = new List<string>();

                    foreach (var suffix in fileExtensions)
                    {
                        // Each extension is matched separately, so a path ending in two listed
                        // extensions appears twice, and results are grouped by extension, not kept
                        // in directory order. EndsWith here is culture-sensitive and
                        // case-sensitive, so ".TXT" does not match ".txt".
                        finalFiles.AddRange(files.Where(path => path.EndsWith(suffix)));
                    }

                    paths = finalFiles.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }

            return paths;
        }

        #endregion Public Methods
    }
}
