using System;
using System.IO;
using System.IO.Compression;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Packs a folder into a zip file and unpacks one.
    /// </summary>
    public class ZipCompress : IZipCompress
    {
        /// <summary>
        /// Writes every file under the folder into a new zip file (replacing one already there), each at its path in
        /// the folder.
        /// </summary>
        public void ZipDirectory(string packageFilepath, string localDataFolder)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(packageFilepath)));
            File.Delete(packageFilepath);
            ZipFile.CreateFromDirectory(localDataFolder, packageFilepath);
        }

        /// <summary>
        /// Unpacks the zip file into the folder, replacing files of the same names; an entry that would land outside
        /// the folder is refused.
        /// </summary>
        public void UnZip(string zipfile, string targetDir)
        {
            string root = Path.GetFullPath(targetDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive archive = ZipFile.OpenRead(zipfile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar)));
                    if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("The zip entry " + entry.FullName + " is outside " + targetDir + ".");
                    }
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
