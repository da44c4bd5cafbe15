/*
 * Reads a zip archive from disk and returns the whole text of one named entry, or an empty string
 * when no entry has that name.
 */
using System.IO;
using System.IO.Compression;

namespace Garletor.Core.Bcm.BcmConverters.Helpers
{
    public static class DependencyFileExtractor
    {
        public static string Extract(string zipPath, string fileNameInZip)
        {
            using (FileStream zip = new FileStream(zipPath, FileMode.Open, FileAccess.Read))
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Read))
            {
                ZipArchiveEntry skeletonEntry = archive.GetEntry(fileNameInZip);
                if (skeletonEntry != null)
                {
                    // The reader decodes as UTF-8 unless a byte order mark says otherwise.
                    using (StreamReader unzippedEntryStreamReader = new StreamReader(skeletonEntry.Open()))
                    {
                        return unzippedEntryStreamReader.ReadToEnd();
                    }
                }
            }
            // An empty entry also yields an empty string, so the two cases look alike.
            return string.Empty;
        }
    }
}
