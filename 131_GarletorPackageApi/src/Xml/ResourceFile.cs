using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A package file that is a resource: filter settings, a report template or another.
    /// </summary>
    public class ResourceFile : LocalFile
    {
        [XmlAttribute]
        public ResourceType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #region private fields

        private ResourceType _type = ResourceType.other;

        #endregion
    }
}
