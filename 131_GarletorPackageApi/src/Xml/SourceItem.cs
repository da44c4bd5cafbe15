using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A source document, with its translations and the content type it is read as.
    /// </summary>
    public class SourceItem : Item
    {
        [XmlArrayItem(ElementName = "TargetItem")]
        public List<TargetItem> TargetItems
        {
            get { return _targetItems; }
            set { _targetItems = value; }
        }

        /// <summary>
        /// The content type of the project's configuration; Guid.Empty when none is set.
        /// </summary>
        [XmlAttribute]
        public Guid ContentTypeGuid
        {
            get { return _contentTypeGuid; }
            set { _contentTypeGuid = value; }
        }

        #region private fields

        private List<TargetItem> _targetItems = new List<TargetItem>();
        private Guid _contentTypeGuid = Guid.Empty;

        #endregion
    }
}
