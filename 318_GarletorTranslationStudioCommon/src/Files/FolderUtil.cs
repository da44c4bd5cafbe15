using System.IO;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.TranslationStudio.Common.Files
{
    public class FolderUtil
    {
        private readonly IDirectory _directory;
        private readonly IFile _file;

        public FolderUtil(IDirectory directory, IFile file)
        {
            _directory = directory;
            _file = file;
        }

        /// <summary>
        /// Copy a directory with all the files and subfolders.
        /// </summary>
        /// <param name="sourcePath">The full path to the source directory</param>
        /// <param name="destinationPath">The full path to the destination directory</param>
        public void CopyDirectory(string sourcePath, string destinationPath)
        {
            // An existing destination is kept and merged into. Creating it first lets the copy of
            // an empty source still leave the folder in place.
            if (!_directory.Exists(destinationPath))
            {
                _directory.CreateDirectory(destinationPath);
            }

            foreach (var directory in _directory.GetDirectories(sourcePath))
            {
                // GetFileName on a folder path gives its last segment, which becomes the subfolder
                // name under the destination.
                var fileName = Path.GetFileName(directory);
                if (!_directory.Exists(Path.Combine(destinationPath, fileName)))
                {
                    _directory.CreateDirectory(Path.Combine(destinationPath, fileName));
                }

                CopyDirectory(directory, Path.Combine(destinationPath, fileName));
            }

            foreach (var file in _directory.GetFiles(sourcePath))
            {
                _file.Copy(file, Path.Combine(destinationPath, Path.GetFileName(file)));
            }
        }

        /// <summary>
        /// Move a directory with all files and subfolders.
        /// </summary>
        /// <param name="sourcePath">The full path to the source directory</param>
        /// <param name="destinationPath">The full path to the destination directory</param>
        public void MoveDirectory(string sourcePath, string destinationPath)
        {
            CopyDirectory(sourcePath, destinationPath);
            // The source is deleted recursively only after the whole copy has returned. If the
            // copy throws, the source stays in place.
            _directory.Delete(sourcePath, true);
        }
    }
}
