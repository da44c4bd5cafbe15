using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A source or target document: its language and the package files it is made of. A file
    /// given by name is added to the package with the role of the document's files.
    /// </summary>
    public abstract class Item : PackageObject, IItem
    {
        private readonly Xml.Item _xml;
        private readonly FileRole _fileRole;

        internal Item(Package package, Xml.Item itemXml, FileRole fileRole)
            : base(package, itemXml)
        {
            _xml = itemXml;
            _fileRole = fileRole;
        }

        public Language Language
        {
            get { return ToLanguage(_xml.Language); }
            set { _xml.Language = ToLanguageCode(value); }
        }

        public IPackageFile[] Files
        {
            get { return _xml.Files.Select(f => this.Package.GetFile(f.FileGuid)).Where(f => f != null).ToArray(); }
        }

        public IPackageFile AddFile(string fileName, string Path)
        {
            return AddFile(this.Package.AddFile(fileName, Path, _fileRole));
        }

        public IPackageFile AddFile(IPackageFile packageFile)
        {
            _xml.Files.Add(new Xml.FileRef { FileGuid = packageFile.Guid });
            return packageFile;
        }
    }
}
