using System;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// The filter a kind of source document is read with, with the package file of its settings.
    /// </summary>
    public class ContentType : PackageObject, IContentType
    {
        private readonly Xml.ContentType _xml;

        internal ContentType(Package package, Xml.ContentType contentTypeXml)
            : base(package, contentTypeXml)
        {
            _xml = contentTypeXml;
        }

        public string FilterName
        {
            get { return _xml.FilterName; }
            set { _xml.FilterName = value; }
        }

        public IPackageFile FilterSettingsFile
        {
            get { return this.Package.GetFile(_xml.FilterSettingsFileGuid); }
            set { _xml.FilterSettingsFileGuid = value == null ? Guid.Empty : value.Guid; }
        }
    }
}
