using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A project of an organization: who made it and when it is due, its configuration, its
    /// source documents and the assets it carries that are not translated.
    /// </summary>
    public class Project : PackageObject
    {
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
        public DateTime DueDate
        {
            get { return _dueDate; }
            set { _dueDate = value; }
        }

        /// <summary>
        /// The organization's configuration the project uses; Guid.Empty when none is set.
        /// </summary>
        [XmlAttribute]
        public Guid ConfigurationGuid
        {
            get { return _configurationGuid; }
            set { _configurationGuid = value; }
        }

        [XmlArrayItem(ElementName = "SourceItem")]
        public List<SourceItem> SourceItems
        {
            get { return _sourceItems; }
            set { _sourceItems = value; }
        }

        [XmlElement(ElementName = "NonTranslatableAssets")]
        public NonTranslatableAssets NonTranslatableAssets
        {
            get { return _nonTranslatableAssets; }
            set { _nonTranslatableAssets = value; }
        }

        #region private fields

        private string _createdBy;
        private DateTime _createdAt = DateTime.UtcNow;
        private DateTime _dueDate = DateTime.MaxValue;
        private Guid _configurationGuid = Guid.Empty;
        private List<SourceItem> _sourceItems = new List<SourceItem>();
        private NonTranslatableAssets _nonTranslatableAssets = new NonTranslatableAssets();

        #endregion
    }
}
