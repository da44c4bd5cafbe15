using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Common
{
    /// <summary>
    /// The filter's own working folders in the temporary folder.
    /// </summary>
    internal static class FileUtils
    {
        /// <summary>
        /// Creates a new, empty folder under the temporary folder and gives its path.
        /// </summary>
        public static string GetTempFilterDirectory()
        {
            var directory = Path.Combine(Path.GetTempPath(), "DotNetLibraries", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Deletes the folder with what it holds; a folder that is gone already is left as it is.
        /// </summary>
        public static void DeleteTempFilterDirectory(string directory)
        {
            if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
