using System;
using System.IO;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// A folder on disk, behind the interface the services take.
    /// </summary>
    internal class DirectoryInfoWrapper : IDirectoryInfo
    {
        private readonly DirectoryInfo _directoryInfo;

        public DirectoryInfoWrapper(string path)
            : this(new DirectoryInfo(path))
        {
        }

        private DirectoryInfoWrapper(DirectoryInfo directoryInfo)
        {
            _directoryInfo = directoryInfo;
        }

        public bool Exists => _directoryInfo.Exists;

        /// <summary>
        /// The folder above, or null at a root.
        /// </summary>
        public IDirectoryInfo Parent => _directoryInfo.Parent == null ? null : new DirectoryInfoWrapper(_directoryInfo.Parent);

        public void Create()
        {
            _directoryInfo.Create();
        }

        /// <summary>
        /// Deletes the folder with all it holds.
        /// </summary>
        public void Delete()
        {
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
