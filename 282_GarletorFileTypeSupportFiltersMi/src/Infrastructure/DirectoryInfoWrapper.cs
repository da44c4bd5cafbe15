using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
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

        public void Create()
        {
            _directoryInfo.Create();
        }

        public void Delete()
        {
            // Deletes recursively, including all contents.
            _directoryInfo.Delete(true);
        }
    }
}
