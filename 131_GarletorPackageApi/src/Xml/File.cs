/*
 * Holds the serialised attributes of one package file. Every value is an XML attribute, stored
 * exactly as set; the path normalising and the moving of content on disk happen in the PackageFile
 * wrapper, not here. Checksum, Size and the dates are plain stored values, filled by whoever
 * creates the entry.
 */
using System;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A file the package carries: where it lies in the package, what it is for, and what it was
    /// when it was added.
    /// </summary>
    public class File : PackageObject
    {
        [XmlAttribute]
        public FileRole Role
        {
            get { return _role; }
            set { _role = value; }
        }

        [XmlAttribute]
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        /// <summary>
        /// The folder of the file in the package.
        /// </summary>
        [XmlAttribute]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        [XmlAttribute]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        [XmlAttribute]
        public long Checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        [XmlAttribute]
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [XmlAttribute]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlAttribute]
        public DateTime LastModifiedAt
        {
            get { return _lastModifiedAt; }
            set { _lastModifiedAt = value; }
        }

        [XmlAttribute]
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        [XmlAttribute]
        public DateTime CreatedAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [XmlAttribute]
        public string VersionNumber
        {
            get { return _versionNumber; }
            set { _versionNumber = value; }
        }

        #region private fields

        private FileRole _role;
        private string _mimeType;
        /// <summary>
        /// Starts empty rather than null, so a file never given a folder still writes a Path
        /// attribute, which XmlSerializer would leave out for null.
        /// </summary>
        private string _path = string.Empty;
        private string _fileName;
        /// <summary>
        /// Zero until set; this class never computes it from content.
        /// </summary>
        private long _checksum;
        private long _size;
        private string _type;
        /// <summary>
        /// DateTime attributes are written in the xs:dateTime form; an unset date is
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _lastModifiedAt;
        private string _createdBy;
        private DateTime _createdAt;
        private string _versionNumber;

        #endregion
    }
}
