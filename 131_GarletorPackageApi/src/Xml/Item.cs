using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A document in one language: its language code and the package files it is made of.
    /// </summary>
    public class Item : PackageObject
    {
        [XmlAttribute]
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        [XmlArrayItem(ElementName = "FileRef")]
        public List<FileRef> Files
        {
            get { return _files; }
            set { _files = value; }
        }

        #region private fields

        private string _language;
        private List<FileRef> _files = new List<FileRef>();

        #endregion
    }
}
