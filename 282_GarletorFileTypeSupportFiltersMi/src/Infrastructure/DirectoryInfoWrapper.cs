using System;
using System.IO;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Thin wrapper over DirectoryInfo, so file-system access can be replaced.
    /// </summary>
    internal class DirectoryInfoWrapper : IDirectoryInfo
    {
        private readonly DirectoryInfo _directoryInfo;

        public DirectoryInfoWrapper(string path)
        {
            _directoryInfo = new DirectoryInfo(path);
        }

        public bool Exists
        {
            get { return _directoryInfo.Exists; }
        }

        /// <summary>
        /// The folder above, or null at a root.
        /// </summary>
        public IDirectoryInfo Parent
        {
            get { return _directoryInfo.Parent == null ? null : new DirectoryInfoWrapper(_directoryInfo.Parent.FullName); }
        }

        public void Create()
        {
            _directoryInfo.Create();
        }

        public void Delete()
        {
            // Deletes recursively, including all contents.
            _directoryInfo.Delete(true);
        }

        /// <summary>
        /// The bytes of the files the file filter accepts, in this folder and in the subfolders
        /// (at any depth) the folder filter accepts. Filters get full paths.
        /// </summary>
        public long DetermineTotalSize(Predicate<string> directoriesFilter, Predicate<string> filesFilter)
        {
            return DetermineTotalSize(_directoryInfo, directoriesFilter, filesFilter);
        }

        private static long DetermineTotalSize(DirectoryInfo directory, Predicate<string> directoriesFilter, Predicate<string> filesFilter)
        {
            var size = directory.GetFiles().Where(file => filesFilter(file.FullName)).Sum(file => file.Length);
            return directory.GetDirectories()
                .Where(subDirectory => directoriesFilter(subDirectory.FullName))
                .Aggregate(size, (total, subDirectory) => total + DetermineTotalSize(subDirectory, directoriesFilter, filesFilter));
        }
    }
}
