using System;
using System.IO;
using System.IO.Compression;
using Garletor.FileTypeSupport.Filters.Odf.Writer;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    /// <summary>
    /// An OpenDocument package unpacked into a folder of its own, so that its XML parts can be
    /// read and rewritten as files, and packed again into a target package.
    /// </summary>
    internal class ArchiveManager : IDisposable
    {
        private const string MimeTypeEntry = "mimetype";

        public ArchiveManager(string packagePath)
        {
            RootPath = Path.Combine(Path.GetTempPath(), "Odf_" + Guid.NewGuid().ToString("N"));
            ZipFile.ExtractToDirectory(packagePath, RootPath);
        }

        public string RootPath { get; }

        /// <summary>
        /// The writer of the styles part, through which notices and new styles reach styles.xml.
        /// </summary>
        public StyleWriter StyleWriter { get; private set; }

        public OdfSubFileInfo GetSubFileInfo(OdfSubFiles subFile)
        {
            string name;
            switch (subFile)
            {
                case OdfSubFiles.Meta: name = "meta.xml"; break;
                case OdfSubFiles.Styles: name = "styles.xml"; break;
                default: name = "content.xml"; break;
            }
            return new OdfSubFileInfo(subFile, Path.Combine(RootPath, name));
        }

        public OdfSubFileInfo GetManifestInfo()
        {
            return new OdfSubFileInfo(OdfSubFiles.Content, Path.Combine(RootPath, "META-INF", "manifest.xml"));
        }

        public void OpenStyleWriter()
        {
            var styles = GetSubFileInfo(OdfSubFiles.Styles);
            if (File.Exists(styles.FilePath))
            {
                StyleWriter = new StyleWriter(styles);
            }
        }

        /// <summary>
        /// Packs the folder into the target package; the "mimetype" entry comes first and is
        /// stored uncompressed, as the format requires.
        /// </summary>
        public void Save(string targetPath)
        {
            if (File.Exists(targetPath))
            {
                File.Delete(targetPath);
            }
            using (var archive = ZipFile.Open(targetPath, ZipArchiveMode.Create))
            {
                string mimeType = Path.Combine(RootPath, MimeTypeEntry);
                if (File.Exists(mimeType))
                {
                    archive.CreateEntryFromFile(mimeType, MimeTypeEntry, CompressionLevel.NoCompression);
                }
                foreach (string file in Directory.GetFiles(RootPath, "*", SearchOption.AllDirectories))
                {
                    string entryName = file.Substring(RootPath.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                    if (entryName != MimeTypeEntry)
                    {
                        archive.CreateEntryFromFile(file, entryName, CompressionLevel.Optimal);
                    }
                }
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(RootPath))
            {
                Directory.Delete(RootPath, true);
            }
        }
    }
}
