using System.IO;
using System.IO.Compression;
using System.Text;

namespace Garletor.ProjectApi.Helpers
{
    /// <summary>
    /// Zip archives of project folders and files, their entries named by their paths under the folder.
    /// </summary>
    public static class ZipUtil
    {
        /// <summary>
        /// Zips every file under the folder, entry names in the code page given (0: the system's).
        /// </summary>
        public static void ZipFolder(string zipFilePath, string folder, int zipCodepage)
        {
            ZipFile.CreateFromDirectory(folder, zipFilePath, CompressionLevel.Optimal, false, Encoding.GetEncoding(zipCodepage));
        }

        /// <summary>
        /// Zips the files, each named by its path under the folder, entry names in the code page given (0: the system's).
        /// </summary>
        public static void ZipFiles(string zipFilePath, string folder, string[] files, int zipCodepage)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create, Encoding.GetEncoding(zipCodepage)))
            {
                foreach (string file in files)
                {
                    string fullPath = Path.GetFullPath(file);
                    string entryName = fullPath.StartsWith(root) ? fullPath.Substring(root.Length) : Path.GetFileName(fullPath);
                    archive.CreateEntryFromFile(fullPath, entryName.Replace('\\', '/'));
                }
            }
        }
    }
}
