/*
 * Converts between absolute paths and paths relative to a data folder, and checks paths. Both
 * conversions normalize the folder through NormalizeFolder, so for a path inside the folder
 * MakeAbsolutePath undoes MakeRelativePath. Paths outside the folder, already relative, or empty
 * pass through unchanged.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Turns paths kept in project files into paths on this machine and back. Paths inside the
    /// project's folder are kept relative to it, so a project folder can be moved.
    /// </summary>
    public class ProjectPathUtil : IProjectPathUtil
    {
        /// <summary>
        /// Both kinds of separator are accepted, whichever style a stored path was written in.
        /// </summary>
        private static readonly char[] Separators = { '\\', '/' };

        public string MakeRelativePath(string path, string localDataFolder)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(localDataFolder) || !IsPathRooted(path))
            {
                // A relative, empty or folderless path is returned as given.
                return path;
            }
            string folder = NormalizeFolder(localDataFolder);
            string fullPath = NormalizeFullPath(path);
            // The folder ends in a separator, so "C:\Data\" matches "C:\Data\Projects\p" (giving
            // "Projects\p") but not "C:\Data2\p"; the comparison ignores case.
            if (fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                return fullPath.Substring(folder.Length);
            }
            // Returns the original path, not the normalized one.
            return path;
        }

        public string MakeAbsolutePath(string path, string localDataFolder)
        {
            if (string.IsNullOrEmpty(path) || IsPathRooted(path) || string.IsNullOrEmpty(localDataFolder))
            {
                return path;
            }
            // The inverse: "Projects\p" with folder "C:\Data" gives "C:\Data\Projects\p".
            return Path.Combine(NormalizeFolder(localDataFolder), ToLocalSeparators(path));
        }

        public string NormalizeFullPath(string folder)
        {
            return Path.GetFullPath(ToLocalSeparators(folder));
        }

        /// <summary>
        /// The full path of the folder, ending in a separator.
        /// </summary>
        public string NormalizeFolder(string folder)
        {
            string full = NormalizeFullPath(folder);
            // A drive root such as "C:\" already ends in a separator and is not given a second
            // one.
            return full.EndsWith(Path.DirectorySeparatorChar.ToString()) ? full : full + Path.DirectorySeparatorChar;
        }

        public string GetProjectNameFromFilePath(string projectFilePath)
        {
            return Path.GetFileNameWithoutExtension(ToLocalSeparators(projectFilePath));
        }

        public void ValidateAbsolutePath(string absoluteFilePath, bool validateExtensions)
        {
            if (string.IsNullOrEmpty(absoluteFilePath) || !IsPathRooted(absoluteFilePath))
            {
                throw new ArgumentException("The path must be absolute: " + absoluteFilePath, "absoluteFilePath");
            }
            if (absoluteFilePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path holds characters a path can't hold: " + absoluteFilePath, "absoluteFilePath");
            }
            if (validateExtensions && string.IsNullOrEmpty(Path.GetExtension(absoluteFilePath)))
            {
                throw new ArgumentException("The file has no extension: " + absoluteFilePath, "absoluteFilePath");
            }
        }

        public bool IsPathRooted(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            // Beyond Path.IsPathRooted, paths starting with "\\" and paths whose second character
            // is ':' also count as rooted.
            return Path.IsPathRooted(path) || path.StartsWith(@"\\") || (path.Length > 1 && path[1] == ':');
        }

        /// <summary>
        /// The folder of a language's files: in the project's folder, or beside the project file
        /// for a project that works on files where they are.
        /// </summary>
        public string GetProjectLanguageDirectory(bool isInPlace, string projectFilePath, string localDataFolder, Language language)
        {
            string baseFolder = isInPlace ? Path.GetDirectoryName(projectFilePath) : localDataFolder;
            // The language's ISO abbreviation is used as the subfolder name.
            return Path.Combine(baseFolder, language.IsoAbbreviation);
        }

        public string MakeRelativePath(IProject project, string path, bool isProjectFile = false)
        {
            return MakeRelativePath(path, project.LocalDataFolder);
        }

        public string MakeAbsolutePath(IProject project, string path, bool isProjectFile)
        {
            return MakeAbsolutePath(path, project.LocalDataFolder);
        }

        public bool IsEmptyOrNonExistingDirectory(string path)
        {
            return Util.IsEmptyOrNonExistingDirectory(path);
        }

        private static string ToLocalSeparators(string path)
        {
            // Replaces each accepted separator in turn with this machine's separator.
            return Separators.Aggregate(path, (p, c) => p.Replace(c, Path.DirectorySeparatorChar));
        }
    }
}
