using System;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// The filter a kind of source file is read with, and the package file with its settings.
    /// </summary>
    public class ContentType : PackageObject
    {
        [XmlAttribute]
        public string FilterName
        {
            get { return _filterName; }
            set { _filterName = value; }
        }

        /// <summary>
        /// The package file with the filter's settings; Guid.Empty when there is none.
        /// </summary>
        [XmlAttribute]
        public Guid FilterSettingsFileGuid
        {
            get { return _filterSettingsFileGuid; }
            set { _filterSettingsFileGuid = value; }
        }

        #region private fields

        private string _filterName;
        private Guid _filterSettingsFileGuid = Guid.Empty;

        #endregion
    }
}
