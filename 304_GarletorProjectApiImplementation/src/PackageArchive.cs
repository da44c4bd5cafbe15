using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A package file: a zip archive of a package project's project file, at its root, and the
    /// files the package carries, at their paths in the project's folder.
    /// </summary>
    internal static class PackageArchive
    {
        /// <summary>
        /// Writes the project file and the files (given by their path in the project folder) into
        /// a new package file, replacing one already there.
        /// </summary>
        internal static void Write(string packageFilePath, string projectFilePath, string projectFolder, IEnumerable<string> relativeFilePaths)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(packageFilePath));
            Directory.CreateDirectory(folder);
            if (File.Exists(packageFilePath))
            {
                File.Delete(packageFilePath);
            }
            using (ZipArchive archive = ZipFile.Open(packageFilePath, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(projectFilePath, Path.GetFileName(projectFilePath));
                foreach (string relativePath in relativeFilePaths.Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    archive.CreateEntryFromFile(Path.Combine(projectFolder, relativePath), ToEntryName(relativePath));
                }
            }
        }

        /// <summary>
        /// Unpacks a package file into the folder and gives the path of its project file.
        /// </summary>
        internal static string Extract(string packageFilePath, string folder)
        {
            if (!File.Exists(packageFilePath))
            {
                throw new FileNotFoundException(string.Format(ErrorMessages.Package_FileNotFound, packageFilePath), packageFilePath);
            }
            string projectFilePath = null;
            string root = Path.GetFullPath(folder);
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(packageFilePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(e => !string.IsNullOrEmpty(e.Name)))
                    {
                        string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar)));
                        if (!target.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new ProjectApiException(string.Format(ErrorMessages.Package_EntryOutsideFolder, entry.FullName, packageFilePath));
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                        if (entry.FullName == entry.Name && string.Equals(Path.GetExtension(entry.Name), FileTypes.ProjectFileExtension, StringComparison.OrdinalIgnoreCase))
                        {
                            projectFilePath = target;
                        }
                    }
                }
            }
            catch (InvalidDataException exception)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Package_NotAPackage, packageFilePath), exception);
            }
            if (projectFilePath == null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Package_NotAPackage, packageFilePath));
            }
            return projectFilePath;
        }

        private static string ToEntryName(string relativePath)
        {
            return relativePath.Replace('\\', '/').TrimStart('/');
        }
    }
}
