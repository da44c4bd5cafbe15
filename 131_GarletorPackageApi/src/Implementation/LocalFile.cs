using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A reference file, report or resource file: a package file in a language.
    /// </summary>
    public abstract class LocalFile : PackageObject
    {
        private readonly Xml.LocalFile _xml;

        internal LocalFile(Package package, Xml.LocalFile localFileXml)
            : base(package, localFileXml)
        {
            _xml = localFileXml;
        }

        public IPackageFile PackageFile
        {
            get { return this.Package.GetFile(_xml.FileGuid); }
        }

        public Language LangInfo
        {
            get { return ToLanguage(_xml.Language); }
            set { _xml.Language = ToLanguageCode(value); }
        }
    }
}
