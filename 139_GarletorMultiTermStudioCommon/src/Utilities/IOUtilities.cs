using System.IO;
using System.Linq;

namespace Garletor.MultiTerm.Studio.Common.Utilities
{
    /// <summary>
    /// File-name helpers for saving catalogue objects and definitions under their names.
    /// </summary>
    public static class IOUtilities
    {
        /// <summary>
        /// Returns the name with every character that can't stand in a file name (on Windows or here) replaced by an
        /// underscore; null gives an empty string.
        /// </summary>
        public static string GetSafeFileName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            char[] invalid = Path.GetInvalidFileNameChars().Concat("<>:\"/\\|?*").ToArray();
            return new string(name.Select(c => invalid.Contains(c) || c < ' ' ? '_' : c).ToArray());
        }
    }
}
