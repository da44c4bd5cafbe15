using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Helpers
{
    /// <summary>
    /// Compares the paths of package parts however their separators and case are written.
    /// </summary>
    internal static class FileHelper
    {
        /// <summary>
        /// The path with forward slashes, without a leading one; lower case unless keepCase.
        /// </summary>
        public static string GetNormalizedPath(string path, bool keepCase)
        {
            if (path == null)
            {
                return null;
            }

            var normalizedPath = path.Replace('\\', '/').TrimStart('/');
            return keepCase ? normalizedPath : normalizedPath.ToLowerInvariant();
        }

        public static bool IsPathEqualTo(string path, string otherPath)
        {
            return string.Equals(GetNormalizedPath(path, false), GetNormalizedPath(otherPath, false), StringComparison.Ordinal);
        }
    }
}
