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
            ZipFiles(zipFilePath, folder, Directory.GetFiles(folder, "*", SearchOption.AllDirectories), zipCodepage);
        }

        /// <summary>
        /// Zips the files, each named by its path under the folder, entry names in the code page given (0: the system's).
        /// </summary>
        public static void ZipFiles(string zipFilePath, string folder, string[] files, int zipCodepage)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive archive = new ZipArchive(File.Create(zipFilePath), ZipArchiveMode.Create, false, Encoding.GetEncoding(zipCodepage)))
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
