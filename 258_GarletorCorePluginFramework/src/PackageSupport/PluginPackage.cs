using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;

namespace Garletor.Core.PluginFramework.PackageSupport
{
    /// <summary>
    /// A plug-in package: a zip package (Open Packaging Conventions) holding the plug-in's files
    /// under their folders and its manifest at /pluginpackage.manifest.xml.
    /// </summary>
    public class PluginPackage : IDisposable
    {
        private static readonly Uri ManifestPartUri = new Uri("/" + PackageManifest.FileName, UriKind.Relative);

        private readonly System.IO.Packaging.Package _package;
        private PackageManifest _packageManifest;

        /// <summary>
        /// Opens a package; with write access a missing file is created.
        /// </summary>
        public PluginPackage(string packageFilePath, FileAccess fileAccess)
        {
            FilePath = packageFilePath;
            _package = System.IO.Packaging.Package.Open(packageFilePath, fileAccess == FileAccess.Read ? FileMode.Open : FileMode.OpenOrCreate, fileAccess,
                fileAccess == FileAccess.Read ? FileShare.Read : FileShare.None);
        }

        /// <summary>
        /// Gets the path of the package file.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Gets or sets the package manifest. Reading it from a package without one throws.
        /// </summary>
        public PackageManifest PackageManifest
        {
            get
            {
                if (_packageManifest == null)
                {
                    if (!_package.PartExists(ManifestPartUri))
                    {
                        throw new InvalidDataException(string.Format("The plug-in package '{0}' has no manifest.", FilePath));
                    }
                    using (Stream stream = _package.GetPart(ManifestPartUri).GetStream(FileMode.Open, FileAccess.Read))
                    {
                        _packageManifest = new PackageManifest(stream);
                    }
                }
                return _packageManifest;
            }
            set { _packageManifest = value; }
        }

        /// <summary>
        /// Gets the files in the package, the manifest left out.
        /// </summary>
        public PluginPackagePart[] Parts
        {
            get
            {
                return _package.GetParts()
                    .Where(part => part.Uri != ManifestPartUri)
                    .Select(part => CreatePart(Uri.UnescapeDataString(part.Uri.OriginalString)))
                    .ToArray();
            }
        }

        /// <summary>
        /// Adds a file to the package, in the given folder ("" for the root; folder names
        /// separated by backslashes).
        /// </summary>
        public void AddPart(string filePath, string folder)
        {
            string relativePath = string.IsNullOrEmpty(folder)
                ? Path.GetFileName(filePath)
                : folder.Replace('/', '\\').TrimEnd('\\') + "\\" + Path.GetFileName(filePath);
            Uri partUri = PackUriHelper.CreatePartUri(new Uri(relativePath.Replace('\\', '/'), UriKind.Relative));
            if (_package.PartExists(partUri))
            {
                _package.DeletePart(partUri);
            }

            PackagePart part = _package.CreatePart(partUri, "application/octet-stream", CompressionOption.Maximum);
            using (Stream source = File.OpenRead(filePath))
            using (Stream target = part.GetStream(FileMode.Create, FileAccess.Write))
            {
                source.CopyTo(target);
            }
        }

        /// <summary>
        /// Adds the files of a folder to the package under the given folder name, with its sub
        /// folders when <paramref name="recursive"/> is true.
        /// </summary>
        public void AddFolder(string folderPath, string packageFolder, bool recursive)
        {
            foreach (string file in Directory.GetFiles(folderPath))
            {
                AddPart(file, packageFolder);
            }

            if (recursive)
            {
                foreach (string subFolder in Directory.GetDirectories(folderPath))
                {
                    AddFolder(subFolder, packageFolder + "\\" + Path.GetFileName(subFolder), true);
                }
            }
        }

        /// <summary>
        /// Writes the manifest into the package and flushes it.
        /// </summary>
        public void Save()
        {
            if (_packageManifest != null)
            {
                if (_package.PartExists(ManifestPartUri))
                {
                    _package.DeletePart(ManifestPartUri);
                }
                PackagePart part = _package.CreatePart(ManifestPartUri, "text/xml", CompressionOption.Maximum);
                using (Stream stream = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    _packageManifest.Save(stream);
                }
            }
            _package.Flush();
        }

        public void Close()
        {
            _package.Close();
        }

        public void Dispose()
        {
            Close();
        }

        private static PluginPackagePart CreatePart(string partPath)
        {
            string path = partPath.TrimStart('/').Replace('/', '\\');
            int lastSeparator = path.LastIndexOf('\\');
            return lastSeparator < 0
                ? new PluginPackagePart(string.Empty, path)
                : new PluginPackagePart(path.Substring(0, lastSeparator), path.Substring(lastSeparator + 1));
        }
    }
}
