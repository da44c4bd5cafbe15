using System;
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A source document with its translations and the content type (of the package's
    /// configurations) it is read as.
    /// </summary>
    public class SourceItem : Item, ISourceItem
    {
        private readonly Xml.SourceItem _xml;

        internal SourceItem(Package package, Xml.SourceItem sourceItemXml)
            : base(package, sourceItemXml, FileRole.SourceFile)
        {
            _xml = sourceItemXml;
        }

        public ITargetItem[] TargetItems
        {
            get { return _xml.TargetItems.Select(t => (ITargetItem)this.Package.Factory.CreateTargetItem(this.Package, t)).ToArray(); }
        }

        public IContentType ContentType
        {
            get
            {
                return this.Package.Organizations.SelectMany(o => o.Configurations).SelectMany(c => c.ContentTypes)
                    .FirstOrDefault(c => c.Guid == _xml.ContentTypeGuid);
            }
            set { _xml.ContentTypeGuid = value == null ? Guid.Empty : value.Guid; }
        }

        /// <summary>
        /// Adds the file to the package as a target file, under the path, and a translation of it.
        /// </summary>
        public ITargetItem AddTargetItem(string Name, string fileName, string Path)
        {
            return AddTargetItem(Name, this.Package.AddFile(fileName, Path, FileRole.TargetFile));
        }

        public ITargetItem AddTargetItem(string Name, IPackageFile targetFile)
        {
            Xml.TargetItem targetItemXml = new Xml.TargetItem { Name = Name };
            targetItemXml.Files.Add(new Xml.FileRef { FileGuid = targetFile.Guid });
            _xml.TargetItems.Add(targetItemXml);
            return this.Package.Factory.CreateTargetItem(this.Package, targetItemXml);
        }
    }
}
