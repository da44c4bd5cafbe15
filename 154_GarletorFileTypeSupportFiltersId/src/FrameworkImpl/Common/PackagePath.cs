using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    /// <summary>
    /// The path in the extracted package of a part the document map names.
    /// </summary>
    internal static class PackagePath
    {
        /// <summary>
        /// The part's path, or null where its name leads out of the package's folder.
        /// </summary>
        public static string Resolve(string extractedArchivePath, string partName)
        {
            if (string.IsNullOrEmpty(partName))
            {
                return null;
            }
            var root = Path.GetFullPath(extractedArchivePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var path = Path.GetFullPath(Path.Combine(root, partName.Replace('\\', '/')));
            return path.StartsWith(root, StringComparison.Ordinal) ? path : null;
        }
    }
}
