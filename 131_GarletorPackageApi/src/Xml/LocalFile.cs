using System;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A reference file or report: the package file it is and the language it is in.
    /// </summary>
    public class LocalFile : PackageObject
    {
        [XmlAttribute]
        public Guid FileGuid
        {
            get { return _fileGuid; }
            set { _fileGuid = value; }
        }

        [XmlAttribute]
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        #region private fields

        private Guid _fileGuid = Guid.Empty;
        private string _language;

        #endregion
    }
}
