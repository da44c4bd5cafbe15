using System;
using System.IO;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Keeps a file's content in a settings string (base64) and writes it back out to a new
    /// temporary folder.
    /// </summary>
    public static class FileSerializer
    {
        /// <summary>
        /// The content of the file at the path as a settings string.
        /// </summary>
        public static string SerializeFile(string path)
        {
            return Convert.ToBase64String(System.IO.File.ReadAllBytes(path));
        }

        /// <summary>
        /// Writes the content to a file in a new temporary folder; an empty or unreadable content
        /// creates nothing.
        /// </summary>
        public static DeserializeFileInfo DeserializeFile(string serializedFile)
        {
            byte[] content;
            try
            {
                content = Convert.FromBase64String(serializedFile ?? string.Empty);
            }
            catch (FormatException)
            {
                return new DeserializeFileInfo(false, false, null);
            }
            if (content.Length == 0)
            {
                return new DeserializeFileInfo(false, false, null);
            }
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, Path.GetRandomFileName());
            System.IO.File.WriteAllBytes(path, content);
            return new DeserializeFileInfo(true, true, path);
        }
    }
}
