using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// What every object of the package description has: its id, an external id, a name, a
    /// description and the custom settings callers put on it.
    /// </summary>
    public class PackageObject
    {
        [XmlAttribute]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        [XmlAttribute]
        public string ExternalId
        {
            get { return _externalId; }
            set { _externalId = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [XmlArrayItem(ElementName = "CustomSetting")]
        public List<CustomSetting> CustomSettings
        {
            get { return _customSettings; }
            set { _customSettings = value; }
        }

        #region private fields

        /// <summary>
        /// A new object has an id of its own.
        /// </summary>
        private Guid _guid = Guid.NewGuid();
        private string _externalId;
        private string _name;
        private string _description;
        private List<CustomSetting> _customSettings = new List<CustomSetting>();

        #endregion
    }
}
