/*
 * Finds the deepest project folder shared by a set of translatable files. The public method folds
 * the files' FolderInProject values pairwise through the private helper, which compares
 * backslash-separated segments from the start and keeps the matching prefix. Once the running
 * result is empty, no later file can widen it, so the loop stops early.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public static class FolderHierarchy
    {
        public static string GetDeepestCommonFolder(IEnumerable<ITranslatableFile> files)
        {
            // Stays null and is returned as null when files is empty.
            string commonFolderPath = null;
            foreach (ILanguageFile languageFile in files)
            {
                var folder = languageFile.FolderInProject;
                if (commonFolderPath is null)
                {
                    commonFolderPath = folder;
                }
                else
                {
                    commonFolderPath = GetDeepestCommonFolder(commonFolderPath, folder);
                }

                if (commonFolderPath.Length == 0)
                {
                    break; //no root folder
                }
            }
            return commonFolderPath;
        }

        /// <summary>
        /// Segments compare case-sensitively, and each kept segment is followed by a backslash; for
        /// example "a\b" and "a\c" give "a\".
        /// </summary>
        private static string GetDeepestCommonFolder(string folder1, string folder2)
        {
            if (folder1.Length == 0 || folder2.Length == 0)
            {
                return string.Empty;
            }

            var folder1Parts = folder1.Split('\\');
            var folder2Parts = folder2.Split('\\');
            var commonFolderPath = new StringBuilder();
            for (int i = 0; i < folder1Parts.Length; ++i)
            {
                if (folder2Parts.Length <= i || !folder1Parts[i].Equals(folder2Parts[i]))
                {
                    break;
                }
                commonFolderPath.Append(folder1Parts[i]);
                commonFolderPath.Append('\\');
            }
            return commonFolderPath.ToString();
        }
    }
}
