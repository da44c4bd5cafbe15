/*
 * Gives a view of one Xml.FileVersion of a language file. Reads and writes go straight to that XML
 * record, so they are saved with the project. Times are kept in UTC and converted at the property
 * boundary. The physical path is kept relative to the project and made absolute on read.
 */
using System;
using System.IO;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// One version of a project file.
    /// </summary>
    public class FileRevision : IFileRevision
    {
        private readonly LanguageFile _file;
        private readonly Xml.FileVersion _xml;

        internal FileRevision(LanguageFile file, Xml.FileVersion xml)
        {
            _file = file;
            _xml = xml;
        }

        public ILanguageFile CurrentFile
        {
            get { return _file; }
        }

        public int RevisionNumber
        {
            get { return _xml.VersionNumber; }
        }

        public Guid Guid
        {
            get { return _xml.Guid; }
        }

        public long Size
        {
            get { return _xml.Size; }
        }

        public DateTime Date
        {
            get { return _xml.CreatedAt.ToLocalTime(); }
            // The setter converts to UTC, so the value read back is the same moment in local time.
            set { _xml.CreatedAt = value.ToUniversalTime(); }
        }

        public DateTime LastModified
        {
            get { return _xml.FileTimeStamp.ToLocalTime(); }
            set { _xml.FileTimeStamp = value.ToUniversalTime(); }
        }

        public string Filename
        {
            get { return _xml.FileName; }
        }

        public IUser CreatedBy
        {
            // The user is stored by id; a null id gives null without calling GetUser.
            get { return _xml.CreatedBy == null ? null : _file.ProjectImpl.GetUser(_xml.CreatedBy); }
            set { _xml.CreatedBy = value == null ? null : value.UserId; }
        }

        public string Comment
        {
            get { return _xml.Comment; }
            set { _xml.Comment = value; }
        }

        public string LocalFilePath
        {
            get { return _file.ProjectImpl.MakeAbsolutePath(_xml.PhysicalPath); }
            // MakeRelativePath stores the path relative to the project, so LocalFilePath resolves
            // again if the project folder moves.
            set { _xml.PhysicalPath = _file.ProjectImpl.MakeRelativePath(value); }
        }

        /// <summary>
        /// True for a version in the project's bilingual format.
        /// </summary>
        public bool IsBilingual
        {
            // Decided from the version's file name alone; the file content is not read.
            get { return EnumConvert.IsBilingualFileName(_xml.FileName); }
        }

        public string Download(string downloadRootFolder)
        {
            // The folder comes from the language file's PathInProject, and the name from this
            // version. For example, root "C:\dl", path "docs" and name "a.xml" give
            // "C:\dl\docs\a.xml".
            string target = Path.Combine(Path.Combine(downloadRootFolder, _file.PathInProject), _xml.FileName);
            Util.CopyFile(LocalFilePath, target);
            return target;
        }
    }
}
