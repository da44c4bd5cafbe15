/*
 * Presents one file of the package through its Xml.File entry: most properties read and write that
 * entry directly, while changing Path or FileName also moves the content on disk so it stays where
 * Package.GetFilePath places the entry. Content is read by opening or copying the file at that
 * same place, and I/O failures there come back as PackageApiException with the file name and the
 * cause.
 */
using System;
using System.IO;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A file of the package, over its Xml description; its content is the package's working
    /// copy, which moves with the file's path and name.
    /// </summary>
    public class PackageFile : PackageObject, IPackageFile
    {
        /// <summary>
        /// The same entry the base class holds, kept here with its file type so the file attributes
        /// can be reached.
        /// </summary>
        private readonly Xml.File _xml;

        internal PackageFile(Package package, Xml.File fileXml)
            : base(package, fileXml)
        {
            _xml = fileXml;
        }

        public FileRole Role
        {
            get { return _xml.Role; }
            set { _xml.Role = value; }
        }

        public string MimeType
        {
            get { return _xml.MimeType; }
            set { _xml.MimeType = value; }
        }

        public string Path
        {
            get { return _xml.Path; }
            // Null becomes empty, backslashes become slashes and slashes at either end are
            // dropped, so "\docs\en\" is stored as "docs/en".
            set { Move(() => _xml.Path = (value ?? string.Empty).Replace('\\', '/').Trim('/')); }
        }

        public string FileName
        {
            get { return _xml.FileName; }
            set { Move(() => _xml.FileName = value); }
        }

        /// <summary>
        /// Read-only here: the value is the one stored in the entry, and nothing in this class
        /// recomputes it from the content.
        /// </summary>
        public long Checksum
        {
            get { return _xml.Checksum; }
        }

        public long Size
        {
            get { return _xml.Size; }
        }

        public string Type
        {
            get { return _xml.Type; }
            set { _xml.Type = value; }
        }

        public DateTime LastModifiedAt
        {
            get { return _xml.LastModifiedAt; }
            set { _xml.LastModifiedAt = value; }
        }

        public string CreatedBy
        {
            get { return _xml.CreatedBy; }
            set { _xml.CreatedBy = value; }
        }

        public DateTime CreatedAt
        {
            get { return _xml.CreatedAt; }
            set { _xml.CreatedAt = value; }
        }

        public string VersionNumber
        {
            get { return _xml.VersionNumber; }
            set { _xml.VersionNumber = value; }
        }

        /// <summary>
        /// The content of the file; the caller closes the stream.
        /// </summary>
        public Stream GetFileStream()
        {
            try
            {
                return File.OpenRead(this.Package.GetFilePath(_xml));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Only I/O and access failures are wrapped; any other exception from opening
                // passes through unchanged.
                throw new PackageApiException(string.Format(ErrorMessages.PackageFile_Error_GetFileStream, _xml.FileName, ex.Message), ex);
            }
        }

        /// <summary>
        /// Writes the content of the file to the path, replacing a file there.
        /// </summary>
        public void SaveAs(string absolutePath)
        {
            try
            {
                string folder = System.IO.Path.GetDirectoryName(absolutePath);
                // A bare name such as "out.txt" has an empty folder, so nothing is created and the
                // relative path resolves against the current directory.
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // Overwrite is on, so a file already at the target is replaced instead of raising
                // an error.
                File.Copy(this.Package.GetFilePath(_xml), absolutePath, true);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                throw new PackageApiException(string.Format(ErrorMessages.PackageFile_Error_SaveAs, _xml.FileName, absolutePath, ex.Message), ex);
            }
        }

        private void Move(Action change)
        {
            // The old location must be taken before the change runs, since afterwards the entry
            // only yields the new one.
            string from = this.Package.GetFilePath(_xml);
            change();
            string to = this.Package.GetFilePath(_xml);
            // Compared ordinally, so a change of letter case alone counts as a move; when no
            // content lies at the old place, only the entry changes.
            if (!string.Equals(from, to, StringComparison.Ordinal) && File.Exists(from))
            {
                // File.Move does not create missing folders, so the new folder is made first.
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(to));
                File.Move(from, to);
            }
        }
    }
}
