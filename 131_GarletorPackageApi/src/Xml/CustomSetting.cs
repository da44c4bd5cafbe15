using System.Xml;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A setting a caller keeps on a package object: its name and its XML.
    /// </summary>
    public class CustomSetting
    {
        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAnyElement]
        public XmlElement Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #region private fields

        private string _name;
        private XmlElement _value;

        #endregion
    }
}
