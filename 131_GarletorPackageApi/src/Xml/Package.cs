/*
 * The root object XmlSerializer reads and writes for a package description: identity, creation
 * data and expiry as attributes, the comment as a child element, and the lists of files and
 * organizations as wrapped arrays. Files and Organizations start empty, so a newly made
 * description can be filled with Add at once.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// The description of a package, written at the root of the package file beside the files it
    /// lists.
    /// </summary>
    [XmlRoot(ElementName = "Package")]
    public class Package
    {
        [XmlAttribute]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        [XmlAttribute]
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        [XmlAttribute]
        public string PackageVersion
        {
            get { return _packageVersion; }
            set { _packageVersion = value; }
        }

        [XmlAttribute]
        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        [XmlAttribute]
        public string CreationTool
        {
            get { return _creationTool; }
            set { _creationTool = value; }
        }

        [XmlAttribute]
        public string CreationToolVersion
        {
            get { return _creationToolVersion; }
            set { _creationToolVersion = value; }
        }

        [XmlAttribute]
        public string InstanceName
        {
            get { return _instanceName; }
            set { _instanceName = value; }
        }

        [XmlAttribute]
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        [XmlAttribute]
        public PackageType PackageType
        {
            get { return _packageType; }
            set { _packageType = value; }
        }

        /// <summary>
        /// Has no XmlAttribute, so it is written as a child element, which lets it carry line
        /// breaks.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Written as a Files element with one File child per entry.
        /// </summary>
        [XmlArrayItem(ElementName = "File")]
        public List<File> Files
        {
            get { return _files; }
            set { _files = value; }
        }

        /// <summary>
        /// Written as an Organizations element with one Organization child per entry.
        /// </summary>
        [XmlArrayItem(ElementName = "Organization")]
        public List<Organization> Organizations
        {
            get { return _organizations; }
            set { _organizations = value; }
        }

        #region private fields

        /// <summary>
        /// A new description gets a fresh Guid; when loading, the serializer builds the object
        /// first and then overwrites this with the stored value.
        /// </summary>
        private Guid _guid = Guid.NewGuid();
        /// <summary>
        /// Set in UTC when the object is built, and replaced by the stored date on load.
        /// </summary>
        private DateTime _creationDate = DateTime.UtcNow;
        private string _packageVersion;
        private string _createdBy;
        private string _creationTool;
        private string _creationToolVersion;
        private string _instanceName;
        /// <summary>
        /// Defaults to DateTime.MaxValue, so a description whose expiry is never set carries the
        /// latest possible date.
        /// </summary>
        private DateTime _expiryDate = DateTime.MaxValue;
        private PackageType _packageType;
        private string _comment;
        private List<File> _files = new List<File>();
        private List<Organization> _organizations = new List<Organization>();

        #endregion
    }
}
