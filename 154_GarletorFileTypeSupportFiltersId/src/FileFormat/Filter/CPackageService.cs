using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Filter
{
    /// <summary>
    /// Unpacks an IDML package (a ZIP archive) into a folder of its own, and packs the folder again into the target
    /// package: the entries in the order of the original, the "mimetype" entry first and stored, as the format asks.
    /// </summary>
    public class CPackageService
    {
        private const string MimeTypeEntry = "mimetype";

        private string _archiveFilePath;
        private string _targetFilePath;

        public event EventHandler<ProgressEventArgs> Progress;

        /// <summary>The folder the package was unpacked into.</summary>
        public string ExtractPath { get; private set; }

        private ZipFile _archive;

        /// <summary>The package opened for unpacking; it stays open until it is disposed.</summary>
        public IDisposable ExtractManager => _archive;

        public void InitializeForExtract(string archiveFilePath)
        {
            _archiveFilePath = archiveFilePath;
        }

        public void InitializeForCompress(string archiveFilePath, string extractPath, string targetFilePath)
        {
            _archiveFilePath = archiveFilePath;
            ExtractPath = extractPath;
            _targetFilePath = targetFilePath;
        }

        /// <summary>
        /// Unpacks every entry into a new folder under the temporary folder. An entry whose name leads out of that
        /// folder makes the package invalid; a package that can't be unpacked leaves no folder.
        /// </summary>
        public void Extract()
        {
            _archive = new ZipFile(_archiveFilePath);
            ExtractPath = Path.Combine(Path.GetTempPath(), "idml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ExtractPath);
            try
            {
                ExtractEntries();
            }
            catch
            {
                ((IDisposable)_archive).Dispose();
                _archive = null;
                Directory.Delete(ExtractPath, true);
                throw;
            }
        }

        private void ExtractEntries()
        {
            var root = Path.GetFullPath(ExtractPath) + Path.DirectorySeparatorChar;
            var count = _archive.Count;
            var index = 0;
            foreach (ZipEntry entry in _archive)
            {
                index++;
                var path = Path.GetFullPath(Path.Combine(ExtractPath, entry.Name));
                if (!path.StartsWith(root, StringComparison.Ordinal))
                {
                    throw new InvalidDataException("The package entry lies outside the package: " + entry.Name);
                }
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(path);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var input = _archive.GetInputStream(entry))
                using (var output = File.Create(path))
                {
                    input.CopyTo(output);
                }
                Progress?.Invoke(this, new ProgressEventArgs((byte)(index * 14 / Math.Max(count, 1))));
            }
        }

        /// <summary>
        /// Packs the folder into the target package: the original's entries in their order, from the folder, then any
        /// file of the folder the original had no entry for.
        /// </summary>
        public void Compress()
        {
            var names = new List<string>();
            var original = _archive ?? new ZipFile(_archiveFilePath);
            try
            {
                foreach (ZipEntry entry in original)
                {
                    if (entry.IsFile)
                    {
                        names.Add(entry.Name);
                    }
                }
            }
            finally
            {
                if (_archive == null)
                {
                    ((IDisposable)original).Dispose();
                }
            }
            var known = new HashSet<string>(names, StringComparer.Ordinal);
            var root = Path.GetFullPath(ExtractPath) + Path.DirectorySeparatorChar;
            foreach (var file in Directory.GetFiles(ExtractPath, "*", SearchOption.AllDirectories))
            {
                var name = Path.GetFullPath(file).Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
                if (known.Add(name))
                {
                    names.Add(name);
                }
            }
            if (names.Remove(MimeTypeEntry))
            {
                names.Insert(0, MimeTypeEntry);
            }
            var directory = Path.GetDirectoryName(Path.GetFullPath(_targetFilePath));
            Directory.CreateDirectory(directory);
            using (var output = new ZipOutputStream(File.Create(_targetFilePath)))
            {
                output.UseZip64 = UseZip64.Off;
                foreach (var name in names)
                {
                    var path = Path.Combine(ExtractPath, name);
                    if (!File.Exists(path))
                    {
                        continue;
                    }
                    var data = File.ReadAllBytes(path);
                    var entry = new ZipEntry(name) { DateTime = File.GetLastWriteTime(path), Size = data.Length };
                    if (name == MimeTypeEntry)
                    {
                        entry.CompressionMethod = CompressionMethod.Stored;
                        entry.Crc = Crc(data);
                        entry.CompressedSize = data.Length;
                    }
                    output.PutNextEntry(entry);
                    output.Write(data, 0, data.Length);
                    output.CloseEntry();
                }
            }
        }

        private static long Crc(byte[] data)
        {
            var crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
            crc.Update(data);
            return crc.Value;
        }
    }
}
