/*
 * Holds a package's XML description and a working folder where copies of its files live while it
 * is open. Adding a file copies it into that folder and records it in the description; Save zips
 * the description as package.xml together with each recorded file read from the working folder,
 * and Load does the reverse after clearing the working folder through Close. The working folder is
 * made on first use and removed by Close, so Save has to run before Close.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A package: its description and the files it carries. The files are kept in a working
    /// folder of their own until the package is closed; <see cref="Save"/> writes the package file,
    /// a zip archive of the description (at its root) and the files (at their paths in the
    /// package).
    /// </summary>
    public class Package : IPackage
    {
        /// <summary>
        /// Name of the description entry at the root of the zip; Load fails when the archive lacks
        /// it.
        /// </summary>
        internal const string DescriptionFileName = "package.xml";
        internal const string CurrentPackageVersion = "1.0";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Xml.Package));

        /// <summary>
        /// Replaced as a whole by Load, so the version and creator set in the constructor give way
        /// to the loaded file's values.
        /// </summary>
        private Xml.Package _xml;
        private string _workingFolder;

        internal Package(Application application)
        {
            this.Application = application;
            // A new package starts with the current format version and the signed-in user as
            // creator; its id and dates are left as the description type sets them.
            _xml = new Xml.Package { PackageVersion = CurrentPackageVersion, CreatedBy = Environment.UserName };
        }

        internal Package(Application application, string filename)
            : this(application)
        {
            Load(filename);
        }

        internal Application Application { get; }

        internal Factory Factory
        {
            get { return this.Application.Factory; }
        }

        #region Description

        public Guid Guid
        {
            get { return _xml.Guid; }
            set { _xml.Guid = value; }
        }

        public DateTime CreationDate
        {
            get { return _xml.CreationDate; }
        }

        public string PackageVersion
        {
            get { return _xml.PackageVersion; }
        }

        public string CreatedBy
        {
            get { return _xml.CreatedBy; }
            set { _xml.CreatedBy = value; }
        }

        public string CreationTool
        {
            get { return _xml.CreationTool; }
            set { _xml.CreationTool = value; }
        }

        public string CreationToolVersion
        {
            get { return _xml.CreationToolVersion; }
            set { _xml.CreationToolVersion = value; }
        }

        public string InstanceName
        {
            get { return _xml.InstanceName; }
            set { _xml.InstanceName = value; }
        }

        public DateTime ExpiryDate
        {
            get { return _xml.ExpiryDate; }
            set { _xml.ExpiryDate = value; }
        }

        public string Comment
        {
            get { return _xml.Comment; }
            set { _xml.Comment = value; }
        }

        public PackageType PackageType
        {
            get { return _xml.PackageType; }
            set { _xml.PackageType = value; }
        }

        public IPackageFile[] Files
        {
            get { return _xml.Files.Select(f => (IPackageFile)this.Factory.CreatePackageFile(this, f)).ToArray(); }
        }

        public IOrganization[] Organizations
        {
            get { return _xml.Organizations.Select(o => (IOrganization)this.Factory.CreateOrganization(this, o)).ToArray(); }
        }

        public IOrganization AddOrganization(string name)
        {
            Xml.Organization organizationXml = new Xml.Organization { Name = name };
            _xml.Organizations.Add(organizationXml);
            return this.Factory.CreateOrganization(this, organizationXml);
        }

        #endregion

        #region Files

        /// <summary>
        /// Copies the file into the package, under the path in the package.
        /// </summary>
        public IPackageFile AddFile(string filename, string path, FileRole fileRole)
        {
            // Only the bare file name is kept; the source folders are dropped.
            string name = System.IO.Path.GetFileName(filename);
            // Paths use forward slashes with no leading or trailing slash, e.g. \Refs\A\ becomes
            // Refs/A and null becomes empty, which fits zip entry names.
            path = (path ?? string.Empty).Replace('\\', '/').Trim('/');
            try
            {
                // Reading Length on a missing file throws FileNotFoundException, an IOException,
                // so that case reaches the catch below.
                FileInfo fileInfo = new FileInfo(filename);
                Xml.File fileXml = new Xml.File
                {
                    Name = name,
                    FileName = name,
                    Path = path,
                    Role = fileRole,
                    Type = System.IO.Path.GetExtension(name),
                    Size = fileInfo.Length,
                    Checksum = GetChecksum(filename),
                    LastModifiedAt = fileInfo.LastWriteTimeUtc,
                    CreatedAt = DateTime.UtcNow,
                    CreatedBy = Environment.UserName
                };
                // The copy goes under the working folder at the file's package path, whose folders
                // are made as needed.
                string target = GetFilePath(fileXml);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                File.Copy(filename, target, true);
                // Any entry with the same path and name, ignoring case, is dropped before the new
                // one is added, so adding a file again replaces its entry; this runs after the
                // copy, so a failed copy leaves the description unchanged.
                _xml.Files.RemoveAll(f => string.Equals(f.Path, path, StringComparison.OrdinalIgnoreCase) && string.Equals(f.FileName, name, StringComparison.OrdinalIgnoreCase));
                _xml.Files.Add(fileXml);
                return this.Factory.CreatePackageFile(this, fileXml);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                // Only file-system and argument errors are wrapped, with the source name and inner
                // message; other exceptions pass through unchanged.
                throw new PackageApiException(string.Format(ErrorMessages.Package_Add_File_Exception_Caught, filename, ex.Message), ex);
            }
        }

        /// <summary>
        /// Writes every file of the package into the folder, at its path in the package.
        /// </summary>
        public void ExtractPackage(string DestinationFolder)
        {
            foreach (IPackageFile file in this.Files)
            {
                // Each file goes to its package path under the destination folder, so the
                // package's folder tree is rebuilt there.
                file.SaveAs(System.IO.Path.Combine(System.IO.Path.Combine(DestinationFolder, file.Path), file.FileName));
            }
        }

        /// <summary>
        /// The file of the package with the id; null when it has none.
        /// </summary>
        internal IPackageFile GetFile(Guid fileGuid)
        {
            // The first file with the id is taken; the asset lists drop the null returned when
            // none matches.
            Xml.File fileXml = _xml.Files.FirstOrDefault(f => f.Guid == fileGuid);
            return fileXml == null ? null : this.Factory.CreatePackageFile(this, fileXml);
        }

        /// <summary>
        /// Where the package keeps the file while it is open.
        /// </summary>
        internal string GetFilePath(Xml.File fileXml)
        {
            return System.IO.Path.Combine(System.IO.Path.Combine(this.WorkingFolder, fileXml.Path ?? string.Empty), fileXml.FileName);
        }

        internal static long GetChecksum(string filename)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(filename))
            {
                // The checksum is the first eight bytes of the MD5 hash, read as a long in the
                // machine's byte order.
                return BitConverter.ToInt64(md5.ComputeHash(stream), 0);
            }
        }

        private string WorkingFolder
        {
            get
            {
                // Made under the temp folder as PackageApi plus a new 32-digit hex id, so each
                // package gets a folder of its own.
                if (_workingFolder == null)
                {
                    _workingFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PackageApi", Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(_workingFolder);
                }
                return _workingFolder;
            }
        }

        #endregion

        #region Package file

        /// <summary>
        /// Writes the package file; a package without files is not written.
        /// </summary>
        public void Save(string packageFilename)
        {
            // A package with no files is refused before the target file is touched.
            if (_xml.Files.Count == 0)
            {
                throw new PackageApiException(ErrorMessages.Package_Can_Not_Save_No_Files);
            }
            try
            {
                // ZipArchiveMode.Create makes a new file and fails on an existing one, so an old
                // package file is deleted first.
                if (File.Exists(packageFilename))
                {
                    File.Delete(packageFilename);
                }
                using (ZipArchive archive = ZipFile.Open(packageFilename, ZipArchiveMode.Create))
                {
                    using (Stream stream = archive.CreateEntry(DescriptionFileName).Open())
                    {
                        Serializer.Serialize(stream, _xml);
                    }
                    foreach (Xml.File fileXml in _xml.Files)
                    {
                        // Each file is read from its working copy; after Close those copies are
                        // gone, and Save fails with an IOException that is wrapped as a package
                        // error.
                        archive.CreateEntryFromFile(GetFilePath(fileXml), GetEntryName(fileXml));
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                throw new PackageApiException(string.Format(ErrorMessages.Package_Save_Exception, packageFilename, ex.Message), ex);
            }
        }

        /// <summary>
        /// Reads a package file in place of what the package held.
        /// </summary>
        public void Load(string filename)
        {
            // The check comes before Close, so a missing file leaves the open package as it was.
            if (!File.Exists(filename))
            {
                throw new PackageApiException(string.Format(ErrorMessages.Package_File_Does_Not_Exist, filename));
            }
            // Working copies of the previous content are deleted here; if reading then fails, they
            // are not restored.
            Close();
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(filename))
                {
                    ZipArchiveEntry description = archive.GetEntry(DescriptionFileName);
                    if (description == null)
                    {
                        // Missing entries are raised as InvalidDataException carrying the entry
                        // name, so the catch below wraps them as load errors.
                        throw new InvalidDataException(DescriptionFileName);
                    }
                    using (Stream stream = description.Open())
                    {
                        // The description is replaced as soon as it deserializes; a later failure
                        // while extracting leaves this new description with only some of its files
                        // extracted.
                        _xml = (Xml.Package)Serializer.Deserialize(stream);
                    }
                    foreach (Xml.File fileXml in _xml.Files)
                    {
                        // Entry names are built the same way Save made them, so every recorded
                        // file must be present in the archive.
                        ZipArchiveEntry entry = archive.GetEntry(GetEntryName(fileXml));
                        if (entry == null)
                        {
                            throw new InvalidDataException(fileXml.FileName);
                        }
                        // The first call makes a new working folder, since Close cleared the old
                        // one.
                        string target = GetFilePath(fileXml);
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                throw new PackageApiException(string.Format(ErrorMessages.Package_Load_Exception, filename, ex.Message), ex);
            }
        }

        /// <summary>
        /// The file's entry in the package file: its path in the package and its name.
        /// </summary>
        private static string GetEntryName(Xml.File fileXml)
        {
            // E.g. path Refs/A and name x.pdf give Refs/A/x.pdf; an empty or null path gives x.pdf
            // at the archive root.
            return string.IsNullOrEmpty(fileXml.Path) ? fileXml.FileName : fileXml.Path + "/" + fileXml.FileName;
        }

        /// <summary>
        /// Deletes the working copies of the package's files.
        /// </summary>
        public void Close()
        {
            if (_workingFolder != null && Directory.Exists(_workingFolder))
            {
                Directory.Delete(_workingFolder, true);
            }
            // Clearing the field makes the next file access create a new folder, while the
            // description still lists the files whose copies are gone.
            _workingFolder = null;
        }

        #endregion
    }
}
